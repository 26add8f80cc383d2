/*
 * Friend window that stays hidden until FriendProxy has both friend and employ data, then redraws
 * its FriendWndComponent as the proxy passes on server acks and notices. On open it shows and sets
 * up the component at once if the data is already there; otherwise it hides the root and waits for
 * the friend data notification. Each later notification calls a single component refresh, and some
 * refresh only when the last clicked tab matches.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;

public class FriendWnd : BaseWnd
{
	public static string NAME = "FriendWnd";

    private FriendProxy proxy;
    
    public FriendWndComponent friendWndComp;

	/// <summary>
	/// FriendProxy sends these IDs after updating its state, so a handler here always reads data
	/// that is already current.
	/// </summary>
	private List<int> mListNotification = new List<int>()
	{
		(int)CommandID.CMD_MSG_FRIEND_ACK_DATA,
		(int)CommandID.CMD_MSG_FRIEND_ACK_GETREFS,
		(int)CommandID.CMD_MSG_FRIEND_ACK_PAYREFS,
		(int)CommandID.CMD_MSG_FRIEND_ACK_INVITE,
		(int)CommandID.CMD_MSG_FRIEND_ACK_REPLY,
		(int)CommandID.CMD_MSG_FRIEND_ACK_DELETE,
		(int)CommandID.CMD_MSG_FRIEND_ACK_RECVS,
		(int)CommandID.CMD_MSG_FRIEND_ACK_SEARCH,
		(int)CommandID.CMD_MSG_EMPLOY_ACK_OBSERVE,
		(int)CommandID.CMD_MSG_EMPLOY_ACK_CHANGE,
		(int)CommandID.CMD_MSG_FRIEND_NTY_INVITE,
		(int)CommandID.CMD_MSG_FRIEND_NTY_REFUSE,
		(int)CommandID.CMD_MSG_FRIEND_NTY_INVITE,
		(int)CommandID.CMD_MSG_FRIEND_NTY_NEW,
		(int)CommandID.CMD_MSG_FRIEND_NTY_DELETE,
		(int)CommandID.CMD_MSG_FRIEND_NTY_DATA,
		(int)CommandID.CMD_MSG_FRIEND_NTY_REFS,
		
		NotifyID.HeroLibraryFriendData,
		
		(int)PlayerAssetEnum.PlayerVipEnum,
	};
	
	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}
	
	public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
	{
		// Ignored while there is no root object; the proxy is fetched again on every call.
		if (WndRootGameobject != null)
		{
            proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
			
			// The friend data notification comes only after the employ data ack, and it runs the
			// full Init. This is also what shows a window that was opened before the data arrived.
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_ACK_DATA)
			{	
				WndRootGameobject.SetActive(true);
	
				friendWndComp.Init(proxy);	
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_ACK_GETREFS)
			{
				friendWndComp.ChangeData();
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_ACK_PAYREFS)
			{
				friendWndComp.ChangeData();
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_ACK_INVITE)
			{
				friendWndComp.ChangeData();
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_ACK_REPLY)
			{
				friendWndComp.ChangeData();
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_ACK_DELETE)
			{
				friendWndComp.ChangeData();
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_ACK_RECVS)
			{
				friendWndComp.ChangeData();
			}

			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_ACK_SEARCH)
			{
				friendWndComp.ShowSearch();
			}

			if (notification.ID == (int)CommandID.CMD_MSG_EMPLOY_ACK_OBSERVE)
			{
				// The detail view opens only if the user asked for it. The flag is cleared so
				// later observe acks, such as the ones sent for new friends, don't open it again.
				if (friendWndComp.m_friendComp.haveClickDetail)
				{
					friendWndComp.m_friendComp.ShowDetail();
					friendWndComp.m_friendComp.haveClickDetail = false;
				}
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_EMPLOY_ACK_CHANGE)
			{
				friendWndComp.ShowIcon();
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_NTY_INVITE)
			{
				// Shows the request marker unless the request tab is the one last clicked.
				if (friendWndComp.m_lastClickName != "applyBtn")
				{
					friendWndComp.RefreshSpot(true);
				}
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_NTY_REFUSE)
			{
                // Suggestion changes redraw only while the suggestion tab is the last clicked one;
                // friend data notices, below, redraw only on the friend tab.
                if (friendWndComp.m_lastClickName == "refsBtn")
                {
				    friendWndComp.ChangeData();
                }
			}
			
			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_NTY_NEW)
			{
				friendWndComp.ChangeData();
				
				if (friendWndComp.m_lastClickName != "applyBtn")
				{
					friendWndComp.RefreshSpot(true);
				}
			}

			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_NTY_DELETE)
			{
				friendWndComp.ChangeData();
			}

			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_NTY_DATA)
			{
                if (friendWndComp.m_lastClickName == "friendBtn")
                {
				    friendWndComp.ChangeData();
                }
			}

			if (notification.ID == (int)CommandID.CMD_MSG_FRIEND_NTY_REFS)
			{
                if (friendWndComp.m_lastClickName == "refsBtn")
                {
				    friendWndComp.ChangeData();
                }
			}
			
			if (notification.ID == NotifyID.HeroLibraryFriendData)
			{
				friendWndComp.ShowHeroChoice();
			}
		}
	}

	/// <summary>
	/// Shows the content right away only when IsRecvFriendData is true; otherwise the root stays
	/// hidden until the friend data notification calls Init.
	/// </summary>
	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);

		friendWndComp = WndRootGameobject.GetComponent<FriendWndComponent>();
		
        proxy = Facade.RetrieveProxy(FriendProxy.NAME) as FriendProxy;
        if (proxy != null)
        {
            if (proxy.IsRecvFriendData)
            {
                WndRootGameobject.SetActive(true);
                friendWndComp.Init(proxy);
            }
            else
            {
                WndRootGameobject.SetActive(false);
            }
        }
	}


	protected override void OnClose()
	{
		base.OnClose();
	}

}
