/*
 * Window wrapper for treasure upgrades. It passes a treasure id parsed from the open data to
 * TreasureUpgradeWndComponent.InitTreasure. After an upgrade notification it refreshes the
 * treasure, and after a server coin purchase it shows the coin cost again.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Patterns;
using System.Collections.Generic;
using CALNEREN;
using SanGuo;

public class HeroTreasureUpgradeWnd : BaseWnd
{
    public static string NAME = "HeroTreasureUpgradeWnd";
    public TreasureUpgradeWndComponent mTreasureUpWnd;
    private List<int> mListNotification = new List<int> { HeroProxy.HERO_TREASURE_UP, ConstInGame.TYPE_ON_BUY_USE_SERVER_COIN };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTreasureUpWnd = WndRootGameobject.GetComponent<TreasureUpgradeWndComponent>();
        // Init is skipped when the root lacks the component or when no data is passed; int.Parse
        // throws on data that is not an integer.
        if (mTreasureUpWnd != null && transData != null)
        {
            int TreasureId = int.Parse(transData.ToString());
            mTreasureUpWnd.InitTreasure(TreasureId);
        }
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        if(notification.ID == HeroProxy.HERO_TREASURE_UP)
        {
            mTreasureUpWnd.RefreshTreasure();
        }
        if (notification.ID == ConstInGame.TYPE_ON_BUY_USE_SERVER_COIN)
        {
            mTreasureUpWnd.ShowConsumeCoin();
        }
    }
}
