/*
 * Wraps the guild war main window. On open it takes the component from the window root and
 * initialises it. HandleNotification sends the chat-related notification ids to the shared chat
 * component, and 56066 initialises the whole component again. Each branch first checks that the
 * component was found, so a notification that arrives before OnOpen does nothing.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildWarMainWnd : BaseWnd
{
	public static string NAME = "GuildWarMainWnd";

	public GuildWarMainWndComponent mGuildWarMainWndCmp;

	private List<int> mNotifacation = new List<int> { (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat, (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem, (int)NET_ID_DEFINE.ID.AckChatInfo, (int)NET_ID_DEFINE.ID.AckChat, (int)NET_ID_DEFINE.ID.AckRolesShowInfo, (int)NET_ID_DEFINE.ID.LFAckSelfInfo };

	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		mGuildWarMainWndCmp = WndRootGameobject.GetComponent<GuildWarMainWndComponent>();
		if (mGuildWarMainWndCmp != null)
		{
			mGuildWarMainWndCmp.Init();
		}
	}

	/// <summary>
	/// Closes this window, changes to the main scene and opens the main scene window on the top
	/// layer, in that order.
	/// </summary>
	private void FadeInSceneLoadingEnd()
	{
		Game.GetUIManager().CloseWnd(NAME, false);
		Game.GetScenesManager().ChangeScene(MainScene.NAME, null);
		Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);
	}

	public override void HandleNotification(INotification notification)
	{
		base.HandleNotification(notification);
		// 53514 calls ClearAllData10 and then ClearAllData(false).
		if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat)
		{
			if (mGuildWarMainWndCmp != null)
			{
				mGuildWarMainWndCmp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData10();
				mGuildWarMainWndCmp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData(false);
			}
		}
		else if (notification.ID == (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem)
		{
			if (mGuildWarMainWndCmp != null)
			{
				ChatProxy chatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
				// 53518 picks ClearAllData10 or ClearAllData11 from the chat proxy's GunMain3
				// flag, and then always calls ClearAllData(false).
				if (chatProxy.GunMain3)
				{
					mGuildWarMainWndCmp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData10();
				}
				else
				{
					mGuildWarMainWndCmp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData11();
				}
				mGuildWarMainWndCmp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData(false);
			}
		}
		else if (notification.ID == (int)NET_ID_DEFINE.ID.AckChatInfo)
		{
			if (mGuildWarMainWndCmp != null)
			{
				mGuildWarMainWndCmp.mUILegionWarCommonPart.ChatWndComponent.InitRPGData();
			}
		}
		else if (notification.ID == (int)NET_ID_DEFINE.ID.AckChat)
		{
			if (mGuildWarMainWndCmp != null)
			{
				mGuildWarMainWndCmp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData1(true);
			}
		}
		else if (notification.ID == (int)NET_ID_DEFINE.ID.AckRolesShowInfo)
		{
			if (mGuildWarMainWndCmp != null)
			{
				mGuildWarMainWndCmp.mUILegionWarCommonPart.ChatWndComponent.AckRolesShowInfo();
			}
		}
		else if (notification.ID == (int)NET_ID_DEFINE.ID.LFAckSelfInfo && mGuildWarMainWndCmp != null)
		{
			mGuildWarMainWndCmp.Init();
		}
	}

	/// <summary>
	/// Updates the reminder markers: skill only while the skill tree is open, then hero, equipment
	/// and formation, and for tasks the sum of the task and daily task checks. The component is
	/// used without a null check, so this must run only after OnOpen has found it.
	/// </summary>
	private void GetSystemUpdate()
	{
		SkillTreeProxy skillTreeProxy = Facade.RetrieveProxy(SkillTreeProxy.NAME) as SkillTreeProxy;
		if (skillTreeProxy.IsOpen())
		{
			mGuildWarMainWndCmp.NoticeSpriteUpdate(UpdateSytemType.UP_SKILL, skillTreeProxy.CheckSkillUpdate());
		}
		HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		mGuildWarMainWndCmp.NoticeSpriteUpdate(UpdateSytemType.UP_HERO, heroProxy.HeroOperation());
		mGuildWarMainWndCmp.NoticeSpriteUpdate(UpdateSytemType.UP_EQUIP, heroProxy.EquipOperation);
		mGuildWarMainWndCmp.NoticeSpriteUpdate(UpdateSytemType.UP_EMBATTLE, heroProxy.EmbattleBl());
		TaskProxy taskProxy = Facade.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
		mGuildWarMainWndCmp.NoticeSpriteUpdate(UpdateSytemType.UP_TASK, taskProxy.CheckTaskUpdata() + taskProxy.CheckDailyTaskUpdata());
	}

	public override IList<int> ListNotificationInterests()
	{
		return mNotifacation;
	}
}
