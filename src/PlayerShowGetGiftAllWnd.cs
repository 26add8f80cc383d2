/*
 * A window that, when opened, takes the HRSceneShowGetGiftAllWndComponent from its root object and
 * registers for the AckEquipCompound network notification. HandleNotification first runs the base
 * handling. If the component reference is still null, it logs a warning and looks the component up
 * again before checking the notification id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.DB;

using TPackItem = SanGuo.Protocol.TPackItem;

public class PlayerShowGetGiftAllWnd : BaseWnd
{
    public static string NAME = "PlayerShowGetGiftAllWnd";

    public bool mLogSign = false;

    HRSceneShowGetGiftAllWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// ListNotificationInterests returns this same list instance, so callers see the exact list
    /// held by the window.
    /// </summary>
    List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckEquipCompound
    };

    public override System.Collections.Generic.IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        // The field is null here if OnOpen has not run yet or its GetComponent call found nothing,
        // so the lookup is retried on each such notification.
        if (mMainSceneWndComp == null)
        {
            Debug.LogWarning("没有找到HRSceneShowGetGiftAllWndComponent物体，正在尝试重新查找");

            mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShowGetGiftAllWndComponent>();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckEquipCompound)
        {
        }
    }

    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);

        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneShowGetGiftAllWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }

    /// <summary>
    /// Holds a protocol TPackItem and a Shopitem together in one object, each in its own public
    /// field.
    /// </summary>
    public class ShopDatas
    {
        public TPackItem serverInfo;
        public Shopitem clientInfo;
    }
}
