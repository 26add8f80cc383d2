/*
 * Mediator window for the seven-day tasks. It initializes the component from TaskProxy when
 * opened. If the proxy has not received the seven-day data yet, the root stays hidden until a
 * refresh notification shows it and runs Init. The other notifications update only parts of the
 * view: red dots, day data and reward animation, the task list, or the bag animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Patterns;
using CALNEREN.Interfaces;
using SanGuo.DB;

public class SevenTaskWnd : BaseWnd
{
    public static string NAME = "SevenTaskWnd";
    // raised by the component when the seven-day countdown runs out
    public const int SETTIMEOVER = 0x7E0200;

    private SevenTaskWndComponent mTaskWndCmp;
    private List<int> mListNotification = new List<int>()
    {
        WndMsgID.WND_MSG_SEVENTASK_REFRESH,
        WndMsgID.WND_MSG_SEVENTASK_REFRESH_TROPHY,
        WndMsgID.WND_MSG_SEVENTASK_REFRESHTASK,
         WndMsgID.WND_MSG_SEVENTASK_REFRESHBAG,
    };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);
        mTaskWndCmp = this.WndRootGameobject.GetComponent<SevenTaskWndComponent>();
        if (null != mTaskWndCmp)
        {
            TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;
            // Without received data, the root is hidden instead of showing an empty view.
            // WND_MSG_SEVENTASK_REFRESH later makes it visible.
            if (taskProxy.isRecvSevenData)
            {
               mTaskWndCmp.Init(taskProxy);
            }
            else
            {
               NGUITools.SetActive(this.WndRootGameobject, false);
            }
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(CALNEREN.Interfaces.INotification notification)
    {
        base.HandleNotification(notification);
        TaskProxy taskProxy = Facade.RetrieveProxy("TaskProxy") as TaskProxy;

        if (notification.ID == WndMsgID.WND_MSG_SEVENTASK_REFRESH)
        {
            if (null != mTaskWndCmp)
            {
                // The root is shown before Init, since OnOpen may have hidden it.
                NGUITools.SetActive(this.WndRootGameobject, true);
                mTaskWndCmp.Init(taskProxy);
            }
        }
        else if (notification.ID == WndMsgID.WND_MSG_SEVENTASK_REFRESH_TROPHY)
        {
            if (null != mTaskWndCmp)
            {
                mTaskWndCmp.RefreshHotDot();
                mTaskWndCmp.refreshDayData();
                // The trophy refresh updates the red dots first, then the day data, then plays the
                // reward animation.
                mTaskWndCmp.taskComp.ShowGetRewardAni(true);
            }
        }
        else if (notification.ID == WndMsgID.WND_MSG_SEVENTASK_REFRESHTASK) //刷新界面
        {
            if(null != mTaskWndCmp)
            {
                mTaskWndCmp.taskComp.ResetTaskList();
            }
        }
        else if (notification.ID == WndMsgID.WND_MSG_SEVENTASK_REFRESHBAG)
        {
            if (null != mTaskWndCmp)
            {
                mTaskWndCmp.ShowBagAni();
            }
        }
    }
}
