/*
 * Window that reacts to server acknowledgements for relics and forwards them to its
 * RelicsWndCpmponent. It subscribes to relic info, strengthen, grade and unlock replies plus one
 * raw notification ID. OnOpen must run first so mRelicsCpm is set before any handler uses it. Each
 * strengthen, grade or unlock reply refreshes the relic view and then plays its own effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class RelicsWnd : BaseWnd
{
    public static string NAME = "RelicsWnd";

    public RelicsWndCpmponent mRelicsCpm;
    /// <summary>
    /// The last entry is a raw ID rather than a named enum value, and it must match the ID checked
    /// in HandleNotification.
    /// </summary>
    List<int> mListNotification = new List<int>()
    {
        (int)NET_ID_DEFINE.ID.AckRelicsInfo, (int)NET_ID_DEFINE.ID.AckRelicsStrong, (int)NET_ID_DEFINE.ID.AckRelicsGrade,
        (int)NET_ID_DEFINE.ID.AckRelicsUnlock, 2097187
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        // The info reply decides whether the window shows at all: the root is hidden while the
        // proxy holds no relics.
        if(notification.ID == (int)NET_ID_DEFINE.ID.AckRelicsInfo)
        {
            RelicsProxy proxy = Facade.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
            if(proxy.RelicsList.Count > 0)
            {
                WndRootGameobject.SetActive(true);
                mRelicsCpm.InitRelics();
            }
            else
            {
                WndRootGameobject.SetActive(false);
            }
        }

        // Each branch refreshes the relic view before starting its effect.
        if(notification.ID == (int)NET_ID_DEFINE.ID.AckRelicsStrong)
        {
            mRelicsCpm.RefreshRelics();
            mRelicsCpm.ShowStrongEff();
        }
        if(notification.ID == (int)NET_ID_DEFINE.ID.AckRelicsGrade)
        {
            mRelicsCpm.RefreshRelics();
            mRelicsCpm.ShowRelicsEff();
        }
        if (notification.ID == (int)NET_ID_DEFINE.ID.AckRelicsUnlock)
        {
            mRelicsCpm.RefreshRelics();
            mRelicsCpm.ShowActivate();
        }

        // This notification only refreshes the view and plays no effect.
        if (notification.ID == 2097187)
        {
            mRelicsCpm.RefreshRelics();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        // Fetched from the window root on each open, not assigned in the inspector.
        mRelicsCpm = WndRootGameobject.GetComponent<RelicsWndCpmponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
