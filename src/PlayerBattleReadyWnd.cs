/*
 * A thin mediator for the battle preparation screen that subscribes to no notifications. It passes
 * everything to BaseWnd and caches the screen's component each time the window opens.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;


/// <summary>
/// 出战准备界面中介者
/// </summary>
public class PlayerBattleReadyWnd : BaseWnd
{
    public bool mLogSign;

    /// <summary>
    /// 本界面自己的名字
    /// </summary>
    public static string NAME = "PlayerBattleReadyWnd";

    private HRSceneBattleReadyWndComponent mMainSceneWndComp;

    /// <summary>
    /// Created empty and never filled, so ListNotificationInterests subscribes this mediator to
    /// nothing.
    /// </summary>
    private List<int> mListNotification = new List<int>();

    /// <summary>
    /// 出战准备界面中介者构造函数
    /// </summary>
    public PlayerBattleReadyWnd() :
        base(NAME)
    {
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {    
        base.HandleNotification(notification);

    }



    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Looked up again on every open, so it always points at the current window root.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBattleReadyWndComponent>();
    }
  

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {
    }
}
