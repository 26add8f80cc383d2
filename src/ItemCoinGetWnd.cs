/*
 * Window that shows one reward, either an item or a coin amount, through an ItemGetWndComponent on
 * its root object. OnOpen caches that component and uses the passed info to choose which display
 * call to make. OnRefresh forwards to the same component, so before the first open a refresh only
 * runs the base refresh.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class ItemCoinGetWnd : BaseWnd
{
    public static string NAME = "ItemCoinGetWnd";

    /// <summary>
    /// Set in OnOpen. Stays null until then, or if the root object has no such component.
    /// </summary>
    private ItemGetWndComponent mItemCoinGetWndComp;

    private List<int> mListNotification = new List<int>();
    public ItemCoinGetWnd()
        : base(NAME)
    {
    }
    // 添加关注的消息通知
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    // 处理消息
    public override void HandleNotification(INotification notification)
    {
    }

    public override void OnRefresh()
    {
        base.OnRefresh();
        if (mItemCoinGetWndComp != null)
        {
            mItemCoinGetWndComp.OnRefresh();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mItemCoinGetWndComp = WndRootGameobject.GetComponent<ItemGetWndComponent>();
        if (transData != null)
        {
            // The cast throws if transData is any other type, so callers must pass an
            // ErrorCodeWnd.ItemCoinGetInfo.
            ErrorCodeWnd.ItemCoinGetInfo info = (ErrorCodeWnd.ItemCoinGetInfo)transData;
            if (info != null)
            {
                // A true isItem shows info.item, and false shows info.coin.
                if (info.isItem)
                {
                    if (mItemCoinGetWndComp != null)
                    {
                        mItemCoinGetWndComp.ShowItemGetInfo(info.item);
                    }
                }
                else
                {
                    if (mItemCoinGetWndComp != null)
                    {
                        mItemCoinGetWndComp.ShowGetCoinInfo(info.coin);
                    }
                }
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
