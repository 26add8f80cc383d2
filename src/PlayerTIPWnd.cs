/*
 * A window that passes its NAME to the base constructor, registers for no notifications, and on
 * open stores the HRSceneTipWndComponent found on its root object. Notification handling and
 * closing are left entirely to the base class.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerTIPWnd : BaseWnd
{
    public static string NAME = "PlayerTIPWnd";

    public bool mLogSign = false;

    HRSceneTipWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// Empty, so ListNotificationInterests reports no notification ids for this window.
    /// </summary>
    List<int> mListNotification = new List<int>() { };

    public PlayerTIPWnd()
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

        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTipWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }
}
