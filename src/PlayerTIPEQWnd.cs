/*
 * A window that passes its NAME to the base constructor, registers for no notifications, and on
 * open stores its root object's HRSceneTipEQWndComponent. Notification handling and closing are
 * left entirely to the base class.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class PlayerTIPEQWnd : BaseWnd
{
    public static string NAME = "PlayerTIPEQWnd";

    public bool mLogSign = false;

    HRSceneTipEQWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// Empty, so ListNotificationInterests reports no notification ids for this window.
    /// </summary>
    List<int> mListNotification = new List<int>() { };

    public PlayerTIPEQWnd()
        : base(NAME)
    {

    }

    public override System.Collections.Generic.IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }

    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);

        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTipEQWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }
}
