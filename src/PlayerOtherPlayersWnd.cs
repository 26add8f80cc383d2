/*
 * Window for another player's status panel. When the window opens it looks up the
 * HRSceneOtherPlayersWndComponent on its root object. Its notification list stays empty, and
 * HandleNotification only forwards to the base class.
 */
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;
using System.Collections.Generic;

public class PlayerOtherPlayersWnd : BaseWnd
{
    public static string NAME = "PlayerOtherPlayersWnd";

    /// <summary>
    /// Never filled, so ListNotificationInterests always returns an empty list.
    /// </summary>
    private List<int> mListNotification = new List<int>();

	private HRSceneOtherPlayersWndComponent mMainSceneWndComp;

    public PlayerOtherPlayersWnd() :
        base(NAME)
    {
    }

    public bool mLogSign = false;

    public static string mOnClickOtherPlayerName;

    public override IList<int> ListNotificationInterests()
    {

        return mListNotification;
    }

    #region PureMVC 回调
    //框架消息传递函数，处理本类ListNotificationInterests()返回包含的消息；
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
    }

    #endregion

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Looked up again each time the window opens, so the reference follows the current root
        // object.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneOtherPlayersWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    #region GameObject回调

    void AddEventListener()
    {
    }

    #endregion
}
