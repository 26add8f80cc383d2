/*
 * Runs the convoy event window. On open it takes the component from the root object and hooks up
 * the close, rules and ranking buttons. Event notifications are then sent to that component's
 * refresh and request methods. Closing clears the CampGrainProxy and starts a scene fade-out. Only
 * when the fade callback fires does it close the window, switch to the main scene, ask for faction
 * data and open the window that fits the player's faction state. A status sync that contains the
 * value 4 takes the same close path.
 */
using System;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using UnityEngine;

public class CampGrainWnd : BaseWnd
{
    public static string NAME = "CampGrainWnd";

    private CampGrainWndComponent mCampGrainWndCmp;
    private List<int> mListNotification = new List<int> { NotificationConsts.SHOW_BATTLE_RESULT, NotificationNames.CAMP_GRAIN_PLAYER_LEGION, NotificationNames.CAMP_GRAIN_TRANS, NotificationNames.CAMP_GRAIN_ALL_PROP, NotificationNames.CAMP_GRAIN_SELF_PROP, NotificationNames.CAMP_GRAIN_START_ROB_FIGHT, NotificationNames.CAMP_RANKING, NotificationNames.CAMP_PLAYER_RANKING, NotificationNames.CAMP_GRAIN_SELF_SCORE, NotificationConsts.OPEN_NEXTWND, NotificationNames.CAMP_GRAIN_ROB_LIMITCAR, NotificationNames.CAMP_GRAIN_SYNCPROPSTATUS };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The buttons are wired only when the component is found, and most notification branches
        // below check it for null for the same reason.
        mCampGrainWndCmp = WndRootGameobject.GetComponent<CampGrainWndComponent>();
        if (mCampGrainWndCmp != null)
        {
            UIEventListener.Get(mCampGrainWndCmp.m_close).onClick = close;
            UIEventListener.Get(mCampGrainWndCmp.mRuleButton).onClick = ruleButton;
            UIEventListener.Get(mCampGrainWndCmp.mRankingButton).onClick = rankingButton;
        }
    }

    private void ruleButton(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(1001);
        // Passes CampSys.CampGrain as the transfer data, so the shared instruction window shows
        // this event's rules.
        Game.GetUIManager().OpenWnd(CampInstructionWnd.NAME, false, true, CampSys.CampGrain);
    }

    private void rankingButton(GameObject go)
    {
        mCampGrainWndCmp.OnClickSeeRankingList();
    }

    private void close(GameObject go)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        // The event proxy is cleared before the fade starts, while this window is still open.
        CampGrainProxy campGrainProxy = Facade.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
        if (campGrainProxy != null)
        {
            campGrainProxy.Reset();
        }
        // Leaving is split in two: this only requests the fade and passes FadeInSceneLoadingEnd as
        // the callback, so the scene change waits until the fade finishes.
        Facade.SendNotification(NotificationNames.SCENE_LOADING_FADE_OUT_START, new TopLoadingWnd.SceneLoadingFadeInEnd(FadeInSceneLoadingEnd));
    }

    private void FadeInSceneLoadingEnd()
    {
        // The order matters: this window closes first, then the scene changes, then the main
        // window opens. The faction window opens last, on top of the main window.
        Game.GetUIManager().CloseWnd(NAME);
        Game.GetScenesManager().ChangeScene(MainScene.NAME);
        Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false);
        CampProxy campProxy = Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
        if (campProxy != null)
        {
            campProxy.SendGetCampDatas();
        }
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        PlayerBaseInfo info = playerProxy.playerBaseInfo;
        // A campID of 0 sends the player to the faction choice window and clears mBianType. Any
        // other value opens the faction main window.
        if (info.campID == 0)
        {
            campProxy.mBianType = false;
            Game.GetUIManager().OpenWnd(PlayerCampWnd.NAME, true, false);
        }
        else
        {
            Game.GetUIManager().OpenWnd(PlayerCampMainWnd.NAME, true, true);
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        // This check stands apart from the else-if chain below. If Body does not parse as a uint,
        // instEnded stays 0 and nothing is rebuilt. The main view is rebuilt only when the parsed
        // value equals the CAMP_GRAIN_PLAYER_LEGION notification id.
        if (notification.ID == NotificationConsts.SHOW_BATTLE_RESULT)
        {
            uint instEnded = 0u; ;
            if (notification.Body != null)
            {
                uint.TryParse(notification.Body.ToString(), out instEnded);
                if (instEnded == NotificationNames.CAMP_GRAIN_PLAYER_LEGION && mCampGrainWndCmp != null)
                {
                    mCampGrainWndCmp.InitCampGrainMainWnd();
                }
            }
        }
        if (notification.ID == NotificationNames.CAMP_GRAIN_PLAYER_LEGION)
        {
            mCampGrainWndCmp.CampPlayerLegion();
        }
        else if (notification.ID == NotificationNames.CAMP_GRAIN_TRANS)
        {
            if(mCampGrainWndCmp != null)
            {  
                mCampGrainWndCmp.StartTrans();
            }
        }
        else if (notification.ID == NotificationNames.CAMP_GRAIN_ALL_PROP)
        {
            if(mCampGrainWndCmp != null)
            {
                mCampGrainWndCmp.InitCampGrainMainWnd();
            }
        }
        else if (notification.ID == NotificationNames.CAMP_GRAIN_SELF_PROP)
        {
            if(mCampGrainWndCmp != null)
            {
                mCampGrainWndCmp.InitSelfCar();
            }
        }
        else if (notification.ID == NotificationNames.CAMP_GRAIN_START_ROB_FIGHT)
        {
            if(mCampGrainWndCmp != null)
            {
                mCampGrainWndCmp.StartRobFight();
            }
        }
        else if (notification.ID == NotificationNames.CAMP_RANKING)
        {
            if (mCampGrainWndCmp != null)
            {
                mCampGrainWndCmp.CampRanking();
            }
        }
        else if (notification.ID == NotificationNames.CAMP_PLAYER_RANKING)
        {
            if (mCampGrainWndCmp != null)
            {
                // A new player ranking refreshes both the ranking list and the legion display.
                mCampGrainWndCmp.CampPlayerRanking();
                mCampGrainWndCmp.CampPlayerLegion();
            }
        }
        else if (notification.ID == NotificationNames.CAMP_GRAIN_SELF_SCORE)
        {
            if (mCampGrainWndCmp != null)
            {
                mCampGrainWndCmp.ReceiveSelfScore();
            }
        }
        else if (notification.ID == NotificationConsts.OPEN_NEXTWND)
        {
            if (mCampGrainWndCmp != null)
            {
                CampGrainProxy campGrainProxy = Facade.RetrieveProxy(CampGrainProxy.NAME) as CampGrainProxy;
                // GrainRob is a one-shot flag. It is cleared before SendReqCampGrainRob1 is sent,
                // so the next OPEN_NEXTWND sends the other request unless something sets the flag
                // again.
                if (campGrainProxy.GrainRob)
                {
                    campGrainProxy.GrainRob = false;
                    mCampGrainWndCmp.SendReqCampGrainRob1();
                }
                else
                {
                    mCampGrainWndCmp.SendReqCampGrainRob();
                }

            }
        }
        else if (notification.ID == NotificationNames.CAMP_GRAIN_ROB_LIMITCAR)
        {
            Facade.SendNotification(NotificationNames.SYSTEM_FLOAT_TIP, Game.GetLanguageByKey("Code1000004"));
        }
        else if (notification.ID == NotificationNames.CAMP_GRAIN_SYNCPROPSTATUS)
        {
            // The body is expected to be a list of ushort status values. The loop stops at the
            // first entry equal to 4, so close runs at most once per notification.
            List<UInt16> syncPropStuats = notification.Body as List<ushort>;
            for (int j = 0; j < syncPropStuats.Count; j++ )
            {
                if (syncPropStuats[j] == 4)
                {
                    Facade.SendNotification(NotificationNames.SYSTEM_FLOAT_TIP, Game.GetLanguageByKey("LingKai1015035"));
                    close(null);
                    break;            
                }
            }

        }
    }
}
