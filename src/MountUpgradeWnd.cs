//******************************************************************************
//  UI 坐骑升级界面
//******************************************************************************
using UnityEngine;
using System;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
public class MountUpgradeWnd : BaseWnd {
	static public string Name = "MountUpgradeWnd";

	UI_MountUpgradeWnd mMountUpgradeComp;

	public MountUpgradeWnd():base(Name)
	{

	}


	/// <summary>
	/// transData is read through ToString as an int. If parsing fails, upTid stays 0 and is still
	/// passed on. A null transData or a missing UI_MountUpgradeWnd leaves the root as the base open
	/// left it.
	/// </summary>
	protected override void OnOpen (object transData)
	{
		base.OnOpen (transData);
		// 获得组件属性
		mMountUpgradeComp = WndRootGameobject.GetComponent<UI_MountUpgradeWnd> ();

		if (transData != null)
		{
			int upTid = 0;
			Int32.TryParse (transData.ToString(),out upTid);
			if (mMountUpgradeComp != null)
			{
				mMountUpgradeComp.SetMountData(upTid);
				WndRootGameobject.SetActive (true);
			}
		}
	}

	protected override void OnClose ()
	{
		base.OnClose ();
	}
}
