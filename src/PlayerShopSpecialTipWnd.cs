/*
 * Opens a shop tip window and finds its HRSceneShopSpecialTipWndComponent on the window root in
 * OnOpen. It looks the component up again when a notification arrives while the field is null.
 * AckSpecialShopList is its only subscribed id.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerShopSpecialTipWnd : BaseWnd
{
    public class ShopDatas
    {
        public TPackItem serverInfo;
        public Shopitem clientInfo;
    }

    public static string NAME = "PlayerShopSpecialTipWnd";

    public bool mLogSign = false;
    public static int mTypeSign = 0;
    public static FlyCallback updateItemCallback;
    public delegate void FlyCallback();

    private HRSceneShopSpecialTipWndComponent mMainSceneWndComp;

    /// <summary>
    /// The single id here limits HandleNotification to this one reply.
    /// </summary>
    private List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckSpecialShopList
    };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);

        // Each notification that finds the field null logs a warning and retries the lookup from
        // the window root.
        if (mMainSceneWndComp == null)
        {
            Debug.LogWarning("没有找到HRSceneShopWndComponent物体，正在尝试重新查找");
            mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopSpecialTipWndComponent>();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckSpecialShopList)
        {
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShopSpecialTipWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    private void AddEventListener()
    {

    }

}
