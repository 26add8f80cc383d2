/*
 * Window wrapper for the bag reward popup: it listens for no notifications and, on open, caches
 * the HRSceneBagTipWndComponent found on its root object.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

public class PlayerBagTipWnd : BaseWnd
{
    /// <summary>
    /// Key that HRSceneBagTipWndComponent uses to close this window.
    /// </summary>
    public static string NAME = "PlayerBagTipWnd";

    public bool mLogSign = false;

    List<int> mListNotification = new List<int>();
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
        // The window root must carry HRSceneBagTipWndComponent, which drives the popup itself.
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneBagTipWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }

    public PlayerBagTipWnd() : base(NAME)
    {

    }


    HRSceneBagTipWndComponent mMainSceneWndComp;
}
