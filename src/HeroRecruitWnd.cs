/*
 * Window class for hero recruiting. It names the server replies it wants, and on each reply it
 * passes HeroRecruitProxy data to HeroRecruitWndComponent, or to LimitRecruitWndComponent for
 * limited-time recruiting. OnOpen has to run before any reply is handled, because it caches both
 * components from the window root and the handlers use them. A role-info update redraws the
 * diamond label only when the number shown differs from the player's diamonds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class HeroRecruitWnd : BaseWnd
{
    public static bool IsShowDot;

    public static bool IsHaveOpenHeroRecruit;

    /// <summary>
    /// Returns the notification IDs listed in mListNotification, which are the only IDs the
    /// branches below handle.
    /// </summary>
    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        // The proxy is fetched again on every notification, so each branch reads the current proxy
        // and OnOpen never has to set it.
        this.proxy = (base.Facade.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy);
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckRecruit)
        {
            if (this.proxy.heroRec.Count != 0)
            {
                // Only one or ten results change the view: one result passes 1 to HandleCityPos
                // and ten results pass 2. Any other count, such as 3, does nothing.
                switch (this.proxy.heroRec.Count)
                {
                    case 1:
                        this.heroRecruitWndComp.HandleCityPos(1);
                        break;

                    case 10:
                        {
                            this.heroRecruitWndComp.HandleCityPos(2);
                        }
                        break;
                }
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetRecruitInfo)
        {
            this.heroRecruitWndComp.ShowHeroRecruitWndInfo(this.proxy);
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruitInfo)
        {
            // The normal recruit panel is hidden before the limited-time panel is shown, so only
            // one of the two is visible.
            this.heroRecruitWndComp.heroRecruitWnd.SetActive(false);
            //限时招募
            this.heroRecruitWndComp.limitRecruitWnd.SetActive(true);
            // limitRcruitComp stays null when limitRecruitWnd is missing or has no
            // LimitRecruitWndComponent, so every limited-time branch checks it first.
            if (this.limitRcruitComp != null)
            {
                this.limitRcruitComp.Init(this.proxy.activeRecInfo);
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.AckRolesShowInfo)
        {
            if (this.limitRcruitComp != null)
            {
                this.limitRcruitComp.Init(this.proxy.activeRecInfo);
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruitDropBox)
        {
            if (this.limitRcruitComp != null)
            {
                this.limitRcruitComp.ShowBoxAward();
            }
        }
        else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruit)
        {
            //选择英雄界面
            if (this.limitRcruitComp != null)
            {
                this.limitRcruitComp.ShowHeroModleWnd(this.proxy.activeRec);
            }
        }

        //-- 更新钱
        if (notification.ID == (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo)
        {
            PlayerProxy proxy = base.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            int shownDiamond = 0;
            // When the label is not a number, TryParse leaves shownDiamond at 0. An empty label
            // with 50 diamonds therefore still triggers a refresh.
            int.TryParse(this.heroRecruitWndComp.diamondAll.text, out shownDiamond);
            if (proxy.playerBaseInfo.diamond != shownDiamond)
            {
                this.heroRecruitWndComp.RefreshDia();
            }
        }

    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Both components are cached here, and HandleNotification depends on them.
        this.heroRecruitWndComp = this.WndRootGameobject.GetComponent<HeroRecruitWndComponent>();
        if (this.heroRecruitWndComp != null && this.heroRecruitWndComp.limitRecruitWnd != null)
        {
            this.limitRcruitComp = this.heroRecruitWndComp.limitRecruitWnd.GetComponent<LimitRecruitWndComponent>();
        }
        if (transData != null)
        {
            // transData is unboxed as an int hero id. Zero means there is no hero to show in the
            // purple window.
            int heroId = (int)transData;
            if (heroId != 0)
            {
                HeroRecruitWndComponent heroRecruitWndComponent = this.WndRootGameobject.GetComponent<HeroRecruitWndComponent>();
                if (heroRecruitWndComponent != null)
                {
                    heroRecruitWndComponent.ShowPurpleWnd(heroId);
                }
            }
        }
        MainSceneWnd mainSceneWnd = base.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
        if (mainSceneWnd != null)
        {
            // The star pavilion flag is cleared only when the MainSceneWnd mediator can be
            // retrieved.
            if (MainSceneWnd.IsOpenstarPavilion )
            {
                MainSceneWnd.IsOpenstarPavilion = false;
            }
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    public static string NAME = "HeroRecruitWnd";

    public static bool IsShowTips = true;

    private HeroRecruitProxy proxy;

    public HeroRecruitWndComponent heroRecruitWndComp;

    private LimitRecruitWndComponent limitRcruitComp;

    /// <summary>
    /// These seven IDs are the only ones this window receives. Each one needs a matching branch in
    /// HandleNotification.
    /// </summary>
    private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckRecruit, (int)NET_ID_DEFINE.ID.AckGetRecruitInfo, (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruitInfo, (int)NET_ID_DEFINE.ID.AckRolesShowInfo, (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruitDropBox, (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruit, (int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo };
}
