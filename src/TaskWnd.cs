/*
 * Hosts the task window's component and keeps it in step with task data through notifications. On
 * open it finds the TaskComponent on the window root. For daily tasks it either rebuilds the list
 * at once or hides the root until the proxy has received the data. Later notifications show and
 * rebuild the list, play the claim animation, or record a level-up. Both close buttons run the
 * same steps: clear the received-data flag, close the window, unload unused assets and hand
 * control back to the guide.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class TaskWnd : BaseWnd {

    public static string NAME = "TaskWnd";
    /// <summary>
    /// Static, so OnOpen reads whatever value was stored before the window opened; only DailyTask
    /// triggers the list handling there.
    /// </summary>
    public static TaskProxy.TaskType s_taskType = TaskProxy.TaskType.None;
    public static bool s_levelUpdate = false;
        
    private TaskComponent mTaskWndCmp = null;
    private List<int> mListNotification = new List<int>()
    {
        TaskWindowNotify.CloseForRefresh,
        TaskWindowNotify.RES_TASK_AWARD,
        TaskWindowNotify.RES_DAILY_TASK_DATA,
        TaskWindowNotify.RES_CHANGE_DAILY_TASK_DATA,
        (int)(PlayerProxy.NotifyID.LevelUp),
    };

    protected override void OnOpen(object transData)
    {
        base.OnOpen(transData);

        mTaskWndCmp = WndRootGameobject.GetComponent<TaskComponent>();
                
        if (mTaskWndCmp != null)
        {
            TaskProxy tproxy = (TaskProxy)Facade.RetrieveProxy("TaskProxy");
            if (s_taskType == TaskProxy.TaskType.DailyTask)
            {
                // Without received daily data the root stays hidden; the CloseForRefresh
                // notification later shows it and fills the list.
                if (!tproxy.isRecvDaliyData)
                    NGUITools.SetActive(WndRootGameobject, false);
                else
                    mTaskWndCmp.ResetTaskList();
            }
            UIEventListener.Get(mTaskWndCmp.m_close1).onClick = delegate(GameObject go) {
                // Clearing the flag makes the next open hide the root again until fresh daily data
                // arrives.
                if (s_taskType == TaskProxy.TaskType.DailyTask)
                    tproxy.isRecvDaliyData = false;
                Game.GetAudioManager().PlayUIAudio(700007);
                Game.GetUIManager().CloseWnd(TaskWnd.NAME);
                Resources.UnloadUnusedAssets();
                GuideProxy guideProxy = (GuideProxy)Facade.RetrieveProxy("GuideProxy");
                guideProxy.ReadyForGuide();
                SendNotification(EGuideProxyNotify.OnlyForBreakOutOfNewerGuide);
            };

            // Runs the same close steps as m_close1, so a change to one handler should be made to
            // both.
            UIEventListener.Get(mTaskWndCmp.m_close).onClick = delegate(GameObject go)
            {
                if (s_taskType == TaskProxy.TaskType.DailyTask)
                    tproxy.isRecvDaliyData = false;
                Game.GetAudioManager().PlayUIAudio(700007);
                Game.GetUIManager().CloseWnd(TaskWnd.NAME);
                Resources.UnloadUnusedAssets();
                GuideProxy guideProxy = (GuideProxy)Facade.RetrieveProxy("GuideProxy");
                guideProxy.ReadyForGuide();
                SendNotification(EGuideProxyNotify.OnlyForBreakOutOfNewerGuide);
            };
        }
    }

    public override IList<int> ListNotificationInterests()
    {
        return mListNotification;
    }

    public override void HandleNotification(INotification notification)
    {
        base.HandleNotification(notification);

        if (notification.ID == TaskWindowNotify.CloseForRefresh)
        {
            if (mTaskWndCmp != null)
            {
                // The root is reactivated first so the list is rebuilt on an active root, undoing
                // the hide done in OnOpen.
                NGUITools.SetActive(WndRootGameobject, true);
                mTaskWndCmp.ResetTaskList();
            }
        }
        else if (notification.ID == TaskWindowNotify.RES_TASK_AWARD)
        {
            if (mTaskWndCmp != null)
            {
                mTaskWndCmp.ShowGetRewardAni(false);
                mTaskWndCmp.ShowTitleBtns();
            }
        }
        else if (notification.ID == TaskWindowNotify.RES_DAILY_TASK_DATA)
        {
            if (mTaskWndCmp != null)
            {
                mTaskWndCmp.ResetTaskList();
            }
        }
        else if (notification.ID == TaskWindowNotify.RES_CHANGE_DAILY_TASK_DATA)
        {
            if (mTaskWndCmp != null)
            {
                mTaskWndCmp.ResetTaskList();
            }
        }
        else if (notification.ID == (int)(PlayerProxy.NotifyID.LevelUp))
        {
            // Only recorded here; nothing in this window reads or clears it.
            s_levelUpdate = true;
        }
    }

}
