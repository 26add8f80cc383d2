/*
 * Window class that lets the city-battle screen react to notifications. HandleNotification
 * dispatches on the notification ID: it refreshes chat lists, rebuilds the battle scene, stops
 * repeating calls, or refreshes gold and self info. OnOpen fetches the scene component from the
 * window root. Most handlers skip work while that component is still null. The interest list
 * holds exactly the IDs HandleNotification handles.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class PlayerLegionCityBattleWnd : BaseWnd
{

	public bool mLogSign = false;

	/// <summary>
	/// 战斗界面面板根对象
	/// </summary>
	HRSceneLegionCityBattleWndComponent mMainSceneWndComp;

	private List<int> mListNotification = new List<int>()
	{
		EngineNotificationEnum.ET_Lobby_Facebook_Invite,
		EngineNotificationEnum.ET_Fill_SELFPK_CHAT,
		EngineNotificationEnum.ET_Fill_GENERAL_CHAT,
		EngineNotificationEnum.ET_Fill_RPG_CHAT,
		EngineNotificationEnum.ET_Fill_SYSTEM_CHAT,
		EngineNotificationEnum.ET_Push_NGAckRolesShowInfo,
		EngineNotificationEnum.ET_Push_TPVPYouPoxyUpdStatus,
		EngineNotificationEnum.ET_Push_TPVPYouPoxyUpd,
		EngineNotificationEnum.ET_Push_TPVPYouPoxyFunRetiremnet,
		EngineNotificationEnum.ET_Push_TPVPYouProxy_King_DEAD,
		EngineNotificationEnum.ET_Push_TPVPYouPoxyFunSkill,
		EngineNotificationEnum.ET_Push_TPVPYouPoxyFunMapData,
		EngineNotificationEnum.ET_Push_TPVPYouPoxyFunMyDpsPush,
		EngineNotificationEnum.ET_Push_UPD_RP_SELF,
		EngineNotificationEnum.ET_Push_NGAckTPVPYouProxyFunSelfPush,
	};

	public static string NAME = "PlayerLegionCityBattleWnd";


	/// <summary>
	/// Returns the field itself, so the framework sees the same list object.
	/// </summary>
	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}

	public override void HandleNotification(INotification notification)
	{
		// The base handler runs before the ID dispatch.
		base.HandleNotification(notification);
		if (notification.ID == EngineNotificationEnum.ET_Lobby_Facebook_Invite)
		{
		}
		else if (notification.ID == EngineNotificationEnum.ET_Fill_SELFPK_CHAT)//军团界面内, 刷聊天信息
		{
			///聊天全部清条
			if (mMainSceneWndComp != null)
			{
				// The self chat notification clears the ClearAllData10 list and then the shared
				// data.
				mMainSceneWndComp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData10();
				mMainSceneWndComp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData(false);
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Fill_GENERAL_CHAT)//军团界面内, 刷聊天信息
		{
			if (mMainSceneWndComp != null)
			{
				ChatProxy proxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
				// GunMain3 chooses between ClearAllData10 and ClearAllData11; ClearAllData runs in
				// both cases.
				if (proxy.GunMain3)
				{
					mMainSceneWndComp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData10();
				}
				else
				{
					mMainSceneWndComp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData11();
				}
				mMainSceneWndComp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData(false);
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Fill_RPG_CHAT)//军团界面内, 刷聊天信息
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.mUILegionWarCommonPart.ChatWndComponent.InitRPGData();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Fill_SYSTEM_CHAT)//军团界面内, 刷聊天信息
		{
			if (mMainSceneWndComp != null)
			{
				// System chat refreshes through ClearAllData1 with true.
				mMainSceneWndComp.mUILegionWarCommonPart.ChatWndComponent.ClearAllData1(true);
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_NGAckRolesShowInfo)
		{
			///更新查看人物信息界面
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.mUILegionWarCommonPart.ChatWndComponent.AckRolesShowInfo();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_TPVPYouPoxyUpdStatus)//战斗状态更新
		{
			if (mMainSceneWndComp != null)
			{
				// Status and health updates both rebuild the whole scene through
				// InitDataMainScene.
				mMainSceneWndComp.InitDataMainScene();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_TPVPYouPoxyUpd)//血量方案更新
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.InitDataMainScene();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_TPVPYouPoxyFunRetiremnet)//表态
		{
			if (mMainSceneWndComp != null)
			{
				// Retirement and general-death notifications both end in CloseInvoke.
				mMainSceneWndComp.CloseInvoke();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_TPVPYouProxy_King_DEAD)//将军阵亡
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.CloseInvoke();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_TPVPYouPoxyFunSkill)
		{
			if (mMainSceneWndComp != null)
			{
				// The skill notification leads to UserAlive.
				mMainSceneWndComp.UserAlive();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_TPVPYouPoxyFunMapData)
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.InitData1();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_TPVPYouPoxyFunMyDpsPush)
		{
			if (mMainSceneWndComp != null)
			{
				mMainSceneWndComp.mUILegionWarCommonPart.InitDataMainScene();
			}
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_UPD_RP_SELF)
		{
			// These last two branches call the component without a null check, so they need OnOpen
			// to have run first.
			mMainSceneWndComp.mUILegionWarCommonPart.RefreshGolds();
		}
		else if (notification.ID == EngineNotificationEnum.ET_Push_NGAckTPVPYouProxyFunSelfPush)
		{
			mMainSceneWndComp.mUILegionWarCommonPart.RefreshSelfInfo();
		}

	}

	protected override void OnOpen(object transData)
	{
		base.OnOpen(transData);
		// Looked up again on every open, so it follows the current window root.
		mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneLegionCityBattleWndComponent>();
	}

	protected override void OnClose()
	{
		base.OnClose();
	}

	private void AddEventListener()
	{
	}
}
