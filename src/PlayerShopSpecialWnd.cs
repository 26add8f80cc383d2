/*
 * Routes special-shop replies to its HRSceneShopSpecialWndComponent. The list reply ends
 * initialisation, reset refreshes the list, and role updates refresh gold. A purchase reply builds
 * a one-item fly-out whose end callback reaches the component. The component is found on the
 * window root in OnOpen and again in HandleNotification while still null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerShopSpecialWnd : BaseWnd
{
    public class ShopDatas
    {
        public TPackItem serverInfo;
        public Shopitem clientInfo;
    }

    public static string NAME = "PlayerShopSpecialWnd";

    public bool mLogSign = false;
    public static int mTypeSign = 0; 
    public static FlyCallback updateItemCallback;
    public delegate void FlyCallback();

    private HRSceneShopSpecialWndComponent mMainSceneWndComp;

    /// <summary>
    /// This shop uses its own special-shop ids for list, purchase and reset instead of the general
    /// shop ids.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckSpecialShopList, (int)NET_ID_DEFINE.ID.AckSpecialShopping, (int)NET_ID_DEFINE.ID.AckSpecialShopReset,
        (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);

        // A reply may come before OnOpen sets the field, so the component is fetched here too.
        if (mMainSceneWndComp == null)
        {
            Debug.LogWarning("没有找到HRSceneShopWndComponent物体，正在尝试重新查找");
            mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopSpecialWndComponent>();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckSpecialShopList)
        {
            mMainSceneWndComp.EndInitData( );
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckSpecialShopping)
        {
            // AckSpecialShopping is the purchase reply, and MallProxy must be registered or the
            // reply is ignored.
            MallProxy mMallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
            if (mMallProxy == null)
            {
                return;
            }
            // Builds one 0.9-scale entry from MallProxy's bought id and amount, flying from
            // SendShopingFragobj to SendShopingFragect, and sends it as notification 1114119.
            ErrorCodeWnd.ItemCoinCollect fun = new ErrorCodeWnd.ItemCoinCollect();
            ErrorCodeWnd.ItemCoinCollectInfo ff = new ErrorCodeWnd.ItemCoinCollectInfo();
            fun.collects.Clear();

            ff.tid = (uint)mMallProxy.BuyIDRet;
            ff.type = 0;
            ff.pos = MallProxy.SendShopingFragobj.transform.position;
            ff.localScale = new Vector3(0.9f, 0.9f, 1f);
            ff.count = mMallProxy.BuyNumRet;
            fun.collects.Add(ff);
            fun.useItemPos = true;
            fun.playItemScale = false;
            fun.bagAnchor = MallProxy.SendShopingFragect;
            fun.playEndCallBack = ReturnOnClickBuyBack;

            SendNotification(1114119, fun);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckSpecialShopReset)
        {
            // The reset reply refreshes the list via the same component method the other shops use
            // for refresh.
            mMainSceneWndComp.ReturnOnClickRefreshBack();
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo)
        {
            mMainSceneWndComp.RefreshGolds();
        }
    }

    void ReturnOnClickBuyBack()
    {
        mMainSceneWndComp.ReturnOnClickBuyBack();
    }


    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopSpecialWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {

    }

}
