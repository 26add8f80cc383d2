/*
 * Sends the office answers (info, open, position) and the bag's change to refreshes of the window's component, and acts only while the
 * root object exists. Opening looks up that component and activates it, which the handler relies
 * on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;


public class AppointWnd : BaseWnd
{
	public static string NAME =  "AppointWnd";
	public AppointWndComponent mAppointWndComponent;
	public static int curType = 1;
	public static bool isUpGrade = false;
	public static bool isActivate = false;
	public static bool isRefresh = false;


	private List<int> mListNotification = new List<int> { (int)NET_ID_DEFINE.ID.AckOfficeOpen, (int)NET_ID_DEFINE.ID.AckOfficialPosition, NotifyID.MAINPLCOLLECT_REFRESH, (int)NET_ID_DEFINE.ID.AckOfficeInfo };
	public override IList<int> ListNotificationInterests()
	{
			return mListNotification;
	}
	public override void HandleNotification (INotification notification)
	{
		base.HandleNotification (notification);
		if (WndRootGameobject != null) {
			if (notification.ID == (int)NET_ID_DEFINE.ID.AckOfficeOpen){
				isRefresh = false;
				mAppointWndComponent.RefreshMainPanel ();
				mAppointWndComponent.refreshDetailPanel ();
				// The promotion view refreshes once for each time the flag is set. Clearing the
				// flag here means a later 63748 notice skips that view until isUpGrade is set
				// again.
				if(isUpGrade){
					mAppointWndComponent.RefreshPrestigeUpGradePanel();
					isUpGrade = false;
				}
			}else if(notification.ID == (int)NET_ID_DEFINE.ID.AckOfficialPosition || notification.ID == (int)NET_ID_DEFINE.ID.AckOfficeInfo){
				mAppointWndComponent.RefreshMainPanel();
				mAppointWndComponent.refreshDetailPanel();
			}else if(notification.ID == NotifyID.MAINPLCOLLECT_REFRESH){
				mAppointWndComponent.RefreshVochers();
			}
		}
	}

	protected override void OnOpen (object transData)
	{
			base.OnOpen (transData);
		// Looked up on every open, replacing any component already assigned to the field.
		mAppointWndComponent = WndRootGameobject.GetComponent<AppointWndComponent> ();
		if (mAppointWndComponent != null) {
			mAppointWndComponent.gameObject.SetActive (true);   
		}
	}
	protected override void OnClose ()
	{
			base.OnClose ();
	}
	
}
