/*
 * Opens the star sweep window, binds both close buttons and shows the icon list. A
 * ChouWnd_OpenStarHeroListRet notification redraws the list, but only after the window has opened
 * and found its component. Closing unloads unused assets and forces a garbage collection before
 * the window is closed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class GetStarSweepWnd : BaseWnd
{
    public static string NAME = "GetStarSweepWnd";
    GetStarSweepWndComponent getStarSweepWndComp;
    private List<int> mListNotification = new List<int>() { MessageID.ChouWnd_OpenStarHeroListRet };

    public GetStarSweepWnd()
        : base(NAME)
    { }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        getStarSweepWndComp = WndRootGameobject.GetComponent<GetStarSweepWndComponent>();

        if (getStarSweepWndComp != null)
        {
            WndRootGameobject.SetActive(false);

            // Both close buttons share one handler, bound on every open.
            UIEventListener.Get(getStarSweepWndComp.m_close).onClick = close;
            UIEventListener.Get(getStarSweepWndComp.m_close1).onClick = close;
            WndRootGameobject.SetActive(true);

            getStarSweepWndComp.ShowIconListGetStar();
        }
    }

    void close(GameObject obj)
    {
        // Unloading unused assets and forcing a full collection on close can stall a frame.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        Game.GetAudioManager().PlayUIAudio(700007);

        Game.GetUIManager().CloseWnd(NAME);
    }


    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        // Ignored until OnOpen has found the component.
        if (notification.ID == MessageID.ChouWnd_OpenStarHeroListRet && getStarSweepWndComp!=null)
        {
            WndRootGameobject.SetActive(true);

            getStarSweepWndComp.ShowIconListGetStar();
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
