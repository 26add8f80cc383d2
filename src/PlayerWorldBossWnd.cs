/*
 * A world-boss window that, when opened, takes the HRSceneWorldBossWndComponent on its root object
 * and passes server notifications on to it. Each notification ID handled below calls exactly one
 * matching component method, and any other ID only reaches the base handler. Which IDs arrive at
 * all depends on the list returned from ListNotificationInterests.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

/// <summary>
/// 
/// 世界Boss
/// 
/// </summary>
public class PlayerWorldBossWnd : BaseWnd
{
	public bool mLogSign=false;

	public static string NAME = "PlayerWorldBossWnd";

	public static bool isOpenChat;
	
	/// <summary>
	/// Assigned in OnOpen, so notifications are forwarded only after the window has opened.
	/// </summary>
	private HRSceneWorldBossWndComponent mMainSceneWndComp;

	private List<int> mListNotification = new List<int>()
	{
		(int)NET_ID_DEFINE.ID.AckWBossBaseInfo, (int)NET_ID_DEFINE.ID.NtyBossBorn, (int)NET_ID_DEFINE.ID.AckFightwbossBattleGround, (int)NET_ID_DEFINE.ID.AckFightwbossBattleCommit, (int)NET_ID_DEFINE.ID.AckWBSSDamangeRank, (int)NET_ID_DEFINE.ID.AckWBSSReward, (int)NET_ID_DEFINE.ID.AckWBSSBuyFightTimes
	};
	
	/// <summary>
	/// 通知拦截器
	/// </summary>
	/// <returns></returns>
	public override IList<int> ListNotificationInterests()
	{	
		// Returns the field as stored; the IDs delivered to HandleNotification come only from this
		// list.
		return mListNotification;
	}
	
	/// <summary>
	/// 通知处理
	/// </summary>
	/// <param name="notification"></param>
	public override void HandleNotification(INotification notification)
	{
		// The base handler runs first for every notification, before any forwarding.
		base.HandleNotification (notification);
		
		//异步响应查询世界boss基本数据
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckWBossBaseInfo)
		{
			mMainSceneWndComp.AckWBossBaseInfo();				
		}				
		
		//异步响应boss出生
		else if(notification.ID == (int)NET_ID_DEFINE.ID.NtyBossBorn)
		{
			mMainSceneWndComp.NtyBossBorn();			
		}
		
		//异步响应开始世界boss战役
		else if (notification.ID == (int)NET_ID_DEFINE.ID.AckFightwbossBattleGround)
		{
			mMainSceneWndComp.AckFightwbossBattleGround();
		}
		
		//异步响应世界boss战役结算
		else if (notification.ID == (int)NET_ID_DEFINE.ID.AckFightwbossBattleCommit)
		{
			mMainSceneWndComp.AckFightwbossBattleCommit();
		}
				
		//异步响应世界boss总伤害排行榜
		else if (notification.ID == (int)NET_ID_DEFINE.ID.AckWBSSDamangeRank)
		{
			mMainSceneWndComp.AckWBSSDamangeRank();			
		}
		
		//异步响应世界boss战奖励
		else if (notification.ID == (int)NET_ID_DEFINE.ID.AckWBSSReward)
		{
			mMainSceneWndComp.AckWBSSReward();						
		}
		else if (notification.ID == (int)NET_ID_DEFINE.ID.AckWBSSBuyFightTimes)
		{
			mMainSceneWndComp.AckWBSSBuyFightTimes();		
		}
	}
	
	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);		
		// Looked up again on every open, so a rebuilt root object is picked up.
		mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneWorldBossWndComponent>();
	}
	
	protected override void OnClose()
	{
		base.OnClose();
	}
	
	private void AddEventListener()
	{
		
	}
}
