/*
 * The view of PVEUIWnd: the world map (StateWndComponentEx) and the chapter points of the map the
 * player picked, one per difficulty the map offers, each opening its chapter.
 */
using System.Collections.Generic;
using CALNEREN.Patterns;
using UnityEngine;

public class PVEUIWndComponent : MonoBehaviour
{
    /// <summary>
    /// Draws the world map; ShowWorldMap needs it set and does nothing without it.
    /// </summary>
    public StateWndComponentEx stateWndComp;
    /// <summary>
    /// Chapter point buttons, one per difficulty (index 0 is difficulty 1).
    /// </summary>
    public GameObject[] chapterPoints;

    /// <summary>
    /// Set by Init; ShowWorldMap and ShowPVEChapterPoints do nothing while it is null.
    /// </summary>
    private PVEProxy mProxy;
    /// <summary>
    /// The map whose chapter points were last shown; 0 means no map has been picked yet.
    /// </summary>
    private int mCurMapId;
    /// <summary>
    /// Maps each active chapter point button to the chapter it opens; rebuilt on each
    /// ShowPVEChapterPoints.
    /// </summary>
    private Dictionary<GameObject, int> mPointChapters = new Dictionary<GameObject, int>();

    public void Init(PVEProxy proxy)
    {
        mProxy = proxy;
    }

    public void ShowWorldMap()
    {
        if (mProxy == null || stateWndComp == null)
        {
            return;
        }
        stateWndComp.ShowPVEWorldMap(this, mProxy, mProxy.GetMapInfo());
        // Redrawing the world map also redraws the picked map's points, so a difficulty change or
        // new chapter list keeps them current.
        if (mCurMapId != 0)
        {
            ShowPVEChapterPoints(mCurMapId);
        }
    }

    public void ShowPVEChapterPoints(int mapId)
    {
        // The map id is kept before the null checks, so a later ShowWorldMap still shows this map
        // once the proxy is set.
        mCurMapId = mapId;
        mPointChapters.Clear();
        if (mProxy == null || chapterPoints == null)
        {
            return;
        }
        Dictionary<int, PVEProxy.PVEMapInfo> mapInfo = mProxy.GetMapInfo();
        PVEProxy.PVEMapInfo map;
        // An unknown map id leaves map null, which hides every point below.
        mapInfo.TryGetValue(mapId, out map);
        for (int i = 0; i < chapterPoints.Length; i++)
        {
            GameObject point = chapterPoints[i];
            if (point == null)
            {
                continue;
            }
            int chapterId;
            // Point i stands for difficulty i + 1. For example, chapterPoints[2] is shown only if
            // the map lists a chapter under difficulty 3, and it then opens that chapter.
            bool open = map != null && map.levelChpaterDic.TryGetValue(i + 1, out chapterId);
            point.SetActive(open);
            if (open)
            {
                mPointChapters[point] = map.levelChpaterDic[i + 1];
                UIEventListener.Get(point).onClick = OnClickChapterPoint;
            }
        }
    }

    private void OnClickChapterPoint(GameObject go)
    {
        int chapterId;
        // Ignores clicks on a point not bound in the last ShowPVEChapterPoints.
        if (!mPointChapters.TryGetValue(go, out chapterId))
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        PVEUIWnd wnd = Facade.Instance.RetrieveMediator(PVEUIWnd.NAME) as PVEUIWnd;
        if (wnd != null)
        {
            wnd.OpenChapter(chapterId);
        }
    }
}
