/*
 * Window wrapper for the hero soul panel. On open it takes the HeroSoulWndComponent from the root
 * object and gives it a hero id parsed from the open data. It then redraws the component on a soul
 * upgrade notification, or on a coin or item purchase.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo;

public class HeroSoulWnd : BaseWnd
{
    public static string NAME = "HeroSoulWnd";
    private HeroSoulWndComponent mHeroSoulWnd;

    /// <summary>
    /// These are the notification IDs this window subscribes to, and HandleNotification reacts only
    /// to these three.
    /// </summary>
    private List<int> mListNotification = new List<int> { HeroProxy.HERO_FIGHTSOUL_UP, ConstInGame.TYPE_ON_BUY_OR_USE_COIN, ConstInGame.TYPE_ON_BUY_OR_USE_ITEM };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            //提升魂
            case HeroProxy.HERO_FIGHTSOUL_UP:
                mHeroSoulWnd.RefreshHeroSoul();
                break;
            //货币的购买界面
            case ConstInGame.TYPE_ON_BUY_OR_USE_COIN:
                // A purchase only causes a redraw while one of these two buy or get windows is
                // open, so buys made elsewhere leave the panel as it is.
                if (Game.GetUIManager().IsWndOpen(CoinBuyUseTipsWnd.NAME) || Game.GetUIManager().IsWndOpen(ItemCoinGetWnd.NAME))
                {
                    mHeroSoulWnd.RefreshHeroSoul();
                }
                break;
            //碎片的购买界面
            case ConstInGame.TYPE_ON_BUY_OR_USE_ITEM:
                if (Game.GetUIManager().IsWndOpen(CoinBuyUseTipsWnd.NAME) || Game.GetUIManager().IsWndOpen(ItemCoinGetWnd.NAME))
                {
                    mHeroSoulWnd.RefreshHeroSoul();
                }
                break;
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mHeroSoulWnd = WndRootGameobject.GetComponent<HeroSoulWndComponent>();
        // If the data is not a valid ulong, TryParse leaves index at 0 and InitHeroSoul is still
        // called with 0.
        if (transData != null)
        {
            ulong index = 0;
            ulong.TryParse(transData.ToString(), out index);
            mHeroSoulWnd.InitHeroSoul(index);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
