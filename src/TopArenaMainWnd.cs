/*
 * Runs the arena's main screen, routing proxy notifications to refresh calls on
 * TopArenaMainWndComponent and closing the window on button or background clicks. Each handler
 * first checks TopArenaSelfInfo, so nothing refreshes until the player's own arena info has
 * arrived. OnOpen only shows the root and hooks up the close handlers; the data arrives later
 * through NTF_TOP_ARENA_MAIN_WND_SHOW.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class TopArenaMainWnd : BaseWnd
{
    public static string NAME = "TopArenaMainWnd";
    public TopArenaMainWndComponent mTopArenaMainWnd;
    private List<int> mListNotification = new List<int>()
    {
        GameNotify.NTF_TOP_ARENA_MAIN_WND_SHOW, GameNotify.NTF_TOP_ARENA_UPDATE_EMBATTLE, GameNotify.NTF_HERO_COIN_INFO,
        GameNotify.NTF_HERO_COIN_NUM_CHANGE
    };
    
 
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        switch (notification.ID)
        {
            // Fills the whole screen; the later cases each refresh one part.
            case GameNotify.NTF_TOP_ARENA_MAIN_WND_SHOW:
                WndRootGameobject.SetActive(true);
                TopArenaProxy tapro;
                tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                if (tapro.TopArenaSelfInfo != null)
                {
                    mTopArenaMainWnd.SetMainTopArenaData();
                }
                break;
            case GameNotify.NTF_TOP_ARENA_UPDATE_EMBATTLE:
                WndRootGameobject.SetActive(true);
                tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                if (tapro.TopArenaSelfInfo != null)
                {
                    mTopArenaMainWnd.RefreshEmbattle();
                }
                break;
            // Both coin notifications refresh only the coin display and, unlike the cases above,
            // leave the root's active state as it is.
            case GameNotify.NTF_HERO_COIN_INFO:
                tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                if (tapro.TopArenaSelfInfo != null)
                {
                    mTopArenaMainWnd.RefreshHeroCoin();
                }
                break;
            case GameNotify.NTF_HERO_COIN_NUM_CHANGE:
                tapro = Facade.RetrieveProxy(TopArenaProxy.NAME) as TopArenaProxy;
                if (tapro.TopArenaSelfInfo != null)
                {
                    mTopArenaMainWnd.RefreshHeroCoin();
                }
                break;
        }
    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTopArenaMainWnd = WndRootGameobject.GetComponent<TopArenaMainWndComponent>();

        if (WndRootGameobject != null)
        {
            if (mTopArenaMainWnd != null)
            {
                WndRootGameobject.SetActive(true);
            }
        }
        else
        {
            WndRootGameobject.SetActive(false);
        }
        AddEventListener();
    }

    private void AddEventListener()
    {
        if (mTopArenaMainWnd != null)
        {
            // The close button and the background both close the window, so tapping outside the
            // panel dismisses it.
            UIEventListener.Get(mTopArenaMainWnd.close).onClick = MSGClose;
                UIEventListener.Get(mTopArenaMainWnd.bg.gameObject).onClick = MSGClose;
        }
    }
    private void MSGClose(UnityEngine.GameObject go)
    {
        
        // Closes by NAME through the UI manager; the clicked object is ignored.
        Game.GetUIManager().CloseWnd(NAME, false);
    }

    protected override void OnClose()
    {
        base.OnClose();

    }
}
