/*
 * Window for the player's own RPG status panel. The HRSceneRPGWndComponent is looked up when the
 * window opens. On a role attribute update notification, the window asks that component to reload
 * its data.
 */
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;
using System.Collections.Generic;

public class PlayerRPGWnd : BaseWnd
{
    public static string NAME = "PlayerRPGWnd";

    public bool mLogSign = false;

	private HRSceneRPGWndComponent mMainSceneWndComp;

	public static bool isOpenChat;

    /// <summary>
    /// Not assigned in this class, so ListNotificationInterests returns whatever it holds, which is
    /// null here.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        NotificationDefine.NOTE_MESSAGE_LOGIN_ROLEATTRUPDATE
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    #region PureMVC 回调
    //框架消息传递函数，处理本类ListNotificationInterests()返回包含的消息；
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case NotificationDefine.NOTE_MESSAGE_LOGIN_ROLEATTRUPDATE:
                {
			// The component is null until OnOpen has run, so updates that arrive earlier are
			// ignored.
			if (mMainSceneWndComp != null)
                {
				mMainSceneWndComp.InitRPGData();
			}
                }
                break;
            default:
                break;
        }
    }
    #endregion

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRPGWndComponent>();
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
