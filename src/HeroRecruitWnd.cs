using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class HeroRecruitWnd : BaseWnd
{
    public static bool IsShowDot;

    public static bool IsHaveOpenHeroRecruit;

    public override IList<int> ListNotificationInterests()
    {
        return this.mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        this.proxy = (base.Facade.RetrieveProxy(HeroRecruitProxy.NAME) as HeroRecruitProxy);
        if (notification.ID == 51716)
        {
            if (this.proxy.heroRec.Count != 0)
            {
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
        else if (notification.ID == 51714)
        {
            this.heroRecruitWndComp.ShowHeroRecruitWndInfo(this.proxy);
        }
        else if (notification.ID == 55082)
        {
            this.heroRecruitWndComp.heroRecruitWnd.SetActive(false);
            //限时招募
            this.heroRecruitWndComp.limitRecruitWnd.SetActive(true);
            if (this.limitRcruitComp != null)
            {
                this.limitRcruitComp.Init(this.proxy.activeRecInfo);
            }
        }
        else if (notification.ID == 45574)
        {
            if (this.limitRcruitComp != null)
            {
                this.limitRcruitComp.Init(this.proxy.activeRecInfo);
            }
        }
        else if (notification.ID == 55086)
        {
            if (this.limitRcruitComp != null)
            {
                this.limitRcruitComp.ShowBoxAward();
            }
        }
        else if (notification.ID == 55084)
        {
            //选择英雄界面
            if (this.limitRcruitComp != null)
            {
                this.limitRcruitComp.ShowHeroModleWnd(this.proxy.activeRec);
            }
        }

        //-- 更新钱
        if (notification.ID == 25118)
        {
            PlayerProxy proxy = base.Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            int num = 0;
            int.TryParse(this.heroRecruitWndComp.diamondAll.text, out num);
            if (proxy.playerBaseInfo.diamond != num)
            {
                this.heroRecruitWndComp.RefreshDia();
            }
        }

    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        this.heroRecruitWndComp = this.WndRootGameobject.GetComponent<HeroRecruitWndComponent>();
        if (this.heroRecruitWndComp != null && this.heroRecruitWndComp.limitRecruitWnd != null)
        {
            this.limitRcruitComp = this.heroRecruitWndComp.limitRecruitWnd.GetComponent<LimitRecruitWndComponent>();
        }
        if (transData != null)
        {
            int num = (int)transData;
            if (num != 0)
            {
                HeroRecruitWndComponent heroRecruitWndComponent = this.WndRootGameobject.GetComponent<HeroRecruitWndComponent>();
                if (heroRecruitWndComponent != null)
                {
                    heroRecruitWndComponent.ShowPurpleWnd(num);
                }
            }
        }
        MainSceneWnd mainSceneWnd = base.Facade.RetrieveMediator(MainSceneWnd.NAME) as MainSceneWnd;
        if (mainSceneWnd != null)
        {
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

    private List<int> mListNotification = new List<int> { 51716, 51714, 55082, 45574, 55086, 55084, 25118 };
}
