/*
 * Window that listens for five gift-related network acknowledgements and turns each into a refresh
 * call on the HRSceneGiftWndComponent attached to its root object. OnOpen fetches that component
 * and stores it. Every branch in HandleNotification uses the component without a null check, so it
 * must be set before any listed notification arrives. Two acknowledgements rebuild a wrap content
 * and one rebuilds the props list. Two others call RePath, and the login pay-sum reward ack
 * follows RePath with InitNewMethodTyp5.
 */
using CALNEREN.Interfaces;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerGiftWnd : BaseWnd
{
    public static string NAME = "PlayerGiftWnd";
    public bool mLogSign = false;
    private HRSceneGiftWndComponent mMainSceneWndComp;
    public class ShopDatas
    {
        public TPackItem serverInfo; //道具信息
        public Shopitem clientInfo;  //静态配置信息
    }
    /// <summary>
    /// IDs returned by ListNotificationInterests; HandleNotification has one branch for each of
    /// these five.
    /// </summary>
    List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckActGetGift, (int)NET_ID_DEFINE.ID.AckActGiftRecord, (int)NET_ID_DEFINE.ID.AckLevelGiftRecord,
        (int)NET_ID_DEFINE.ID.AckGetLevelGift, (int)NET_ID_DEFINE.ID.AckGetLoginPaySumReward
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification); 
        if(notification.ID == (int)NET_ID_DEFINE.ID.AckActGetGift)
        {
            this.mMainSceneWndComp.InitDataPUIWrapContent();
        }
        else if(notification.ID == (int)NET_ID_DEFINE.ID.AckActGiftRecord)
        {
            // timeaddflo is reset to 1 before InitPropsList(false) runs, so the rebuild sees the
            // new value.
            this.mMainSceneWndComp.timeaddflo = 1f;
            this.mMainSceneWndComp.InitPropsList(false);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckLevelGiftRecord)
        {
            this.mMainSceneWndComp.RePath();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetLevelGift)
        {
            this.mMainSceneWndComp.InitDataPUIWrapContent();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetLoginPaySumReward)
        {
            this.mMainSceneWndComp.RePath();
            this.mMainSceneWndComp.InitNewMethodTyp5();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        this.mMainSceneWndComp = this.WndRootGameobject.GetComponent<HRSceneGiftWndComponent>();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {
    }
}
