/*
 * Hero trial window. It listens for five trial notifications and passes each one's data, taken
 * from HeroTrialProxy or the notification body, to its UI_HeroTrailWndComponent view; some
 * handlers reach that view's fight list or treasure box directly. OnOpen takes the view from the
 * window root and wires its close button. Closing does not leave at once: it shows the top loading
 * window and hands it FadeInSceneLoadingEnd, which closes this window, switches to MainScene and
 * opens MainSceneWnd.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄试炼界面Wnd
/// </summary>
public class HeroTrialWnd : BaseWnd
{
    public static string NAME = "HeroTrialWnd";

    public UI_HeroTrailWndComponent mHeroTrailWndComp;
    /// <summary>
    /// Five trial notifications. HandleNotification tests each id in its own separate if, so an id
    /// added here also needs its own branch there.
    /// </summary>
    private List<int> mListNotification = new List<int> { MessageDefine.SC_HANDLE_HERO_STENGTH, MessageDefine.SC_HANDLE_HERO_STRENGTH_DEFENSER, MessageDefine.SC_HANDLE_HERO_STRENGTH_BATTLE_END, MessageDefine.SC_HANDLE_HERO_STENGTH_INFO, MessageDefine.SC_HANDLE_HERO_STRENGTH_SCAN_SUCCESS };
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == MessageDefine.SC_HANDLE_HERO_STENGTH)
        {
            HeroTrialProxy proxy = Facade.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;

            // Both proxy-driven replies reactivate the window root before updating the view, and
            // do nothing at all while that root is missing.
            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroTrailWndComp != null)
                {
                    mHeroTrailWndComp.SetHeroTrailTollgateData(proxy.trialTollgate);
                }
            }
        }

        if (notification.ID == MessageDefine.SC_HANDLE_HERO_STRENGTH_DEFENSER)
        {
            HeroTrialProxy proxy = Facade.RetrieveProxy(HeroTrialProxy.NAME) as HeroTrialProxy;

            if (WndRootGameobject != null)
            {
                WndRootGameobject.SetActive(true);
                if (mHeroTrailWndComp != null)
                {
                    mHeroTrailWndComp.ShowEnemyWnd(proxy.trialEnemyHero);
                }
            }

        }
        
        if(notification.ID == MessageDefine.SC_HANDLE_HERO_STRENGTH_BATTLE_END)
        {
            // The body is read as an int. 1 clears the beaten enemy, and 3 and 4 both reload the
            // treasure box data. Any other value changes nothing, including a null body, which
            // Convert reads as 0.
            if(Convert.ToInt32(notification.Body) == 1)
            {
                mHeroTrailWndComp.ClearanceEnemy();
            }
            if (Convert.ToInt32(notification.Body) == 3)
            {
                mHeroTrailWndComp.ServerBoxData();
            }
            if (Convert.ToInt32(notification.Body) == 4)
            {
                mHeroTrailWndComp.ServerBoxData(); 
            }
        }

        if (notification.ID == MessageDefine.SC_HANDLE_HERO_STENGTH_INFO)
        {
            mHeroTrailWndComp.fightWnd.wrapContent.RefreshList();
        }

        if(notification.ID == MessageDefine.SC_HANDLE_HERO_STRENGTH_SCAN_SUCCESS)
        {
            if(notification.Body != null)
            {
                // The sweep-success body must be a List<IdCount> of rewards; a body of any other
                // type throws at this cast.
                List<IdCount> rewards = (List<IdCount>)notification.Body;
                mHeroTrailWndComp.treasureBox.ShowSweepReward(rewards);
            }
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Looked up before AddEventListener, which wires the close button only when this component
        // is found.
        mHeroTrailWndComp = WndRootGameobject.GetComponent<UI_HeroTrailWndComponent>();
        AddEventListener();
    }
    private void AddEventListener()
    {
        if(mHeroTrailWndComp != null)
            UIEventListener.Get(mHeroTrailWndComp.closeBtn.gameObject).onClick = OnCloseWnd;
    }

    public void FadeInSceneLoadingEnd()
    {
        Game.GetUIManager().CloseWnd(NAME, false);
        Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
    }
    
    private void OnCloseWnd(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(AudioConst.BUTTON_CLOSE);
        Facade.SendNotification(MessageDefine.TopLoadingWndShow, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
}
