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
    List<int> mListNotification = new List<int>()
    {
        64770, 64779, 64781,
        64783, 64785, 64787,
        25118, 64771, 53514,
        53518, 53509, 53515,
        45574
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        #region 军团
        if (notification.ID == 64770)
        {
            this.mHomeWndComp.AckFamilyInfo();
        }
        else if (notification.ID == 64779)
        {
            this.mHomeWndComp.AckFamilyLevelup();
        }
        else if (notification.ID == 64781)
        {
            this.mHomeWndComp.AckFamilySpeed();
        }
        else if (notification.ID == 64783)
        {
            this.mHomeWndComp.AckFamilyCancelUp();
        }
        else if (notification.ID == 64785)
        {
            this.mHomeWndComp.AckFamilyBuyCDQ();
        }
        else if (notification.ID == 64787)
        {
            this.mHomeWndComp.AckFamilyAppoint();
        }
        else if (notification.ID == 25118)
        {
            this.mHomeWndComp.GSNtyUpdateRoleInfo();
        }
        else if (notification.ID == 64771)
        {
            this.mHomeWndComp.NtyFamilyBuild();
        }
        #endregion

        #region 聊天
        if (notification.ID == 53514)
        {
            if (this.mHomeWndComp != null)
            {
                this.mHomeWndComp.ChatWndComponent.ClearAllData10();
                this.mHomeWndComp.ChatWndComponent.ClearAllData(false);
            }
        }
        else if (notification.ID == 53518)
        {
            ChatProxy tChatProxy = this.Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
            if (tChatProxy.BarbarianIsOpen)
            {
                InvadeProxy tInvadeProxy = this.Facade.RetrieveProxy(InvadeProxy.NAME) as InvadeProxy;
                tInvadeProxy.SendInvadeStatus(false);
            }
            if (this.mHomeWndComp != null)
            {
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
        else if (notification.ID == 53509)
        {
            if (this.mHomeWndComp != null)
            {
                this.mHomeWndComp.ChatWndComponent.InitRPGData();
            }
        }
        else if (notification.ID == 53515)
        {
            if (this.mHomeWndComp != null)
            {
                this.mHomeWndComp.ChatWndComponent.ClearAllData1(true);
            }
        }
        else if (notification.ID == 45574)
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
