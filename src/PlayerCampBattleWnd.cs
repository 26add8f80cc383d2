/*
 * Camp battle window: each CampProxy answer refreshes one part of the view (own data, opponent,
 * fight record, rankings); the opponent's fight answer starts the battle.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

/// <summary>
/// Mediator for the camp battle view: it only forwards notifications to
/// HRSceneCampBattleWndComponent and holds no battle data itself.
/// </summary>
public class PlayerCampBattleWnd : BaseWnd
{
    public static string NAME = "PlayerCampBattleWnd";

    private HRSceneCampBattleWndComponent mMainSceneWndComp;
    /// <summary>
    /// ListNotificationInterests returns this same list instance; an id must be here for
    /// HandleNotification to receive it.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        NoticeType.NGAckCampFightSelf,
        NoticeType.NGAckCampFightSelect,
        NoticeType.NGAckCampFightTarget,
        NoticeType.NGAckCampFightRecord,
        NoticeType.NGAckCampActCampRank,
        NoticeType.NGAckCampActRoleRank,
        (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Before OnOpen, or when the root has no such component, notifications stop here after the
        // base handling.
        if (mMainSceneWndComp == null)
        {
            return;
        }
        // Each id matches exactly one branch, so each notification triggers a single component
        // call.
        if (notification.ID == NoticeType.NGAckCampFightSelf)
        {
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == NoticeType.NGAckCampFightSelect)
        {
            mMainSceneWndComp.InitRoleData();
        }
        else if (notification.ID == NoticeType.NGAckCampFightTarget)
        {
            mMainSceneWndComp.IntoBattle();
        }
        else if (notification.ID == NoticeType.NGAckCampFightRecord)
        {
            mMainSceneWndComp.InitFightRecord();
        }
        else if (notification.ID == NoticeType.NGAckCampActCampRank)
        {
            mMainSceneWndComp.InitActRankData();
        }
        else if (notification.ID == NoticeType.NGAckCampActRoleRank)
        {
            mMainSceneWndComp.InitRoleRankData();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo)
        {
            // A role info update only refreshes the coin labels.
            mMainSceneWndComp.RefreshGolds();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Fetched again on every open; GetComponent gives null when the component is missing, and
        // the guard above then drops every notification.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampBattleWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
