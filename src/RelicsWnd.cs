using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;

public class RelicsWnd : BaseWnd
{
    public static string NAME = "RelicsWnd";

    public RelicsWndCpmponent mRelicsCpm;
    List<int> mListNotification = new List<int>()
    {
        62978, 62980, 62982,
        62984, 2097187
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if(notification.ID == 62978)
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

        if(notification.ID == 62980)
        {
            mRelicsCpm.RefreshRelics();
            mRelicsCpm.ShowStrongEff();
        }
        if(notification.ID == 62982)
        {
            mRelicsCpm.RefreshRelics();
            mRelicsCpm.ShowRelicsEff();
        }
        if (notification.ID == 62984)
        {
            mRelicsCpm.RefreshRelics();
            mRelicsCpm.ShowActivate();
        }

        if (notification.ID == 2097187)
        {
            mRelicsCpm.RefreshRelics();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mRelicsCpm = WndRootGameobject.GetComponent<RelicsWndCpmponent>();
    }

    protected override void OnClose()
    {
        base.OnClose();
    }
}
