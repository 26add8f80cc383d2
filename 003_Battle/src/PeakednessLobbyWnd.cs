/*
 * Peak arena lobby window (MainSceneWnd and ModuleJumpManager open it). Its view (PeakednessLobbyWndComponent) only
 * offers its close button.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class PeakednessLobbyWnd : BaseWnd
{
    public static string NAME = "PeakednessLobbyWnd";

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
