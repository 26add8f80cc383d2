/*
 * Window that passes server replies to the travel scene component and its chat part. OnOpen takes
 * the component from the window root, and every branch below uses it. HandleNotification calls the
 * base handler first, then checks the ID against two separate chains. The first chain handles chat
 * IDs and skips them if the component is missing. The second maps each travel reply to one Ack
 * method on the component. An ID matches at most one branch in each chain.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;


public class PlayerTravelWnd : BaseWnd
{

    /// <summary>
    /// Null until OnOpen runs.
    /// </summary>
    private HRSceneTravelWndComponent mMainSceneWndComp;

    public static string NAME = "PlayerTravelWnd";
    public bool mLogSign = false;
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat, (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem, (int)NET_ID_DEFINE.ID.AckChatInfo,
        (int)NET_ID_DEFINE.ID.AckChat, (int)NET_ID_DEFINE.ID.AckRolesShowInfo, (int)NET_ID_DEFINE.ID.AckTravelBasicInfo,
        (int)NET_ID_DEFINE.ID.AckTravelGetGround, (int)NET_ID_DEFINE.ID.AckTravelCommitGround, (int)NET_ID_DEFINE.ID.AckTravelReset,
        (int)NET_ID_DEFINE.ID.AckTravelGetLevelAward, (int)NET_ID_DEFINE.ID.AckTravelStageAwardStatus, (int)NET_ID_DEFINE.ID.AckTravelGetStageAward,
        (int)NET_ID_DEFINE.ID.AckTravelNextLevel, (int)NET_ID_DEFINE.ID.AckTravelRank, (int)NET_ID_DEFINE.ID.AckTravelReportSummary,
        (int)NET_ID_DEFINE.ID.AckTravelReport
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        // Clears stored chat data with the 10 variant and then with ClearAllData(false).
        if(notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat)
        {
            if(null != mMainSceneWndComp)
            {
                mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem)
        {
            if(null != mMainSceneWndComp)
            {
                // The proxy's GunMain3 flag picks the 10 or the 11 clear; ClearAllData(false) runs
                // in both cases.
                ChatProxy tmpProxy = base.Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                if(tmpProxy.GunMain3)
                {
                    mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                }
				else
				{
					mMainSceneWndComp.ChatWndComponent.ClearAllData11();
				}
                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckChatInfo)
        {
            if(null != mMainSceneWndComp)
            {
                mMainSceneWndComp.ChatWndComponent.InitRPGData();
            }
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckChat)
        {
            if(null != mMainSceneWndComp)
            {
                // Unlike the other chat branches, this one passes true.
                mMainSceneWndComp.ChatWndComponent.ClearAllData1(true);
            }
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckRolesShowInfo)
        {
            if(null != mMainSceneWndComp)
            {
                mMainSceneWndComp.ChatWndComponent.AckRolesShowInfo();
            }
        }

        /////////////////////////////////////////////////////////////////////////
        // Travel 消息显示处理
        /////////////////////////////////////////////////////////////////////////

        // 显示Travel Basic Info
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckTravelBasicInfo) {
            // Travel replies use even IDs from 64514 to 64534, each mapped to one Ack call. Unlike
            // the chat chain, these calls do not check mMainSceneWndComp, so they need OnOpen to
            // have run already.
            mMainSceneWndComp.AckTravelBasicInfo();
        }
        // 通知获取Level地面
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelGetGround) {
            mMainSceneWndComp.AckTravelGetGround();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckTravelCommitGround) {
            mMainSceneWndComp.AckTravelCommitGround();
        }
        // 通知队伍重置了
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelReset) {
            mMainSceneWndComp.AckTravelReset();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelGetLevelAward) {
            mMainSceneWndComp.AckTravelGetLevelAward();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelStageAwardStatus) {
			mMainSceneWndComp.AckTravelStageAwardStatus();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelGetStageAward) {
            mMainSceneWndComp.AckTravelGetStageAward();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelNextLevel) {
            mMainSceneWndComp.AckTravelNextLevel();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelRank) {
            mMainSceneWndComp.AckTravelRank();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelReportSummary) {
            mMainSceneWndComp.AckTravelReportSummary();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckTravelReport) {
            mMainSceneWndComp.AckTravelReport();
        }
    }
    //Window Component Function.
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Must come after base.OnOpen, since it reads WndRootGameobject.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTravelWndComponent>();

    }
    /// <summary>
    /// mMainSceneWndComp keeps its value after the window closes.
    /// </summary>
    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {

    }
}
