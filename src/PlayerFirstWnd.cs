/*
 * First-purchase / top-up reward window: the level gift record answer (VIPProxy's mIsFirst flags)
 * redraws the rewards.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class PlayerFirstWnd : BaseWnd
{
    public static string NAME = "PlayerFirstWnd";

    private HRSceneFirstWndComponent mMainSceneWndComp;
    /// <summary>
    /// The only subscribed id; HandleNotification also checks it explicitly before acting.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        NotifyDefine.NG_ACK_ACT_LevelGiftRecord,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Does nothing until OnOpen has found the component.
        if (mMainSceneWndComp != null && notification.ID == NotifyDefine.NG_ACK_ACT_LevelGiftRecord)
        {
            // Rebuilds the reward list each time the gift record answer arrives.
            mMainSceneWndComp.InitPropsList();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Fetched on every open from the window root object.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneFirstWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
