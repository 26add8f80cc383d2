/*
 * A window that routes chat and team-room notifications to its HRSceneTeamStrongholdWndComponent.
 * OnOpen gets that component and the TeamPVEProxy from the facade. HandleNotification runs the
 * base handling first, then drops every notification while the proxy's TeamChallenge.BattleBl flag
 * is set. Otherwise it dispatches by id, either to chat calls on ChatWndComponent or to team
 * refresh, reset and award calls on the component itself. Each branch does nothing if the
 * component is null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerTeamStrongholdWnd : BaseWnd
{
    public static string NAME = "PlayerTeamStrongholdWnd";

    public bool mLogSign = false;
    /// <summary>
    /// OnOpen must have run and found the proxy before any notification is handled, because
    /// HandleNotification reads it without a null check.
    /// </summary>
    TeamPVEProxy mTeamPVEProxy = null;
    HRSceneTeamStrongholdWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// Mixes enum ids with raw literals, and every entry here has its own branch in
    /// HandleNotification.
    /// </summary>
    System.Collections.Generic.List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat, (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem, (int)NET_ID_DEFINE.ID.AckChatInfo,
        (int)NET_ID_DEFINE.ID.AckChat, (int)NET_ID_DEFINE.ID.AckRolesShowInfo, 2097190,
        2097191, 2097192, 2097193,
        2097200
    };


    public override System.Collections.Generic.IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // This check comes after the base handler, so the base still receives the notifications
        // this window ignores during battle.
        if (mTeamPVEProxy.TeamChallenge.BattleBl)
        {
            Debug.Log("当前正在战斗中");
            return;
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat)
        {
            if (mMainSceneWndComp != null)
            {
                // ClearAllData10 runs before ClearAllData(false), and the system-notification
                // branch below ends with the same ClearAllData(false) call.
                mMainSceneWndComp.ChatWndComponent.ClearAllData10();
                mMainSceneWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem)
        {
            if (mMainSceneWndComp != null)
            {
                // The chat proxy is fetched on each system notification. Its GunMain3 flag chooses
                // between ClearAllData10 and ClearAllData11.
                ChatProxy m_pChatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;

                if (m_pChatProxy.GunMain3)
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
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckChatInfo)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.InitRPGData();
            }
        }        
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckChat)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.ClearAllData1(true);
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckRolesShowInfo)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.ChatWndComponent.AckRolesShowInfo();
            }
        }
        else if (notification.ID == 2097190)
        {
            if (mMainSceneWndComp != null)
            {
                // The body is unboxed to int, so a non-null body of any other type throws an
                // InvalidCastException.
                if (notification.Body != null)
                {
                    mMainSceneWndComp.TeamMonsterRefresh((int)notification.Body);
                }
            }
        }
        else if (notification.ID == 2097191)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.TeamPlayerRefresh();
            }
        }
        else if (notification.ID == 2097192)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.TeamPlayerDataRefresh();
            }
        }
        else if (notification.ID == 2097193)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.TeamRoomReset();
            }
        }
        else if (notification.ID == 2097200)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.TeamRoomAward();
            }
        }
    }

    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);

        // The proxy is resolved again each time the window opens, and every later
        // HandleNotification call depends on it.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTeamStrongholdWndComponent>();
        mTeamPVEProxy = Facade.RetrieveProxy(TeamPVEProxy.NAME) as TeamPVEProxy;
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }
}
