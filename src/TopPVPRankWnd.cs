/*
 * Shows the arena ranking panel for one zone: OnOpen keeps the root hidden and stores the zone id,
 * and the panel appears and initialises only when NTF_TOP_ARENA_RANK_WND_SHOW arrives.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;

public class TopPVPRankWnd : BaseWnd
{
    private TopPVPRankWndComponent topPVPRankWndWndComp;
    public static string NAME = "TopPVPRankWnd";
    /// <summary>
    /// Static, so the last opened zone stays set between openings; it is -1 until the first open.
    /// </summary>
    public static int zoneID = -1;
    private List<int> mListNotification = new List<int>()
    {
        GameNotify.NTF_TOP_ARENA_RANK_WND_SHOW, GameNotify.NTF_TOP_ARENA_DETAIL, GameNotify.NTF_TOP_ARENA_WEEK_RANK
    };
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        topPVPRankWndWndComp = WndRootGameobject.GetComponent<TopPVPRankWndComponent>();
        if (topPVPRankWndWndComp != null)
        {
            WndRootGameobject.SetActive(false);
            // transData must be a boxed int; null or any other type throws on the unboxing cast.
            zoneID = (int)transData;
            UIEventListener.Get(topPVPRankWndWndComp.m_closeBtn).onClick = close;
        }
    }

    private void close(UnityEngine.GameObject obj)
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(TopPVPRankWnd.NAME,false);
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == GameNotify.NTF_TOP_ARENA_RANK_WND_SHOW)
        {
            WndRootGameobject.SetActive(true);
            // Init uses the zone id stored by the latest OnOpen.
            topPVPRankWndWndComp.Init(zoneID);
        }
        //进入巅峰竞技场的请求收到后 张开详情面板
        if (notification.ID == GameNotify.NTF_TOP_ARENA_DETAIL)
        {
            topPVPRankWndWndComp.ShowDetails();
        }
        if (notification.ID == GameNotify.NTF_TOP_ARENA_WEEK_RANK)
        {

        }

    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
