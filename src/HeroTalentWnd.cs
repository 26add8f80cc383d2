/*
 * Window wrapper for the hero talent panel. On open it parses a hero id from the open data and
 * starts the HeroTalentWndComponent with that hero's talent data, then forwards awaken results and
 * item purchases to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo;
public class HeroTalentWnd : BaseWnd
{
    public static string NAME = "HeroTalentWnd";
    public HeroTalentWndComponent mTalentCpm;
    private List<int> mListNotification = new List<int> { HeroProxy.HERO_AWAKE_TALENT, ConstInGame.TYPE_ON_BUY_OR_USE_ITEM };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == HeroProxy.HERO_AWAKE_TALENT)
        {
            // The body's text is parsed as a bool flag for Refresh, and a missing or unparsable
            // body gives false.
            bool isUp=false;
            if (notification.Body != null)
            {
                bool.TryParse(notification.Body.ToString(), out isUp);
            }
            mTalentCpm.Refresh(isUp);
        }
        if (notification.ID == ConstInGame.TYPE_ON_BUY_OR_USE_ITEM)
        { 
            mTalentCpm.RefreshItem();
        }
    }
    /// <summary>
    /// A refresh updates only the item display, the same as an item purchase notification, and
    /// leaves the talent state as it is.
    /// </summary>
    public override void OnRefresh()
    {
        base.OnRefresh();
        mTalentCpm.RefreshItem();
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTalentCpm = WndRootGameobject.GetComponent<HeroTalentWndComponent>();
        if (transData != null)
        {
            HeroProxy heroProxy = base.Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
            // int.Parse throws if the open data is not an integer, unlike the TryParse used for
            // the awaken flag.
            int id = int.Parse(transData.ToString());
            mTalentCpm.Init(heroProxy.GetRecruitHero((ulong)id).HeroTalentData,id);
        }
    }
}
