using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Core;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using CALNEREN;

using System;



public class PlayerRecyclingTIPWnd1 : BaseWnd
{
    public bool mLogSign = false;
    HRSceneRecyclingTipWndComponent1 mMainSceneWndComp;

    List<int> mListNotification = new List<int>();

    public static string NAME = "PlayerRecyclingTIPWnd1";
    public PlayerRecyclingTIPWnd1() : base(NAME) { }

    #region IMediator Members

    /// <summary>
    /// List all notifications this Mediator is interested in.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Automatically called by framework when the mediator
    /// is registered with the view.
    /// </para>
    /// </remarks>
    /// <returns>Array of notification names</returns>
    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }
    /// <summary>
    /// Handle all notifications this Mediator is interested in.
    /// </summary>
    /// <param name="notification">The singular notification to handle</param>
    /// <remarks>
    /// <para>
    /// Called by the framework when a notification is sent that
    /// this mediator expressed an interest in when registered
    /// (see <see cref="IMediator.ListNotificationInterests"/>.
    /// </para>
    /// </remarks>
    /// 
    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
    }
    #endregion
    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);

        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneRecyclingTipWndComponent1>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {
    }

    


}
