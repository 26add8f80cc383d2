/*
 * Camp battle window: each CampProxy answer refreshes one part of the view (own data, opponent,
 * fight record, rankings); the opponent's fight answer starts the battle.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class PlayerCampBattleWnd : BaseWnd
{
    public static string NAME = "PlayerCampBattleWnd";

    private HRSceneCampBattleWndComponent mMainSceneWndComp;
    private List<int> mListNotification = new List<int>()
    {
        (int)NoticeType.NGAckCampFightSelf,
        (int)NoticeType.NGAckCampFightSelect,
        (int)NoticeType.NGAckCampFightTarget,
        (int)NoticeType.NGAckCampFightRecord,
        (int)NoticeType.NGAckCampActCampRank,
        (int)NoticeType.NGAckCampActRoleRank,
        25118,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mMainSceneWndComp == null)
        {
            return;
        }
        if (notification.ID == (int)NoticeType.NGAckCampFightSelf)
        {
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == (int)NoticeType.NGAckCampFightSelect)
        {
            mMainSceneWndComp.InitRoleData();
        }
        else if (notification.ID == (int)NoticeType.NGAckCampFightTarget)
        {
            mMainSceneWndComp.IntoBattle();
        }
        else if (notification.ID == (int)NoticeType.NGAckCampFightRecord)
        {
            mMainSceneWndComp.InitFightRecord();
        }
        else if (notification.ID == (int)NoticeType.NGAckCampActCampRank)
        {
            mMainSceneWndComp.InitActRankData();
        }
        else if (notification.ID == (int)NoticeType.NGAckCampActRoleRank)
        {
            mMainSceneWndComp.InitRoleRankData();
        }
        else if (notification.ID == 25118)
        {
            mMainSceneWndComp.RefreshGolds();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneCampBattleWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
