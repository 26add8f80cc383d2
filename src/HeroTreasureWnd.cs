/*
 * Window wrapper for the treasure detail panel. It shows the treasure whose id comes with the open
 * data, and switches to another treasure when a click notification carries an id. It refreshes
 * after an upgrade and closes itself on HERO_TREASURE_UNONPEN.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Patterns;
using System.Collections.Generic;
using CALNEREN;
using SanGuo;

public class HeroTreasureWnd : BaseWnd
{
    public static string NAME = "HeroTreasureWnd";
    public HeroTreasureWndComponent mHeroTreasureWnd;
    private List<int> mListNotification = new List<int> { HeroProxy.HERO_TREASURE_UNONPEN, HeroProxy.HERO_TREASURE_CLICK, HeroProxy.HERO_TREASURE_UP };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mHeroTreasureWnd = WndRootGameobject.GetComponent<HeroTreasureWndComponent>();
        if(mHeroTreasureWnd != null && transData != null)
        {
            int TreasureId = int.Parse(transData.ToString());
            mHeroTreasureWnd.InitTreasure(TreasureId);
        }
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == HeroProxy.HERO_TREASURE_UNONPEN)
        {
            Game.GetUIManager().CloseWnd(HeroTreasureWnd.NAME);
        }
        // A click notification without a body is ignored, and the body's text must parse as an int
        // or int.Parse throws.
        if (notification.ID == HeroProxy.HERO_TREASURE_CLICK && notification.Body != null)
        {
            int _id = int.Parse(notification.Body.ToString());
            mHeroTreasureWnd.InitTreasure(_id);
        }
        if (notification.ID == HeroProxy.HERO_TREASURE_UP)
        {
            mHeroTreasureWnd.RefreshTreasure();
        }
    }
}
