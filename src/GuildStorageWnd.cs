/*
 * Window that hosts the guild storage panel and routes storage notifications to it. OnOpen finds
 * GuildStorageWndComponent on the window root and wires both close buttons. Open-success and
 * allocation-success notifications reload the panel from leagueProxy.leagueStore, and the
 * member-list notification makes it build the member list. Closing also has GuildProxy send its
 * award request.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using UnityEngine;

public class GuildStorageWnd : BaseWnd
{
    public static string NAME = "GuildStorageWnd";

    PlayerBagProxy proxy;
    GuildStorageWndComponent mGuildStorageWnsComp = null;
    /// <summary>
    /// The three ids that HandleNotification branches on, returned by ListNotificationInterests.
    /// </summary>
    private List<int> mlistNotification = new List<int> { NotifyName.NotifyStorageOpenSucceed, NotifyName.NotifyStorageAllcationSuccceed, NotifyName.NotifyStorageMemberListSuccceed };

    protected override void OnOpen( object transData )
    {
        base.OnOpen( transData );

        if (WndRootGameobject != null)
        {
            this.mGuildStorageWnsComp = WndRootGameobject.GetComponent<GuildStorageWndComponent> ();
            // If the root lacks the component, the close buttons stay unwired and every
            // notification below is ignored.
            if (mGuildStorageWnsComp != null)
            {
                UIEventListener.Get(mGuildStorageWnsComp.m_close).onClick = onclose;
                UIEventListener.Get(mGuildStorageWnsComp.m_close1).onClick = onclose;
            }
        }
    }

    void onclose( GameObject obj )
    {
        Game.GetAudioManager().PlayUIAudio(700007);
        Game.GetUIManager().CloseWnd(NAME, false);
        var mGuildProxy = Facade.RetrieveProxy(GuildProxy.NAME) as GuildProxy;
        // This request is sent after the window has been closed.
        mGuildProxy.SendReqHasAward();
    }

    public override void HandleNotification( INotification notification )
    {
        base.HandleNotification (notification);
        LeagueFightProxy leagueProxy = Facade.RetrieveProxy( LeagueFightProxy.NAME ) as LeagueFightProxy;
        if (notification.ID == NotifyName.NotifyStorageOpenSucceed)
        {
            if (mGuildStorageWnsComp != null)
            {
                this.mGuildStorageWnsComp.InitData (leagueProxy.leagueStore);
            }
        }
        else if(notification.ID == NotifyName.NotifyStorageAllcationSuccceed)
        {
            // After an allocation, the whole store is reloaded in the same way as on open.
            if (mGuildStorageWnsComp != null)
            {
                this.mGuildStorageWnsComp.InitData (leagueProxy.leagueStore);
            }
        }
        else if(notification.ID == NotifyName.NotifyStorageMemberListSuccceed)
        {
            if (mGuildStorageWnsComp != null)
            {
                // The member list data itself is read from LeagueFightProxy by the component, not
                // passed here.
                this.mGuildStorageWnsComp.InitMemberList( );
            }
        }
    }
        
    public override IList<int> ListNotificationInterests()
    {
        return mlistNotification;
    }
}
