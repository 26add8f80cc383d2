/*
 * Wraps the guild war ranking window. OnOpen stores the requested ranking kind from the open data
 * in the static type and wires both close buttons. HandleNotification then picks the component
 * initializer when a data notification arrives. When type is not -1, only the general rank
 * notification refreshes the list, through Init(type); when it is -1, only the star, snow and
 * damage notifications do.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using SanGuo.DB;
using UnityEngine;
using SanGuo.Protocol;


public class GuildWarRankWnd : BaseWnd
{
    public static string NAME = "GuildWarRankWnd";

    private GuildWarRankWndComponent guildWarRankWndComp;

    /// <summary>
    /// Returned as this window's notification interests.
    /// </summary>
    private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.LFAckLeagueFightRank, (int)NET_ID_DEFINE.ID.AckGetStarRank, (int)NET_ID_DEFINE.ID.AckSnowRank, (int)NET_ID_DEFINE.ID.AckDamangeRank };   //this wnd care about which notifications

    /// <summary>
    /// Static, so it is shared by every instance; -1 means no ranking kind was passed in.
    /// </summary>
    public static int type = -1;
    //wnd re-open trigger this, mainly use for update data display
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Reset on every open, so a kind from an earlier open does not carry over when no open
        // data is given.
        type = -1;
        guildWarRankWndComp = WndRootGameobject.GetComponent<GuildWarRankWndComponent>();

        if (guildWarRankWndComp != null)
        {
            WndRootGameobject.SetActive(true);

            UIEventListener.Get(guildWarRankWndComp.m_close).onClick = close;
            UIEventListener.Get(guildWarRankWndComp.m_close1).onClick = close;
            if (transData != null)
            {
                // Open data is unboxed as an int.
                type = (int)transData;
            }
        }
    }

    /// <summary>
    /// Unloads unused assets and forces a garbage collection before the window closes.
    /// </summary>
    void close(GameObject obj)
    {
        Resources.UnloadUnusedAssets();

        System.GC.Collect();
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME);
    }    

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        if (notification.ID == (int)NET_ID_DEFINE.ID.LFAckLeagueFightRank && type != -1 && guildWarRankWndComp != null)
        {
            WndRootGameobject.SetActive(true);
            guildWarRankWndComp.Init(type);
        }

        //获得星星排行
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckGetStarRank && type == -1 && guildWarRankWndComp != null)
        {
            WndRootGameobject.SetActive(true);
            guildWarRankWndComp.InitGetStar();
        }

        //获得雪榜排行
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckSnowRank && type == -1 && guildWarRankWndComp != null)
        {
            WndRootGameobject.SetActive(true);
            guildWarRankWndComp.InitGetSnow();

        }

        //获得元气排行
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckDamangeRank && type == -1 && guildWarRankWndComp != null)
        {
            WndRootGameobject.SetActive(true);
            guildWarRankWndComp.InitGuildDamage();
        }

    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
}
