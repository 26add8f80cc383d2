/*
 * Window wrapper for the share reward screen. It listens for the share reward and share report
 * acks and, like OnOpen, draws the reward held in FBShareProxy.ackShareInfo on its
 * FBShareWndComponent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;

public class FBShareWnd : BaseWnd
{
	public static string NAME = "FBShareWnd";
	private FBShareWndComponent wndComponent = null;

	/// <summary>
	/// Only these two acks reach HandleNotification.
	/// </summary>
	private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckShareReward, (int)NET_ID_DEFINE.ID.AckShareReport };
	
	public override IList<int> ListNotificationInterests()
	{
	
		return mListNotification;
	}
	
	public override void HandleNotification(INotification notification)
	{
		base.HandleNotification (notification);
	
		
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckShareReward)
		{
			FBShareProxy fb = base.Facade.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
			
			// A reward ack with info shows the reward and plays the get animation; without info
			// the window closes.
			if (fb.ackShareInfo != null)
			{
				wndComponent.ShowReward(fb.ackShareInfo);
				wndComponent.ShowGetRewardAnim();
			}
			else
			{
				Game.GetUIManager().CloseWnd(NAME, false);
			}
		}
		if(notification.ID == (int)NET_ID_DEFINE.ID.AckShareReport)
		{
			FBShareProxy fb = base.Facade.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
			// A report ack only redraws the reward; missing info leaves the window as it is.
			if(fb.ackShareInfo != null)
				wndComponent.ShowReward(fb.ackShareInfo);
		}
	}

	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);

		wndComponent = WndRootGameobject.GetComponent<FBShareWndComponent>();
		// Nothing happens if the root lacks FBShareWndComponent; otherwise the window closes when
		// there is no share info yet.
		if (wndComponent != null)
		{
			FBShareProxy fb = base.Facade.RetrieveProxy(FBShareProxy.NAME) as FBShareProxy;
			
			if (fb.ackShareInfo != null)
			{
				WndRootGameobject.SetActive(true);
				wndComponent.ShowReward(fb.ackShareInfo);
			}
			else
			{
				Game.GetUIManager().CloseWnd(NAME, false);
			}
		}	
	}
}
