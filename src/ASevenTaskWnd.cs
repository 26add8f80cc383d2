/*
 * Seven-day event window (MainSceneWnd opens it; its spending panel closes it). Its main view is not in the project, so it only opens and closes.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class ASevenTaskWnd : BaseWnd
{
    public static string NAME = "ASevenTaskWnd";

    private List<int> mListNotification = new List<int>();

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
