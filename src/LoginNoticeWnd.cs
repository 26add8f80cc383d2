/*
 * Login notice window: shows the notice ServerListProxy has loaded.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;

public class LoginNoticeWnd : BaseWnd
{
    public static string NAME = "LoginNoticeWnd";

    private LoginNoticeComponent mLoginNoticeComp;
    /// <summary>
    /// Left empty, so HandleNotification receives no notification for this window.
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
        // Without a LoginNoticeComponent on the root, no notice is shown and OnClose skips the
        // component's close.
        mLoginNoticeComp = WndRootGameobject.GetComponent<LoginNoticeComponent>();
        if (mLoginNoticeComp != null)
        {
            mLoginNoticeComp.ShowNotice();
        }
    }

    protected override void OnClose()
    {
        if (mLoginNoticeComp != null)
        {
            // The component closes before base.OnClose runs.
            mLoginNoticeComp.OnClose();
        }
        base.OnClose();
    }
}
