/*
 * The task list of the task window and of the seven-day window (TaskSingleTask rows call it their
 * manager). ResetTaskList rebuilds one row per task of the list TaskWnd.s_taskType names: the main
 * tasks, the daily tasks, the seven-day tasks of TaskProxy's current day and title (SevenDayTask
 * row (day-1)*3+title) or the activity tasks. Claimable tasks come first, then unfinished ones,
 * then taken ones. A click on a row claims a finished task or jumps to the task's module.
 */
using System.Collections.Generic;
using UnityEngine;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class TaskComponent : MonoBehaviour
{
    public GameObject m_close;
    public GameObject m_close1;

    public UIScrollView m_scrollView;
    public UIGrid m_grid;
    /// <summary>Row template carrying a TaskSingleTask; cloned under m_grid.</summary>
    public GameObject m_taskItem;

    /// <summary>Title tab of the main tasks and of the daily tasks, each with a "HotDot" child.</summary>
    public GameObject m_taskTitle;
    public GameObject m_dailyTaskTitle;

    private List<GameObject> mItemList = new List<GameObject>();
    /// <summary>The row whose reward was asked for last; ShowGetRewardAni plays its collect effect.</summary>
    private TaskSingleTask mClickedTask = null;

    private TaskProxy GetTaskProxy()
    {
        return Facade.Instance.RetrieveProxy(TaskProxy.NAME) as TaskProxy;
    }

    private List<NGTTaskItem> GetTasks(TaskProxy proxy)
    {
        List<NGTTaskItem> tasks = new List<NGTTaskItem>();
        switch (TaskWnd.s_taskType)
        {
            case TaskProxy.TaskType.Task:
                tasks.AddRange(proxy.taskList);
                break;
            case TaskProxy.TaskType.DailyTask:
                tasks.AddRange(proxy.dailyTaskList);
                break;
            case TaskProxy.TaskType.SevenOpenTask:
                SevenDayTask row = DBStore.instance.getSevenDayTask((proxy.curSevenDay - 1) * 3 + proxy.curSevenTitle);
                if (row != null)
                {
                    for (int i = 0; i < proxy.sevenBaseInfo.tasks.Count; i++)
                    {
                        if (row.Task.Contains((int)proxy.sevenBaseInfo.tasks[i].taskID))
                        {
                            tasks.Add(proxy.sevenBaseInfo.tasks[i]);
                        }
                    }
                }
                break;
            case TaskProxy.TaskType.ASevenDayTask:
                tasks.AddRange(proxy.aSevenBaseInfo.tasks);
                break;
        }
        return tasks;
    }

    private static int SortRank(NGTTaskItem task)
    {
        if (task.status == TaskProxy.TASK_DONE) return 0;
        if (task.status == TaskProxy.TASK_DOING) return 1;
        return 2;
    }

    public void ResetTaskList()
    {
        TaskProxy proxy = GetTaskProxy();
        for (int i = 0; i < mItemList.Count; i++)
        {
            if (mItemList[i] != null)
            {
                mItemList[i].transform.parent = null;
                Destroy(mItemList[i]);
            }
        }
        mItemList.Clear();
        mClickedTask = null;
        if (proxy == null || m_grid == null || m_taskItem == null)
        {
            return;
        }

        List<NGTTaskItem> tasks = GetTasks(proxy);
        List<NGTTaskItem> sorted = new List<NGTTaskItem>();
        for (int rank = 0; rank < 3; rank++)
        {
            for (int i = 0; i < tasks.Count; i++)
            {
                if (SortRank(tasks[i]) == rank)
                {
                    sorted.Add(tasks[i]);
                }
            }
        }

        for (int i = 0; i < sorted.Count; i++)
        {
            GameObject item = NGUITools.AddChild(m_grid.gameObject, m_taskItem);
            item.name = string.Format("{0:D3}", i);
            item.SetActive(true);
            TaskSingleTask single = item.GetComponent<TaskSingleTask>();
            if (single != null)
            {
                single.Init(this, sorted[i], m_scrollView);
            }
            mItemList.Add(item);
        }
        m_grid.Reposition();
        if (m_scrollView != null)
        {
            m_scrollView.ResetPosition();
        }
        ShowTitleBtns();
    }

    /// <summary>
    /// Status 1 (finished) asks the server for the reward; status 0 jumps to the task's module
    /// (Task.JumpUI, with JumpUIValue as the module's data).
    /// </summary>
    public void ClickGogoTask(NGTTaskItem task, TaskSingleTask single)
    {
        if (task == null)
        {
            return;
        }
        Game.GetAudioManager().PlayUIAudio(1001);
        if (task.status == TaskProxy.TASK_DONE)
        {
            mClickedTask = single;
            NGReqTaskReward req = new NGReqTaskReward();
            req.taskID = task.taskID;
            Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqTaskReward, (ushort)eMsgType.NETMSG_COMMON);
        }
        else if (task.status == TaskProxy.TASK_DOING)
        {
            Task row = DBStore.instance.getTask((int)task.taskID);
            if (row != null && row.JumpUI != 0)
            {
                Game.GetModuleJumpManager().JumpToModule((ModuleJumpManager.MODULE)row.JumpUI, row.JumpUIValue);
            }
        }
    }

    /// <summary>Plays the collect effect of the row whose reward was just taken.</summary>
    public void ShowGetRewardAni(bool isTaskReset)
    {
        if (mClickedTask != null)
        {
            mClickedTask.showGetReward(isTaskReset);
            mClickedTask = null;
        }
    }

    /// <summary>Shows the waiting-reward dot of the two title tabs.</summary>
    public void ShowTitleBtns()
    {
        TaskProxy proxy = GetTaskProxy();
        if (proxy == null)
        {
            return;
        }
        SetHotDot(m_taskTitle, proxy.CheckTaskUpdata() > 0);
        SetHotDot(m_dailyTaskTitle, proxy.CheckDailyTaskUpdata() > 0);
    }

    private static void SetHotDot(GameObject title, bool show)
    {
        if (title == null)
        {
            return;
        }
        GameObject dot = PublicFunction.FindChildByNameInTager(title, "HotDot");
        if (dot != null)
        {
            dot.SetActive(show);
        }
    }
}
