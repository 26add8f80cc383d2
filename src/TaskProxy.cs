/*
 * Holds the player's tasks as the game server reports them: the main task list, the daily tasks,
 * the seven-day tasks with their shop (sevenBaseInfo) and the activity seven-day tasks with their
 * chests and gold pot (aSevenBaseInfo). A task whose status is TASK_DONE is finished and its reward
 * not yet taken; the red-dot counts count those. The countdowns run from the time left each reply
 * carried, measured on the real-time clock since it arrived.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

/// <summary>
/// Keeps the task state the server sends on the common message type and passes each change on to
/// the task windows as a notification; the windows read the public fields directly and send
/// requests through the SendReq methods.
/// </summary>
public class TaskProxy : NetProxy
{
	public static new string NAME = "TaskProxy";

	public enum TaskType
	{
		None,
		Task,
		DailyTask,
		SevenOpenTask,
		ASevenDayTask,
		slide,
	}

	/// <summary>Task status: not finished, finished with the reward waiting, reward taken.</summary>
	public const int TASK_DOING = 0;
	public const int TASK_DONE = 1;
	public const int TASK_REWARDED = 2;

	/// <summary>
	/// Every request this proxy sends goes out under this message type, whatever its id.
	/// </summary>
	private const ushort MSG_TYPE = (ushort)eMsgType.NETMSG_COMMON;

	/// <summary>
	/// These flags become true when the first daily or seven-day reply arrives, and nothing in this
	/// class sets them back to false.
	/// </summary>
	public bool isRecvDaliyData = false;
	public bool isRecvSevenData = false;
	public List<NGTTaskItem> taskList = new List<NGTTaskItem>();
	public List<NGTTaskItem> dailyTaskList = new List<NGTTaskItem>();
	public NGAckSevenDayTasks sevenBaseInfo = new NGAckSevenDayTasks();
	public NGAckASevenDayTasks aSevenBaseInfo = new NGAckASevenDayTasks();
	/// <summary>Rewards of the activity chests, by chest level.</summary>
	public Dictionary<int, List<IDCount>> aSevenTaskReward = new Dictionary<int, List<IDCount>>();
	/// <summary>Day and title the seven-day window shows.</summary>
	public int curSevenDay = 1;
	public int curSevenTitle = 1;

	/// <summary>
	/// This is the real-time clock reading taken when the last seven-day reply arrived, and that
	/// reply's left_time counts down from it.
	/// </summary>
	private float mSevenRecvTime = 0f;
	private float mASevenRecvTime = 0f;
	private List<int> mListMSGInterests;

	public override void InitMSGInterests()
	{
		// HandleMSG switches on these same ids, so a reply added there must also be listed here or
		// it never arrives.
		mListMSGInterests = new List<int>()
		{
			(int)NET_ID_DEFINE.ID.AckTaskList,
			(int)NET_ID_DEFINE.ID.NtyTaskList,
			(int)NET_ID_DEFINE.ID.AckTaskReward,
			(int)NET_ID_DEFINE.ID.AckDailyTasks,
			(int)NET_ID_DEFINE.ID.AckSevenDayTasks,
			(int)NET_ID_DEFINE.ID.AckBuySevenDayShop,
			(int)NET_ID_DEFINE.ID.AckASevenDayTasks,
			(int)NET_ID_DEFINE.ID.AckASevenDayTaskBox,
			(int)NET_ID_DEFINE.ID.AckASevenDayTaskQianJin,
		};
	}

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	public override void HandleMSG(INotification notification)
	{
		NetEventData data = notification.Body as NetEventData;
		// A missing body or a nonzero server error number drops the reply, and the stored state
		// stays as it was.
		if (data == null || data.head.uMsgErrno != 0)
		{
			return;
		}
		switch ((NET_ID_DEFINE.ID)notification.ID)
		{
		case NET_ID_DEFINE.ID.AckTaskList:
		// Both the answer and the push carry the whole list, so taskList is replaced rather than
		// merged.
		case NET_ID_DEFINE.ID.NtyTaskList:
			{
				NGAckTaskList ack = new NGAckTaskList();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				taskList = ack.tasks;
				SendNotification(TaskWindowNotify.CloseForRefresh);
				SendNotification(PlayerCommand.CheckNavUpdate);
			}
			break;
		case NET_ID_DEFINE.ID.AckTaskReward:
			{
				NGAckTaskReward ack = new NGAckTaskReward();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				// The window plays the collect effect of the row while its task still reads finished.
				SendNotification(TaskWindowNotify.RES_TASK_AWARD, ack.items);
				// The reply gives only a task id and not its list, so every list is searched, and
				// a matching entry in any of them is marked rewarded; only a match among the
				// seven-day tasks refreshes the trophy view.
				SetRewarded(taskList, ack.taskID);
				SetRewarded(dailyTaskList, ack.taskID);
				SetRewarded(aSevenBaseInfo.tasks, ack.taskID);
				if (SetRewarded(sevenBaseInfo.tasks, ack.taskID))
				{
					SendNotification(WndMsgID.WND_MSG_SEVENTASK_REFRESH_TROPHY);
				}
			}
			break;
		case NET_ID_DEFINE.ID.AckDailyTasks:
			{
				NGAckDailyTasks ack = new NGAckDailyTasks();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				dailyTaskList = ack.tasks;
				isRecvDaliyData = true;
				SendNotification(TaskWindowNotify.RES_DAILY_TASK_DATA);
			}
			break;
		case NET_ID_DEFINE.ID.AckSevenDayTasks:
			{
				NGAckSevenDayTasks ack = new NGAckSevenDayTasks();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				// The reply and its arrival time are stored together, so mSevenLessTimeOver
				// measures from the moment this left_time was true.
				sevenBaseInfo = ack;
				mSevenRecvTime = Time.realtimeSinceStartup;
				isRecvSevenData = true;
				SendNotification(WndMsgID.WND_MSG_SEVENTASK_REFRESH);
			}
			break;
		case NET_ID_DEFINE.ID.AckBuySevenDayShop:
			{
				NGAckBuySevenDayShop ack = new NGAckBuySevenDayShop();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				// The purchase reply carries the full list of bought days; it is copied into the
				// existing object so the tasks and countdown kept there stay unchanged.
				sevenBaseInfo.haveBuyDay.Clear();
				sevenBaseInfo.haveBuyDay.AddRange(ack.haveBuyDay);
				SendNotification(WndMsgID.WND_MSG_SEVENTASK_REFRESHBAG);
			}
			break;
		case NET_ID_DEFINE.ID.AckASevenDayTasks:
			{
				NGAckASevenDayTasks ack = new NGAckASevenDayTasks();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				aSevenBaseInfo = ack;
				mASevenRecvTime = Time.realtimeSinceStartup;
				// The chest rewards are rebuilt from scratch on each reply and keyed by chest
				// level, so a level sent twice keeps its last list; for example, a box with level
				// 3 holding id 5, count 10 gives aSevenTaskReward[3] = [{5, 10}].
				aSevenTaskReward.Clear();
				for (int i = 0; i < ack.boxRewards.Count; i++)
				{
					List<IDCount> rewards = new List<IDCount>();
					for (int j = 0; j < ack.boxRewards[i].rewards.Count; j++)
					{
						IDCount item = new IDCount();
						item.id = (int)ack.boxRewards[i].rewards[j].id;
						item.count = (int)ack.boxRewards[i].rewards[j].count;
						rewards.Add(item);
					}
					aSevenTaskReward[(int)ack.boxRewards[i].level] = rewards;
				}
				// The notification id is the message id itself, so windows listening for the reply
				// id receive it.
				SendNotification((int)NET_ID_DEFINE.ID.AckASevenDayTasks);
			}
			break;
		case NET_ID_DEFINE.ID.AckASevenDayTaskBox:
			{
				NGAckASevenDayTaskBox ack = new NGAckASevenDayTaskBox();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				// In taskBoxs, id holds the chest level and count holds the chest's status, which
				// is why the claimed chest's count is set to TASK_REWARDED.
				for (int i = 0; i < aSevenBaseInfo.taskBoxs.Count; i++)
				{
					if (aSevenBaseInfo.taskBoxs[i].id == ack.level)
					{
						aSevenBaseInfo.taskBoxs[i].count = TASK_REWARDED;
					}
				}
				SendNotification((int)NET_ID_DEFINE.ID.AckASevenDayTaskBox, ack.items);
			}
			break;
		case NET_ID_DEFINE.ID.AckASevenDayTaskQianJin:
			{
				NGAckASevenDayTaskQianJin ack = new NGAckASevenDayTaskQianJin();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				aSevenBaseInfo.qianJinState = ack.qianJinState;
				SendNotification((int)NET_ID_DEFINE.ID.AckASevenDayTaskQianJin, ack.items);
			}
			break;
		}
	}

	/// <summary>
	/// This sets every entry carrying taskId to rewarded and reports whether any did; an empty list
	/// or an unknown id returns false.
	/// </summary>
	private static bool SetRewarded(List<NGTTaskItem> list, uint taskId)
	{
		bool found = false;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].taskID == taskId)
			{
				list[i].status = TASK_REWARDED;
				found = true;
			}
		}
		return found;
	}

	private static int CountDone(List<NGTTaskItem> list)
	{
		int count = 0;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i].status == TASK_DONE)
			{
				count++;
			}
		}
		return count;
	}

	public int CheckTaskUpdata()
	{
		return CountDone(taskList);
	}

	public int CheckDailyTaskUpdata()
	{
		return CountDone(dailyTaskList);
	}

	/// <summary>
	/// This counts only tasks still in progress; finished and rewarded tasks are both left out.
	/// </summary>
	public int CheckDailyTaskUpdate_unFinish()
	{
		int count = 0;
		for (int i = 0; i < dailyTaskList.Count; i++)
		{
			if (dailyTaskList[i].status == TASK_DOING)
			{
				count++;
			}
		}
		return count;
	}

	public bool IsDailyTaskOpen()
	{
		return CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_DAILYTASK);
	}

	/// <summary>
	/// Finished seven-day tasks waiting for their reward: all of them, or those of one title (a
	/// SevenDayTask row), counted only when byDay is false or the title's day has come.
	/// </summary>
	public int GetHotDot(bool all, int titleId, bool byDay, int day)
	{
		// Leaving ids null means no filter, so with all set every finished seven-day task counts.
		HashSet<uint> ids = null;
		if (!all)
		{
			SevenDayTask row = DBStore.instance.getSevenDayTask(titleId);
			// A missing title row, or a day still ahead when byDay is set, gives no dot: with
			// today 3, asking for day 5 returns 0.
			if (row == null || (byDay && day > (int)sevenBaseInfo.today))
			{
				return 0;
			}
			ids = new HashSet<uint>();
			for (int i = 0; i < row.Task.Count; i++)
			{
				// The row's task ids become uint so they compare with NGTTaskItem.taskID.
				ids.Add((uint)row.Task[i]);
			}
		}
		int count = 0;
		for (int i = 0; i < sevenBaseInfo.tasks.Count; i++)
		{
			NGTTaskItem task = sevenBaseInfo.tasks[i];
			if (task.status == TASK_DONE && (ids == null || ids.Contains(task.taskID)))
			{
				count++;
			}
		}
		return count;
	}

	/// <summary>Finished activity tasks and chests waiting to be taken.</summary>
	public int GetAHotDot()
	{
		// A chest counts like a task when its status, kept in count, is TASK_DONE.
		int count = CountDone(aSevenBaseInfo.tasks);
		for (int i = 0; i < aSevenBaseInfo.taskBoxs.Count; i++)
		{
			if (aSevenBaseInfo.taskBoxs[i].count == TASK_DONE)
			{
				count++;
			}
		}
		return count;
	}

	public double mSevenLessTimeOver()
	{
		// This is the time left minus the seconds since the reply, floored at zero: left_time 3600
		// received 100 seconds ago gives 3500, and 4000 seconds later it gives 0.
		return System.Math.Max(0.0, sevenBaseInfo.left_time - (Time.realtimeSinceStartup - mSevenRecvTime));
	}

	public double aSevenLessTimeOver()
	{
		return System.Math.Max(0.0, aSevenBaseInfo.left_time - (Time.realtimeSinceStartup - mASevenRecvTime));
	}

	public void ChangeTaskDayOrTitle(int day, int title)
	{
		curSevenDay = day;
		curSevenTitle = title;
		SendNotification(WndMsgID.WND_MSG_SEVENTASK_REFRESHTASK);
	}

	private static void Send(NET_ID_DEFINE.ID id)
	{
		// These requests carry no body, only the message id.
		Game.GetNetManager().SendProtocolToGS(null, (ushort)id, MSG_TYPE);
	}

	public void SendReqTaskList()
	{
		Send(NET_ID_DEFINE.ID.ReqTaskList);
	}

	public void SendReqDailyTaskList()
	{
		Send(NET_ID_DEFINE.ID.ReqDailyTasks);
	}

	public void SendReqSevenDayTasks()
	{
		Send(NET_ID_DEFINE.ID.ReqSevenDayTasks);
	}

	public void SendReqASevenDayTasks()
	{
		Send(NET_ID_DEFINE.ID.ReqASevenDayTasks);
	}

	public void SendReqASevenTaskQianJin()
	{
		Send(NET_ID_DEFINE.ID.ReqASevenDayTaskQianJin);
	}

	public void SendReqASevenTaskReward(uint level)
	{
		NGReqASevenDayTaskBox req = new NGReqASevenDayTaskBox();
		req.level = level;
		// Requests with fields are serialized first, then sent the same way as the ones without a
		// body.
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqASevenDayTaskBox, MSG_TYPE);
	}

	public void SendReqBuySevenDayShop(uint day)
	{
		NGReqBuySevenDayShop req = new NGReqBuySevenDayShop();
		req.day = day;
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqBuySevenDayShop, MSG_TYPE);
	}
}
