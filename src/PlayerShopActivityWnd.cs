/*
 * Routes server replies for the activity shop to its HRSceneShopActivityWndComponent, one
 * component call per subscribed id. A purchase reply instead builds an item fly-out. The component
 * is found on the window root in OnOpen and looked up again in HandleNotification while still
 * null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerShopActivityWnd : BaseWnd
{
    /// <summary>
    /// Pairs the server's TPackItem with the client Shopitem row for one shop entry.
    /// </summary>
    public class ShopDatas
    {
        public TPackItem serverInfo;
        public Shopitem clientInfo;
    }

    public static string NAME = "PlayerShopActivityWnd";

    public bool mLogSign = false;
    public static FlyCallback updateItemCallback;
    public delegate void FlyCallback();

    private HRSceneShopActivityWndComponent mMainSceneWndComp;

    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckGetShopList, (int)NET_ID_DEFINE.ID.AckShopDataGet, (int)NET_ID_DEFINE.ID.AckRefreshShopList,
        (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);

        // A reply can arrive while the field is unset, so the component is looked up again from
        // the window root.
        if (mMainSceneWndComp == null)
        {
            Debug.LogWarning("没有找到HRSceneShopActivityWndComponent物体，正在尝试重新查找");
            mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopActivityWndComponent>();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetShopList)
        {
            mMainSceneWndComp.EndInitData(); 
        }else if ( notification.ID == (int)NET_ID_DEFINE.ID.AckShopDataGet)
        {
            // Purchase reply: MallProxy supplies the bought id and amount, and without the proxy
            // the reply is ignored.
            MallProxy mMallProxy = Facade.RetrieveProxy(MallProxy.NAME) as MallProxy;
            if ( mMallProxy == null )
            {
                return ;
            }
            ErrorCodeWnd.ItemCoinCollect fun = new ErrorCodeWnd.ItemCoinCollect();
            ErrorCodeWnd.ItemCoinCollectInfo ff = new ErrorCodeWnd.ItemCoinCollectInfo();
            fun.collects.Clear();

            ff.tid = (uint)mMallProxy.BuyIDRet;
            ff.type = 0;
            // The fly-out starts at SendShopingFragobj's world position and ends at
            // SendShopingFragect, so both statics must be set before this reply arrives.
            ff.pos = MallProxy.SendShopingFragobj.transform.position;
            ff.localScale = new Vector3(0.9f, 0.9f, 1f);
            ff.count = mMallProxy.BuyNumRet;
            fun.collects.Add(ff);
            fun.useItemPos = true;
            fun.playItemScale = false;
            fun.bagAnchor = MallProxy.SendShopingFragect;
            // The component's buy handler is stored as the end callback of the effect sent below
            // as notification 1114119.
            fun.playEndCallBack = ReturnOnClickBuyBack;

            SendNotification(1114119, fun);
        }else if ( notification.ID == (int)NET_ID_DEFINE.ID.AckRefreshShopList )
        {
            mMainSceneWndComp.ReturnOnClickRefreshBack();
        }else if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo )
        {
            mMainSceneWndComp.RefreshGolds();
        }
    }

    /// <summary>
    /// Uses the component field as it is when the callback runs, not when the effect was built.
    /// </summary>
    void ReturnOnClickBuyBack()
    {
        mMainSceneWndComp.ReturnOnClickBuyBack();
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopActivityWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {

    }

}
