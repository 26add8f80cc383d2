/*
 * Window shell for viewing an arena rival. When OnOpen gets a TopArenaDetail, the component shows
 * that detail straight away. With no data, the root stays hidden and the close handlers are wired.
 * Notification 56328 later shows the root and calls Init, and 56323 calls ShowDetail.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using System.Collections.Generic;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;

public class TopPVPRivalWnd :BaseWnd 
{
	public static string NAME = "TopPVPRivalWnd";
 	/// <summary>
 	/// This is the payload OnOpen expects as transData; any other non-null type fails the cast.
 	/// </summary>
 	public class TopArenaDetail
	{
		public TopArenaProxy.TopArenaTargetData data = new TopArenaProxy.TopArenaTargetData();
		public int fighttype;
		public int zoneID;
	}
	
	public TopPVPRivalWndComponent topPVPRivalWndWndComp;
	private List<int> mListNotification = new List<int>()
	{
		56328, 56323
	};
	
	protected override void OnOpen(object transData)
	{
		base.OnOpen (transData);
		topPVPRivalWndWndComp = WndRootGameobject.GetComponent<TopPVPRivalWndComponent>();
		if(topPVPRivalWndWndComp!=null)
		{
			if(transData!=null)
			{
				TopArenaDetail topArenaDetail = (TopArenaDetail)transData;
				topPVPRivalWndWndComp.ShowDetail(topArenaDetail.data,topArenaDetail.fighttype,topArenaDetail.zoneID);
			}
			else
			{
				// The window stays hidden until notification 56328 arrives and re-activates it.
				WndRootGameobject.SetActive(false);
				UIEventListener.Get(topPVPRivalWndWndComp.m_closeBtn).onClick = close;
				UIEventListener.Get(topPVPRivalWndWndComp.bg.gameObject).onClick = close;
			}
		}
	}
	
	private void close(GameObject obj)
	{
		// Plays the click sound, then closes the window registered under NAME.
		Game.GetAudioManager().PlayUIAudio(700039,0.0f);
		Game.GetUIManager().CloseWnd(NAME);
	}
	
	public override void HandleNotification(INotification notification)
	{
		base.HandleNotification (notification);
		if(notification.ID == 56328)//返回查看对手的需要信息
		{
			WndRootGameobject.SetActive(true);
			topPVPRivalWndWndComp.Init();
		}
		if(notification.ID == 56323)//返回查看对手的npc信息
		{
			topPVPRivalWndWndComp.ShowDetail();
		}
	}
	
	public override IList<int> ListNotificationInterests()
	{		
		return mListNotification;
	}
}
