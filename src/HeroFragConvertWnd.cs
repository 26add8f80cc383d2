/*
 * Hero fragment conversion window. OnOpen remembers the hero id from transData and, if that hero
 * is recruited, fills HeroFragTransComponent and shows the root. When a team member refresh
 * arrives, it redraws the component for the same stored id and then asks the UI manager to refresh
 * its windows.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using System.Collections.Generic;

public class HeroFragConvertWnd : BaseWnd
{
    public static string NAME = "HeroFragConvertWnd";
    public HeroFragConvertWnd() : base(NAME) { }
    /// <summary>
    /// Set in OnOpen and reused by HandleNotification; stays 0 if the window opened without
    /// transData.
    /// </summary>
    private int heroID;
    /// <summary>
    /// 监听消息队列
    /// </summary>
    private List<int> mListNotification = new List<int>() { CEvent.Refresh_Team_Member };

    public  HeroFragTransComponent heroFragCmp;

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            case CEvent.Refresh_Team_Member:
                {
                    HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;   //获取英雄代理类
                    if (heroProxy.GetRecruitHero((ulong)heroID) != null)
                    {
                        // The second argument is true for notification refreshes and false for the
                        // first fill in OnOpen.
                        heroFragCmp.Refresh(heroProxy.GetRecruitHero((ulong)heroID), true);
                    }
                    Game.GetUIManager().RefreshWnds();
                    break;
                }
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        heroFragCmp = WndRootGameobject.GetComponent<HeroFragTransComponent>();
        if (transData != null)
        {
            heroID = int.Parse(transData.ToString());
            HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;   //获取英雄代理类
            if (heroProxy.GetRecruitHero((ulong)heroID) != null)
            {
                heroFragCmp.Refresh(heroProxy.GetRecruitHero((ulong)heroID), false);
                WndRootGameobject.gameObject.SetActive(true);
            }
          
        }
    }
}
