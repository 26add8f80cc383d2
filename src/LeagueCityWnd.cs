/*
 * Window for the league city screen that drives a UI_LeagueCityWnd component from notifications.
 * On open it caches the component, then fills the city view and user list only where the
 * LeagueFightProxy already holds that data. Later notifications run those fills again and send
 * life, occupation, gold and chat updates to the component or to its mUILegionWarCommonPart. Every
 * notification branch checks m_league first, so notifications that arrive before the first open do
 * nothing here after the base handling.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;
using SanGuo.Protocol;

public class LeagueCityWnd: BaseWnd
{
    public static string NAME = "LeagueCityWnd";
    public UI_LeagueCityWnd m_league;
    /// <summary>
    /// Notification IDs this window subscribes to. Each one has a case in HandleNotification; an ID
    /// added here without a case is received but skipped by the switch.
    /// </summary>
    List<int> mListNotification = new List<int> { NotifyDef.NG_ACK_LF_DATA, NotifyDef.NG_ACK_LFPLAYINFO, NotifyDef.UPDATE_LIFE, DJNotify.NET_TIMEOUT, DJNotify.NG_LFROBVICTORY, NotifyDef.UPDATE_OCCUPY_CITY, DJNotify.LNT_ADD, DJNotify.LCT_ADD, DJNotify.RPG_CHAT_INFO_SC, DJNotify.NG_ACK_CHAT_SHOW_ROLE_INFO, NotifyDef.LF_MESSAGE_SC_MOVE, DJNotify.GOLDEN_ADD_SKY_GL };

    // 添加关注的消息通知
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    /// <summary>
    /// 消息回调
    /// </summary>
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case NotifyDef.NG_ACK_LF_DATA:
                if (WndRootGameobject != null && m_league != null)
                {
                    m_league.Init();
                }
                break;
            case NotifyDef.NG_ACK_LFPLAYINFO:
                if (WndRootGameobject != null && m_league != null)
                {
                    m_league.SetUserList();
                }
                break;
            case NotifyDef.UPDATE_LIFE:
                if (WndRootGameobject != null && m_league != null)
                {
                    m_league.UserAlive();
                }
                break;
            // A network timeout and NG_LFROBVICTORY take the same path, both calling CloseInvoke.
            case DJNotify.NET_TIMEOUT:
            case DJNotify.NG_LFROBVICTORY:
                if (WndRootGameobject != null && m_league != null)
                {
                    m_league.CloseInvoke();
                }
                break;
            case NotifyDef.UPDATE_OCCUPY_CITY:
                if (WndRootGameobject != null && m_league != null)
                {
                    m_league.mUILegionWarCommonPart.InitDataMainScene();
                }
                break;
            case DJNotify.LNT_ADD:
                //军团聊天
                if (m_league != null)
                {
                    // ClearAllData10 runs before ClearAllData(false), the same order the LCT_ADD
                    // branch uses when GunMain3 is set.
                    m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData10();
                    m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData(false);
                }
                break;
            case DJNotify.LCT_ADD:
                if (m_league != null)
                {
                    // The ChatProxy is used without a null check, so it must be registered. Its
                    // GunMain3 flag picks ClearAllData10 or ClearAllData11, and
                    // ClearAllData(false) follows in both cases.
                    ChatProxy tempChatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
                    if (tempChatProxy.GunMain3)
                    {
                        m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData10();
                    }
                    else
                    {
                        m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData11();
                    }
                    m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData(false);
                }
                break;
            case DJNotify.RPG_CHAT_INFO_SC:
                if (m_league != null)
                {
                    m_league.mUILegionWarCommonPart.ChatWndComponent.InitRPGData();
                }
                break;
            case DJNotify.NG_ACK_CHAT_SHOW_ROLE_INFO:
                if (m_league != null)
                {
                    m_league.mUILegionWarCommonPart.ChatWndComponent.AckRolesShowInfo();
                }
                break;
            case NotifyDef.LF_MESSAGE_SC_MOVE:
                if (m_league != null)
                {
                    m_league.mUILegionWarCommonPart.ChatWndComponent.ClearAllData1(true);
                }
                break;
            case DJNotify.GOLDEN_ADD_SKY_GL:
                {
                    if (m_league != null)
                    {
                        m_league.mUILegionWarCommonPart.RefreshGolds();
                    }
                    break;
                }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        m_league = WndRootGameobject.GetComponent<UI_LeagueCityWnd>();
        // proxy1 is dereferenced below without a null check, so the LeagueFightProxy must be
        // registered before this window opens.
        LeagueFightProxy proxy1 = Facade.RetrieveProxy(LeagueFightProxy.NAME) as LeagueFightProxy;
        if (WndRootGameobject != null && m_league != null)
        {
            // Only data the proxy already holds is drawn here. Data that arrives later reaches
            // Init and SetUserList through NG_ACK_LF_DATA and NG_ACK_LFPLAYINFO.
            if (proxy1.cityInfo != null)
            {
                m_league.Init();
            }
            if (proxy1.userInfoList != null)
            {
                m_league.SetUserList();
            }
        }
    }
}
