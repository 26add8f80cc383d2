/*
 * Window that drives a UI_HeroUpgradeWnd component: on open it parses the passed data into a hero
 * ID and initializes the component, and on each hero level-up notification it refreshes the
 * component and plays its level-up animation.
 */
using CALNEREN.Interfaces;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄升级Wnd
/// </summary>
public class HeroUpgradeWnd : BaseWnd
{
    public static string NAME = "HeroUpgradeWnd";

    public UI_HeroUpgradeWnd mHeroUpgrade;
    private List<int> mListNotification = new List<int> { MessageDefine.SC_HANDLE_HERO_LEVEL_UP };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if(notification.ID == MessageDefine.SC_HANDLE_HERO_LEVEL_UP)
        {
            mHeroUpgrade.Refresh();
            mHeroUpgrade.ShowLevelUpAnim();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mHeroUpgrade = WndRootGameobject.GetComponent<UI_HeroUpgradeWnd>();
        if (mHeroUpgrade != null && transData != null)
        {
            int heroID = 0;
            // If transData's text is not an integer, TryParse leaves heroID at 0, and Init still
            // runs with 0.
            Int32.TryParse(transData.ToString(), out heroID);
            mHeroUpgrade.Init(heroID);
        }
    }
}
