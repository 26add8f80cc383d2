/*
 * PVE world map window. On open it asks PVEProxy for the chapter list; the answer draws the map
 * (and, when PVEProxy carries the next chapter to show, opens it). OpenChapter opens a chapter's
 * newest open stage in PVESceneWnd; OpenMapByLevel shows the chapter points of one map; Refresh
 * changes the chosen difficulty.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.Protocol;

public class PVEUIWnd : BaseWnd
{
    public static string NAME = "PVEUIWnd";

    private PVEProxy proxy;
    private PVEUIWndComponent mPVEUIWndComp;
    private List<int> mListNotification = new List<int>()
    {
        EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST && mPVEUIWndComp != null)
        {
            mPVEUIWndComp.ShowWorldMap();
            NGTChapRecord chapRecord = notification.Body as NGTChapRecord;
            if (chapRecord != null)
            {
                OpenChapter((int)chapRecord.chapterID);
            }
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        mPVEUIWndComp = WndRootGameobject.GetComponent<PVEUIWndComponent>();
        if (proxy == null || mPVEUIWndComp == null)
        {
            return;
        }
        if (transData is int)
        {
            proxy.lastSelectLevel = (int)transData;
        }
        mPVEUIWndComp.Init(proxy);
        mPVEUIWndComp.ShowWorldMap();
        proxy.SendReqChapterList(false);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Opens the stage window on the last stage of the chapter that is not closed.
    /// </summary>
    public void OpenChapter(int chapterID)
    {
        if (proxy == null)
        {
            proxy = Facade.RetrieveProxy(PVEProxy.NAME) as PVEProxy;
        }
        if (proxy == null)
        {
            return;
        }
        List<PVEProxy.ChapterScene> scenes = proxy.GetScenesByChpaterID(chapterID);
        PVEProxy.ChapterScene show = null;
        for (int i = 0; i < scenes.Count; i++)
        {
            if (scenes[i].openSate != PVEProxy.ChapterScene.OpenSate.CLOSE)
            {
                show = scenes[i];
            }
        }
        if (show == null && scenes.Count > 0)
        {
            show = scenes[0];
        }
        if (show != null)
        {
            Game.GetUIManager().OpenWnd(PVESceneWnd.NAME, true, true, show, EUILayer.MaxLayer);
        }
    }

    public void OpenMapByLevel(int mapId)
    {
        if (mPVEUIWndComp != null)
        {
            mPVEUIWndComp.ShowPVEChapterPoints(mapId);
        }
    }

    /// <summary>
    /// Shows the map again at another difficulty.
    /// </summary>
    public void Refresh(int level)
    {
        if (proxy != null)
        {
            proxy.lastSelectLevel = level;
        }
        if (mPVEUIWndComp != null)
        {
            mPVEUIWndComp.ShowWorldMap();
        }
    }
}
