/*
 * Opens a pop-up that finds its two child panels by object name, shows one of them for the coin
 * passed in, and then keeps that panel current from notifications. OnOpen must run first, because
 * it locates the panels that HandleNotification later refreshes, and HandleNotification skips any
 * panel that is still null. Purchase acks go to the panel that matches the consumable type. Use
 * and balance notifications refresh only the item-coin panel, using the player proxy's cached base
 * info.
 */
using UnityEngine;
using System.Collections;
using SanGuo.DB;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class CoinBuyUseTipsWnd : BaseWnd {
    public static string NAME = "CoinBuyUseTipsWnd";
    List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckBagItems, (int)NET_ID_DEFINE.ID.AckBagUseItem, (int)NET_ID_DEFINE.ID.AckBuyConsumable, (int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo, (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo, (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleLevel };
    CoinBuyUseTipsWndComponent mItemCoinGetWndComp;
    CoinBuyUseTipsWndComponent mGoldBuyWndComp;
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // Either of these IDs only refreshes use counts, and the body is not read.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckBagItems || notification.ID == (int)NET_ID_DEFINE.ID.AckBagUseItem)
        {
            if (this.mItemCoinGetWndComp != null)
            {
                mItemCoinGetWndComp.RefreshUse();
            }
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckBuyConsumable)
        {
            NGAckBuyConsumable msg = (NGAckBuyConsumable)notification.Body;
            // Type 3 goes only to the gold-buy panel; any other type updates the item-coin panel
            // and then redraws its balance.
            if (msg.consumableType == 3)
            {
                if (this.mGoldBuyWndComp != null)
                {
                    mGoldBuyWndComp.RefreshBuy(msg);
                }

            }
            else if (this.mItemCoinGetWndComp != null)
            {
                mItemCoinGetWndComp.RefreshBuy(msg);
                PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                mItemCoinGetWndComp.ReFresh(playerProxy.playerBaseInfo);


            }
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo || notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo || notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleLevel)
        {
            if (this.mItemCoinGetWndComp != null)
            {

                PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                mItemCoinGetWndComp.ReFresh(playerProxy.playerBaseInfo);

            }
        }

    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        // The true argument also finds inactive children, which matters because the panels are
        // activated only further down.
        CoinBuyUseTipsWndComponent[] comp = this.WndRootGameobject.GetComponentsInChildren<CoinBuyUseTipsWndComponent>(true);
        foreach (var c in comp)
        {
            // Each match overwrites the field, so if several children share a prefix, the last one
            // found wins.
            if (c.gameObject.name.StartsWith("CoinBuyUseTips"))
            {
                mItemCoinGetWndComp = c;
            }
            if (c.gameObject.name.StartsWith("BuyCopperCoinTips"))
            {
                mGoldBuyWndComp = c;
            }

        }

        if (transData != null)
        {
            Coin coin = (Coin)transData;
            if (coin != null)
            {
                // ID 2 shows the gold-buy panel; any other ID shows the item-coin panel, which is
                // refreshed with the balance before Show.
                if (coin.ID == 2)
                {
                    mGoldBuyWndComp.gameObject.SetActive(true);
                    mGoldBuyWndComp.Show(coin);

                }
                else
                {
                    PlayerProxy playerProxy = this.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
                    mItemCoinGetWndComp.ReFresh(playerProxy.playerBaseInfo);
                    mItemCoinGetWndComp.Show(coin);
                    mItemCoinGetWndComp.gameObject.SetActive(true);

                }



            }
        }

    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
