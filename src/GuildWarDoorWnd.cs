/*
 * Registers the gate window under NAME. Notifications go straight to the base handler, and the
 * interest list is whatever mListNotification currently holds.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class GuildWarDoorWnd : BaseWnd
{
	public static string NAME = "GuildWarDoorWnd";

	private List<int> mListNotification;

	public override void HandleNotification(INotification notification)
	{
		base.HandleNotification(notification);
	}

	public override IList<int> ListNotificationInterests()
	{
		return mListNotification;
	}
}
