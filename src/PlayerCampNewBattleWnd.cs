/*
 * Camp new battle window (opened from the camp main window, the main scene and PVE results). On open
 * its view, HRSceneCampNewBattleWndComponent, asks for the battle map and redraws it when the map
 * arrives; PlayerCampNewBattleProxy's other results go to the view too: a team's data redraws the
 * map, a point's data shows the point, a hit, a phantom put or taken off and a team's full hp ask for
 * the map again, the ranking, the tasks and the phantoms show in their panels (a gift's answer is
 * followed by its task's). A provocation's report is the battle scene's.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class PlayerCampNewBattleWnd : BaseWnd
{
    public static string NAME = "PlayerCampNewBattleWnd";

    private HRSceneCampNewBattleWndComponent mCampNewBattleWndComp;
    private List<int> mListNotification = new List<int>()
    {
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_GROUP_DATA_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_POINT_DATA_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_HIT_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PUTPHANTOM_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_FULL_HP_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_RANK_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_DATA_RESULT, PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_GHOST_INFO_RESULT,
        PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_DELETE_GHOST_RESULT,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mCampNewBattleWndComp == null)
        {
            return;
        }
        switch (notification.ID)
        {
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT:
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_GROUP_DATA_RESULT:
                mCampNewBattleWndComp.RefreshMap();
                break;
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_ONE_POINT_DATA_RESULT:
                mCampNewBattleWndComp.ShowPoint(notification.Body as NGAckCampNewBattleOnePointData);
                break;
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_HIT_RESULT:
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_PUTPHANTOM_RESULT:
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_FULL_HP_RESULT:
                mCampNewBattleWndComp.RefreshPoint();
                break;
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_RANK_RESULT:
                mCampNewBattleWndComp.ShowRank();
                break;
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_RESULT:
                mCampNewBattleWndComp.ShowNationalTask(notification.Body as NGAckCampNewBattleNationalTask);
                break;
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_SELF_TASK_DATA_RESULT:
                mCampNewBattleWndComp.ShowSelfTask(notification.Body as NGAckCampNewBattleSelfTaskData);
                break;
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_GHOST_INFO_RESULT:
                mCampNewBattleWndComp.ShowGhosts();
                break;
            case PRO_GSPROTOCAL.NTY_CAMP_NEW_BATTLE_DELETE_GHOST_RESULT:
                mCampNewBattleWndComp.ShowGhosts();
                mCampNewBattleWndComp.Init();
                break;
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mCampNewBattleWndComp = WndRootGameobject.GetComponent<HRSceneCampNewBattleWndComponent>();
        if (mCampNewBattleWndComp != null)
        {
            mCampNewBattleWndComp.Init();
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
        mCampNewBattleWndComp = null;
    }
}
