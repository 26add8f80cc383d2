/*
 * Whisper target picker: a player looked up by ID comes back as RankProxy's user answer, which
 * the component shows as a one-row list.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class PlayerFindFriendWnd : BaseWnd
{
    public static string NAME = "PlayerFindFriendWnd";

    private HRSceneFindFriendWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        ProtoIDs.SC_RANK_USER,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp != null && notification.ID == ProtoIDs.SC_RANK_USER)
        {
            mMainSceneWndComp.SetNPCData();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneFindFriendWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
