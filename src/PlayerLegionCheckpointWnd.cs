/*
 * Acts as a window mediator that passes four notification IDs on to the
 * HRSceneLegionCheckpointWndComponent on its root object. The component is fetched in OnOpen, so
 * the forwarding only works after the window has been opened.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;


public class PlayerLegionCheckpointWnd : BaseWnd {
    
    public  static string NAME = "PlayerLegionCheckpointWnd";

    /// <summary>
    /// 是否已经登录
    /// </summary>
    public bool mLogSign = false;

    /// <summary>
    /// Null until OnOpen runs, and HandleNotification calls it without a null check.
    /// </summary>
    private HRSceneLegionCheckpointWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// 初始化关心消息列表
    /// </summary>
    private List<int> mListNotification = new List<int>() {
        (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, (int)NET_ID_DEFINE.ID.AckOpenPveboss, (int)NET_ID_DEFINE.ID.AckSaveSpotStars, (int)NET_ID_DEFINE.ID.NtyLeagueLeaderResetPVEBOSS
    };


    public override IList<int> ListNotificationInterests() {
        return mListNotification;
    }

    public override void HandleNotification( INotification notification ) {
        base.HandleNotification(notification);

        // Each handled ID maps to one call on the component; unmatched IDs are left to the base
        // class only.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckPvebossBaseInfo) {     
            mMainSceneWndComp.RetrunAckPvebossBaseInfo();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckOpenPveboss) {          
            mMainSceneWndComp.RetrunAckOpenPveboss();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckSaveSpotStars) {
            mMainSceneWndComp.RetrunAckSaveSpotStars();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.NtyLeagueLeaderResetPVEBOSS) {            
            mMainSceneWndComp.RetrunNtyLeagueLeaderResetPVEBOSS();
        }
    }

    protected override void OnOpen( object transData ) {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneLegionCheckpointWndComponent>();
    }

    protected override void OnClose() {
        base.OnClose();
    }

    void AddEventListener() {
       
    }

}
