/*
 * Window that routes legion and chat network messages to the HRSceneHomeWndComponent found on its
 * root object when it opens. HandleNotification holds two separate if-chains. The legion chain
 * forwards each family acknowledgement or update to a same-named method on the component without
 * checking it for null. The chat chain checks the component first and drives its ChatWndComponent.
 * The system-notice branch also reads ChatProxy state through the Facade and may have InvadeProxy
 * send an invade status before touching the chat view.
 */
using CALNEREN.Interfaces;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerHomeWnd : BaseWnd
{


    public static string NAME = "PlayerHomeWnd";
    public bool mLogSign = false;
    public HRSceneHomeWndComponent mHomeWndComp;
    public class ShopDatas
    {
        public TPackItem serverInfo; //道具信息
        public Shopitem clientInfo;  //静态配置信息
    }
    /// <summary>
    /// Thirteen message IDs this window subscribes to; each has a branch in one of the two chains
    /// below.
    /// </summary>
    List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckFamilyInfo, (int)NET_ID_DEFINE.ID.AckFamilyLevelup, (int)NET_ID_DEFINE.ID.AckFamilySpeed,
        (int)NET_ID_DEFINE.ID.AckFamilyCancelUp, (int)NET_ID_DEFINE.ID.AckFamilyBuyCDQ, (int)NET_ID_DEFINE.ID.AckFamilyAppoint,
        (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo, (int)NET_ID_DEFINE.ID.NtyFamilyBuild, (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat,
        (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem, (int)NET_ID_DEFINE.ID.AckChatInfo, (int)NET_ID_DEFINE.ID.AckChat,
        (int)NET_ID_DEFINE.ID.AckRolesShowInfo
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        #region 军团
        // These branches call mHomeWndComp directly, so they depend on OnOpen having assigned it.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyInfo)
        {
            this.mHomeWndComp.AckFamilyInfo();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyLevelup)
        {
            this.mHomeWndComp.AckFamilyLevelup();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckFamilySpeed)
        {
            this.mHomeWndComp.AckFamilySpeed();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyCancelUp)
        {
            this.mHomeWndComp.AckFamilyCancelUp();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyBuyCDQ)
        {
            this.mHomeWndComp.AckFamilyBuyCDQ();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyAppoint)
        {
            this.mHomeWndComp.AckFamilyAppoint();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo)
        {
            this.mHomeWndComp.GSNtyUpdateRoleInfo();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.NtyFamilyBuild)
        {
            this.mHomeWndComp.NtyFamilyBuild();
        }
        #endregion

        #region 聊天
        // A new chain starts here rather than an else-if, but its IDs differ from the legion ones,
        // so each message still runs at most one branch.
        if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat)
        {
            if (this.mHomeWndComp != null)
            {
                this.mHomeWndComp.ChatWndComponent.ClearAllData10();
                this.mHomeWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem)
        {
            // The proxy work happens before the null check on the component, so the invade status
            // is sent even when no home component is present.
            ChatProxy tChatProxy = this.Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
            // When BarbarianIsOpen is true, a false invade status is sent through InvadeProxy.
            if (tChatProxy.BarbarianIsOpen)
            {
                InvadeProxy tInvadeProxy = this.Facade.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                tInvadeProxy.SendInvadeStatus(false);
            }
            if (this.mHomeWndComp != null)
            {
                // GunMain3 chooses between ClearAllData10 and ClearAllData11; either way
                // ClearAllData(false) follows.
                if (tChatProxy.GunMain3)
                {
                    this.mHomeWndComp.ChatWndComponent.ClearAllData10();
                }
                else
                {
                    this.mHomeWndComp.ChatWndComponent.ClearAllData11();
                }
                this.mHomeWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckChatInfo)
        {
            if (this.mHomeWndComp != null)
            {
                this.mHomeWndComp.ChatWndComponent.InitRPGData();
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckChat)
        {
            if (this.mHomeWndComp != null)
            {
                this.mHomeWndComp.ChatWndComponent.ClearAllData1(true);
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckRolesShowInfo)
        {
            if (this.mHomeWndComp != null)
            {
                this.mHomeWndComp.ChatWndComponent.AckRolesShowInfo();
            }
        }
        #endregion
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Stored once per open; every handler above reads this field.
        this.mHomeWndComp = this.WndRootGameobject.GetComponent<HRSceneHomeWndComponent>();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }

    
}
