/*
 * A window with no notification interests; it only hosts the flag picker. On open it finds
 * GuildFlagCreateComponent on its root and shows it. The component then sends the chosen shape as
 * a notification and closes this window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;

public class GuildFlagEditWnd : BaseWnd {

    public static string NAME = "GuildFlagEditWnd";

    /// <summary>
    /// Stays empty, so HandleNotification never receives anything.
    /// </summary>
    private List<int> mListNotification = new List<int>();
    public override System.Collections.Generic.IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
    }

    public GuildFlagCreateComponent guildCreateComp;

    public GuildFlagEditWnd()
        : base(NAME)
    {

    }
    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // The component must sit on the window root, or Show fails.
        guildCreateComp = WndRootGameobject.GetComponent<GuildFlagCreateComponent>();
        guildCreateComp.Show();
    }
    protected override void OnClose()
    {
        base.OnClose();
    }
}
