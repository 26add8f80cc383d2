/*
 * Links a ranking window to its scene component by forwarding notifications. OnOpen looks up the
 * HRSceneRankingWndComponent on the window root, and HandleNotification then calls one of its
 * refresh methods based on the notification ID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class PlayerRankingWnd : BaseWnd
{
    public static string NAME = "PlayerRankingWnd";
    public bool mLogSign = false;
    

    private HRSceneRankingWndComponent mMainSceneWndComp;

    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckRolesShowInfo, (int)NET_ID_DEFINE.ID.AckRankList, (int)NET_ID_DEFINE.ID.AckZoneRanks,
        1179653, (int)NET_ID_DEFINE.ID.AckLeagueList
    };

    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // IDs 45574 and 1179653 call InitData, 58114 and 48652 call StarInitData, and 51970 calls
        // InitDataMine. Any other ID only reaches the base handler.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckRolesShowInfo)
        {
            mMainSceneWndComp.InitData();
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckRankList)
        {
            mMainSceneWndComp.StarInitData();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckZoneRanks)
        {
            mMainSceneWndComp.StarInitData();
        }
        else if (notification.ID == 1179653)
        {
            mMainSceneWndComp.InitData();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckLeagueList)
        {
            mMainSceneWndComp.InitDataMine();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // mMainSceneWndComp is assigned only here, so the refresh calls above depend on OnOpen
        // having run.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRankingWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

   

    #region Event
    private void AddEventListener()
    {
    }


    #endregion
}
