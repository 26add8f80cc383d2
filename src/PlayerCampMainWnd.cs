/*
 * Faction main window: the activity list comes from CampProxy's activity answers, the office
 * summary from the title notice, the coin labels from the player's coin update; the turntable's items
 * answer opens the turntable.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class PlayerCampMainWnd : BaseWnd
{
    public static string NAME = "PlayerCampMainWnd";

    private HRSceneCampMainWndComponent mMainSceneWndComp;
    /// <summary>
    /// NGAckCampTurnItems is also in PlayerCampTurntableWnd's list, where it builds the wheel.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        NoticeType.NGAckCampActs,
        NoticeType.NGAckCampCloseActs,
        NoticeType.NGNtySelfTitle,
        NoticeType.NGAckCampTurnItems,
        (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Notifications that arrive before OnOpen has found the component are ignored.
        if (mMainSceneWndComp == null)
        {
            return;
        }
        // An answer listing open activities and one listing closed activities both rebuild the
        // same list.
        if (notification.ID == NoticeType.NGAckCampActs || notification.ID == NoticeType.NGAckCampCloseActs)
        {
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == NoticeType.NGNtySelfTitle || notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo)
        {
            mMainSceneWndComp.RefreshGolds();
        }
        else if (notification.ID == NoticeType.NGAckCampTurnItems)
        {
            // Here the items answer opens the turntable window rather than drawing anything in
            // this view.
            mMainSceneWndComp.OpenWndPlayerCampTurntableWnd();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Looked up on each open from the window root object.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampMainWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
