/*
 * Window wrapper for the barracks panel. OnOpen finds HomebarracksWndcomComponent on the root
 * object and activates it. While the window is open, each AckFamilyArm notification asks that
 * component to reFresh. The component reference captured in OnOpen is the only state it keeps.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 兵营消息框
/// </summary>
public class HomebarracksWnd : BaseWnd
{
	public static string NAME = "HomebarracksWnd";

	public HomebarracksWndcomComponent mHomebarracksWndcomComponent;

	//监听notification
	private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckFamilyArm };
	public override IList<int> ListNotificationInterests() {
		return mListNotification;
	}
	public override void HandleNotification(CALNEREN.Interfaces.INotification notification) {
		base.HandleNotification(notification);
		// Skips the refresh when the window has no root object; the component reference is only
		// assigned in OnOpen.
		if (WndRootGameobject != null)
			if(notification.ID == (int)NET_ID_DEFINE.ID.AckFamilyArm)
			{
				mHomebarracksWndcomComponent.reFresh();
			}
	}
	protected override void OnOpen(object transData) {
		base.OnOpen(transData);
		mHomebarracksWndcomComponent = WndRootGameobject.GetComponent<HomebarracksWndcomComponent>(); 
		if (null != mHomebarracksWndcomComponent) {
			mHomebarracksWndcomComponent.gameObject.SetActive(true);
		}
	}
	
	protected override void OnClose() {
		base.OnClose();
	}
}
