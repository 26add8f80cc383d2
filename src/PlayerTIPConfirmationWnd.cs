/*
 * A window that stores its root object's HRSceneTipConfirmationWndComponent on open and calls
 * InitLight on it when notification 2097201 arrives. Before OnOpen runs the reference is null, so
 * such notifications get only the base handling.
 */
using UnityEngine;
using System.Collections;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class PlayerTIPConfirmationWnd : BaseWnd
{
    public static string NAME = "PlayerTIPConfirmationWnd";

    public bool mLogSign = false;

    HRSceneTipConfirmationWndComponent mMainSceneWndComp = null;

    /// <summary>
    /// This id must match the literal checked in HandleNotification, or the window registers for an
    /// id it does nothing with.
    /// </summary>
    System.Collections.Generic.List<int> mListNotification = new System.Collections.Generic.List<int>()
    {
        2097201
    };


    public override System.Collections.Generic.IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == 2097201)
        {
            if (mMainSceneWndComp != null)
            {
                mMainSceneWndComp.InitLight();
            }
        }

    }

    protected override void OnOpen(System.Object transData)
    {
        base.OnOpen(transData);
        mMainSceneWndComp = WndRootGameobject.GetComponent<HRSceneTipConfirmationWndComponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    void AddEventListener()
    {

    }

}
