/*
 * Explanation popup; its component shows the text CampProxy holds when it starts.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

/// <summary>
/// Window with no subscribed notifications; on open it only looks up its component.
/// </summary>
public class PlayerExplanationWnd : BaseWnd
{
    public static string NAME = "PlayerExplanationWnd";

    private HRSceneExplanationWndComponent mMainSceneWndComp;
    /// <summary>
    /// Left empty, so HandleNotification receives no ids here and does nothing beyond the base
    /// call.
    /// </summary>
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
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneExplanationWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
