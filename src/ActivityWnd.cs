/*
 * Activity (daily event) window. Whoever opens it asks ActivityProxy for the list of the kind it
 * opens (activities or the crusade's materials); the list and the stage star answers redraw the
 * component. The guide opens the first activity and then its first stage.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using UnityEngine;
using SanGuo.Protocol;

public class ActivityWnd : BaseWnd
{
    public static string NAME = "ActivityWnd";

    private UI_ActivityWndComponent mActivityWndComp;
    private List<int> mListNotification = new List<int>()
    {
        ProtocolIdentifier.CMD_GetActivityList,
        ProtocolIdentifier.CMD_GetActiveFightStartList,
    };

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);
        if (mActivityWndComp == null)
        {
            return;
        }
        if (notification.ID == ProtocolIdentifier.CMD_GetActivityList)
        {
            mActivityWndComp.ShowActivityList();
        }
        else if (notification.ID == ProtocolIdentifier.CMD_GetActiveFightStartList)
        {
            mActivityWndComp.ShowActivityFightWnd();
        }
    }

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mActivityWndComp = WndRootGameobject.GetComponent<UI_ActivityWndComponent>();
        ActivityProxy proxy = Facade.RetrieveProxy(ActivityProxy.NAME) as ActivityProxy;
        if (mActivityWndComp != null && proxy != null)
        {
            mActivityWndComp.Init(proxy);
        }
    }

    protected override void OnClose()
    {
        base.OnClose();
    }

    /// <summary>
    /// Guide: opens the first activity's stages.
    /// </summary>
    public void GuideActivity()
    {
        if (mActivityWndComp != null)
        {
            mActivityWndComp.OpenActivity(0);
        }
    }

    /// <summary>
    /// Guide: opens the first stage of the open activity.
    /// </summary>
    public void GuideActivityFight()
    {
        if (mActivityWndComp != null)
        {
            mActivityWndComp.OpenFight(0);
        }
    }
}
