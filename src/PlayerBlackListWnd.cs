/*
 * A mediator for the blacklist screen that reloads the list whenever the game confirms an entry
 * was added or removed. It caches the screen component when the window opens and calls its
 * InitData on those two notifications.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using System.Collections;
using SanGuo.Protocol;

/// <summary>
/// 黑名单界面中介者
/// </summary>
public class PlayerBlackListWnd : BaseWnd
{
    public bool mLogSign;

    /// <summary>
    /// 本界面自己的名字
    /// </summary>
    public static string NAME = "PlayerBlackListWnd";

    private HRSceneBlackListWndComponent mMainSceneWndComp;

    private List<int> mListNotification = new List<int>()
    {
        MessageId.SPACE_AFFIRM_DELETE_BLACKLIST.GetMessageId(), MessageId.SPACE_AFFIRM_ADD_BLACKLIST.GetMessageId()
    };
 
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Both confirmations lead to the same full reload instead of an in-place edit.
        if (notification.ID == MessageId.SPACE_AFFIRM_DELETE_BLACKLIST.GetMessageId())
        {
            // Assumes OnOpen has already run, since the component is only assigned there.
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == MessageId.SPACE_AFFIRM_ADD_BLACKLIST.GetMessageId())
        {
            mMainSceneWndComp.InitData();
        }
    }



    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Cached here for HandleNotification to use on later confirmations.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBlackListWndComponent>();
    }


    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {
    }
}
