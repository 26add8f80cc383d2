/*
 * Bag window controller that turns server replies into updates of its PackageWndComponent. OnOpen
 * shows the items if PlayerBagProxy already holds bag data; otherwise it hides the root until an
 * AckBagItems notification arrives and shows it. Item-use and box-open replies become
 * ItemCoinCollect entries for the gift display. Use, open and combine replies refresh the list,
 * role updates refresh the gold display, and equipment-sale replies are passed on to the
 * component.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Collections.Generic;
using SanGuo.Protocol;

public class PlayerBagWnd : BaseWnd
{
    public static string NAME = "PlayerBagWnd";

    private PlayerBagProxy proxy;

    /// <summary>
    /// Only these IDs reach HandleNotification; a new reply needs both an entry here and a branch
    /// below.
    /// </summary>
    List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckBagItems, (int)NET_ID_DEFINE.ID.AckBagUseItem, (int)NET_ID_DEFINE.ID.AckOpenBoxN,
        (int)NET_ID_DEFINE.ID.AckCombineFrag, (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo, (int)NET_ID_DEFINE.ID.AckBagItemCombine,
        (int)NET_ID_DEFINE.ID.AckEquipSell
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        //响应背包总数改变通知
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckBagItems)
        {
            // Re-fetches the proxy and reactivates the root, which OnOpen hides when data had not
            // arrived yet; the body is a PackItemChange whose forceRefresh flag is passed on.
            proxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;

            NGUITools.SetActive(WndRootGameobject, true);
            mPackageWndComp.InitProxy(proxy);
            PlayerBagProxy.PackItemChange change = (PlayerBagProxy.PackItemChange)notification.Body;
            mPackageWndComp.ShowItems(PackageWndComponent.ButtonState.NULL, change.forceRefresh, change);

        }
        // Coins are added first with type 1, then items with type 0, so the gift display sees that
        // order; the gift is shown only when something dropped, but the list always refreshes.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckBagUseItem && mPackageWndComp != null)
        {
            NGAckUseItem msg = (NGAckUseItem)notification.Body;
            ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
            itemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
            itemCoinCollect.useItemPos = false;
            itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.LEFT;
            for (int i = 0; i < msg.coinDrops.Count; i++)
            {
                ErrorCodeWnd.ItemCoinCollectInfo itemCoinInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
                itemCoinInfo.type = 1;
                itemCoinInfo.tid = msg.coinDrops[i].tid;
                itemCoinInfo.count = (int)msg.coinDrops[i].count;
                itemCoinCollect.collects.Add(itemCoinInfo);
            }
            for (int i = 0; i < msg.itemDrops.Count; i++)
            {
                ErrorCodeWnd.ItemCoinCollectInfo itemCoinInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
                itemCoinInfo.type = 0;
                itemCoinInfo.tid = msg.itemDrops[i].tid;
                itemCoinInfo.count = (int)msg.itemDrops[i].count;
                itemCoinCollect.collects.Add(itemCoinInfo);
            }
            if (itemCoinCollect.collects.Count > 0)
            {
                mPackageWndComp.OpenBoxGetGift(itemCoinCollect.collects);
            }
            mPackageWndComp.RefreshList(false);
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckOpenBoxN && mPackageWndComp != null)
        {
            NGAckOpenBoxN msg = (NGAckOpenBoxN)notification.Body;
            ErrorCodeWnd.ItemCoinCollect itemCoinCollect = new ErrorCodeWnd.ItemCoinCollect();
            itemCoinCollect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
            itemCoinCollect.useItemPos = false;
            itemCoinCollect.bagAnchor = ErrorCodeWnd.POSANCHOR.LEFT;

            // Drops are merged by id: for example, entries (7, 2), (7, 3) and (9, 1) become 7 with
            // count 5 and 9 with count 1. The first IdCount seen for an id is itself stored, and
            // its count grows in place.
            Dictionary<uint, IdCount> dic = new Dictionary<uint, IdCount>();
            for (int i = 0; i < msg.boxdroplist.Count; i++)
            {
                if (dic.ContainsKey(msg.boxdroplist[i].id))
                {
                    dic[msg.boxdroplist[i].id].count += msg.boxdroplist[i].count;
                }
                else
                {
                    dic[msg.boxdroplist[i].id] = msg.boxdroplist[i];
                }
            }

            List<IdCount> list = new List<IdCount>(dic.Values);
            for (int i = 0; i < list.Count; i++)
            {
                ErrorCodeWnd.ItemCoinCollectInfo itemCoinInfo = new ErrorCodeWnd.ItemCoinCollectInfo();
                itemCoinInfo.type = 0;
                itemCoinInfo.tid = list[i].id;
                itemCoinInfo.count = (int)list[i].count;
                itemCoinCollect.collects.Add(itemCoinInfo);
            }



            // The gift display also opens when ItemCoinCollectComponent.HeroItem already holds
            // entries, even with no merged drops.
            if (itemCoinCollect.collects.Count > 0 || ItemCoinCollectComponent.HeroItem.Count > 0)
            {
                mPackageWndComp.OpenBoxGetGift(itemCoinCollect.collects);
            }
            mPackageWndComp.RefreshList(false);
        }
        // Unlike the two branches above, these branches rely on OnOpen having set mPackageWndComp.
        // Here the body is the combined hero's tid, which opens HeroRecruitWnd on the top layer.
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckCombineFrag)
        {
            uint tid = (uint)notification.Body;
            Game.GetUIManager().OpenWnd(HeroRecruitWnd.NAME, true, false, (int)tid, EUILayer.MaxLayer);
            mPackageWndComp.RefreshList(false);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo)
        {
            mPackageWndComp.RefreshGolds();
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckBagItemCombine)
        {
            mPackageWndComp.RefreshList(false);
        }

        if (notification.ID == (int)NET_ID_DEFINE.ID.AckEquipSell)
        {
            mPackageWndComp.RetrunAckEquipSell();
        }

    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mPackageWndComp = WndRootGameobject.GetComponent<PackageWndComponent>();
        // If the proxy is missing, mPackageWndComp is cached but is never given a proxy or items.
        proxy = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        if (proxy != null)
        {
            mPackageWndComp.InitProxy(proxy);
            // Without received data the root stays hidden; the AckBagItems branch activates it and
            // shows the items later.
            if (proxy.isRecvData == true)
            {
                mPackageWndComp.ShowItems();
            }
            else
            {
                NGUITools.SetActive(WndRootGameobject, false);
            }



        }
        AddEventListener();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }

    public PlayerBagWnd()
        : base(NAME)
    {

    }

    PackageWndComponent mPackageWndComp;
}
