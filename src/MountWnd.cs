//******************************************************************************
//  UI 坐骑界面
//******************************************************************************
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;

public class MountWnd : BaseWnd 
{
	static public string  NAME = "MountWnd";

	public MountSceneWndComponent mMountWndComp = null;

	// 通知处理
	List<int>		mListNotification = new List<int>()
	{
		(int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_GET, (int)SanGuo.Common.EMessengerType.ON_MOUNT_UPGRADE, (int)SanGuo.Common.EMessengerType.ON_MOUNT_EQUIP_UPGRADE,
		(int)SanGuo.Common.EMessengerType.ON_MOUNT_CHANGESKIN_LVUP, (int)SanGuo.Common.EMessengerType.ON_MOUNT_CHANGESKIN_UPGRADE, (int)SanGuo.Common.EMessengerType.ON_PLAYERBAG_ITEM_CHANGE,
		(int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_SHOW, (int)SanGuo.Common.EMessengerType.ON_MOUNT_STALL, (int)SanGuo.Common.EMessengerType.ON_MOUNT_BINDPOINT
	};
	public override System.Collections.Generic.IList<int> ListNotificationInterests ()
	{
		return mListNotification;
	}
	
	/// <summary>
	/// Each mount message reloads MountProxy's mountBaseInfo and hands it to the matching refresh
	/// on MountSceneWndComponent, then activates the root. The checks are separate ifs. Nothing is
	/// refreshed while the root or the component is missing.
	/// </summary>
	public override void HandleNotification (INotification notification)
	{
		base.HandleNotification (notification);
		// ON_MOUNT_SWITCH_GET reloads all the mount data, using the same call as OnOpen.
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_GET)
		{
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			if (WndRootGameobject != null)
			{
				if (mMountWndComp != null)
				{
					mMountWndComp.SetMountData(proxy.mountBaseInfo);
				}
				WndRootGameobject.SetActive (true);
			}
		}
		
		// 坐骑升级喂养丹
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_MOUNT_UPGRADE)
		{
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			if (WndRootGameobject != null)
			{
				WndRootGameobject.SetActive(true);
				if (mMountWndComp != null)
				{
					// A true body means the level rose. MountUpgradeWnd then opens on the top
					// layer with the mount's tid, which its OnOpen parses back into an int. The
					// feed display is refreshed in both cases.
					if (Convert.ToBoolean(notification.Body))
					{
						// 坐骑等级提升
						Game.GetUIManager().OpenWnd(MountUpgradeWnd.Name,true,false,proxy.mountBaseInfo.tid,EUILayer.MaxLayer);
						mMountWndComp.RefreshMountFeed(proxy.mountBaseInfo);
					}
					else
					{
						mMountWndComp.RefreshMountFeed(proxy.mountBaseInfo);
					}
				}
			}
		}
		
		// 坐骑幻化石升级
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_MOUNT_EQUIP_UPGRADE)
		{
			// Stone upgrades and skin level-ups both refresh the equip view. A skin advance uses
			// RefreshMountEquipUpgrade instead.
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			if (WndRootGameobject != null)
			{
				WndRootGameobject.SetActive(true);
				if (mMountWndComp != null)
				{
					mMountWndComp.RefreshMountEquip(proxy.mountBaseInfo);
				}
			}
		}
		
		// 坐骑幻化升级
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_MOUNT_CHANGESKIN_LVUP)
		{
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			if (WndRootGameobject != null)
			{
				WndRootGameobject.SetActive(true);
				if (mMountWndComp != null)
				{
					mMountWndComp.RefreshMountEquip(proxy.mountBaseInfo);
				}
			}
		}
		
		// 坐骑幻化升级进阶
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_MOUNT_CHANGESKIN_UPGRADE)
		{
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			if (WndRootGameobject != null)
			{
				WndRootGameobject.SetActive(true);
				if (mMountWndComp != null)
				{
					mMountWndComp.RefreshMountEquipUpgrade(proxy.mountBaseInfo);
				}
			}
		}
		
		// 幻化物品升星
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_PLAYERBAG_ITEM_CHANGE)
		{
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			PlayerBagProxy.PackItemChange name = new PlayerBagProxy.PackItemChange();
			// The body must be a PackItemChange, or the cast throws. A null body is skipped.
			name = (PlayerBagProxy.PackItemChange)notification.Body;
			if (name != null) {
				for (int i = 0; i < name.changeList.Count; i++) {
					// Item ids missing from the item table are skipped. The first changed item of
					// type 6 refreshes the inlay view once and ends the handling.
					if (DBStore.instance.getItem ((int)name.changeList [i]) != null
						&& DBStore.instance.getItem ((int)name.changeList [i]).ItemType == 6 ) 
					{
						if (WndRootGameobject != null)
						{
							WndRootGameobject.SetActive(true);
							if (mMountWndComp != null)
							{
								mMountWndComp.RefreshMountEquipInlay(proxy.mountBaseInfo);
							}
						}
						return;
					}
				}
			}
		}
		
		// Switching the shown skin calls ChangeSkin without reloading the proxy data.
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_MOUNT_SWITCH_SHOW)
		{
			if (WndRootGameobject != null)
			{
				WndRootGameobject.SetActive(true);
				if (mMountWndComp != null)
				{
					mMountWndComp.ChangeSkin();
				}
			}
		}
		// ON_MOUNT_STALL and ON_MOUNT_BINDPOINT both redraw the whole mount through RefreshMount.
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_MOUNT_STALL)
		{
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			if (WndRootGameobject != null)
			{
				if (mMountWndComp != null)
				{
					mMountWndComp.RefreshMount(proxy.mountBaseInfo);
				}
				WndRootGameobject.SetActive (true);
			}
		}
		
		
		if(notification.ID == (int)SanGuo.Common.EMessengerType.ON_MOUNT_BINDPOINT)
		{
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			if (WndRootGameobject != null)
			{
				if (mMountWndComp != null)
				{
					mMountWndComp.RefreshMount(proxy.mountBaseInfo);
				}
				WndRootGameobject.SetActive (true);
			}
		}
	}

	protected override void OnOpen (object transData)
	{
		base.OnOpen (transData);
		// 获得组件属性
		mMountWndComp = WndRootGameobject.GetComponent<MountSceneWndComponent> ();
		MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
		// Data is set only once mountBaseInfo.hasInit is true. Before that, the view stays
		// unfilled until a later message fills it.
		if (mMountWndComp != null && proxy.mountBaseInfo.hasInit)
		{
			mMountWndComp.SetMountData(proxy.mountBaseInfo);
		}
	}

	protected override void OnClose ()
	{
		base.OnClose ();
	}
	
	
	public override void OnRefresh ()
	{
		base.OnRefresh ();
		// Runs only in the main scene. feedBl is cleared before the mount view is redrawn.
		if (WndRootGameobject != null &&
			mMountWndComp != null &&
			Game.GetScenesManager ().CurrentScene.SceneName == MainScene.NAME) 
		{
			MountProxy proxy = Facade.RetrieveProxy(MountProxy.NAME) as MountProxy;
			proxy.mountBaseInfo.feedBl = false;
			mMountWndComp.RefreshMount(proxy.mountBaseInfo);
		}
	}
}
