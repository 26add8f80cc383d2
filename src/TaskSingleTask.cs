/*
 * Fills one task-list row from a server task entry and that task's table row. The entry's status
 * decides which buttons show, and the rewards are laid out either as label and icon pairs or as
 * counted item icons. Init must run first, because it stores the manager and the entry that
 * ClickGoto and showGetReward use later. Both buttons send clicks back to the manager along with
 * this row. On a claim, showGetReward builds a collect list and sends it as a notification, and
 * the animation's end callback has the manager rebuild the list.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

public class TaskSingleTask: MonoBehaviour
{
	public UISprite m_taskIcon;
	public UILabel m_taskName;
	public UILabel m_taskDescribe;

	public GameObject m_goBtn;
	public GameObject m_getRewardBtn;
	public UILabel m_finishStateLabel;

	public UITable m_table;

	public UIPanel m_rewardPanel;

	public GameObject m_labelItem;
	public GameObject m_iconItem;
	public GameObject m_divided;

	/// <summary>
	/// The owning list manager. ClickGoto and both end callbacks do nothing while it is null.
	/// </summary>
	TaskComponent m_mgr = null;
	/// <summary>
	/// The entry passed to Init. showGetReward reads it again, so that method needs Init to have
	/// run first.
	/// </summary>
	NGTTaskItem m_task = null;
	/// <summary>
	/// Every reward object made for this row. It is handed to CommonDefine.ClearList at the start
	/// of each reward layout, so repeated layouts start from this list.
	/// </summary>
	List<GameObject> m_rewardList = new List<GameObject>();
	
	public void Init(TaskComponent mgr, NGTTaskItem theTask, UIScrollView sv)
	{
		m_mgr = mgr;
		m_task = theTask;

		// Status 0 shows the go button and the progress label, and status 1 shows the claim
		// button; any other status hides all three. Later steps may still hide or show the go
		// button, so its click handler is wired only at the end.
		m_goBtn.SetActive(theTask.status == 0);
		if (m_goBtn.activeInHierarchy)
		{
			PublicFunction.FindChildByNameInTager(m_goBtn, "Label").GetComponent<UILabel>().text =  Game.GetLanguageByKey("TaskDes002");
		}


		m_finishStateLabel.gameObject.SetActive(theTask.status == 0);
		m_getRewardBtn.SetActive(theTask.status == 1);

		// Cleared first, so no text from an earlier Init stays when the table has no row or the
		// description is empty.
		m_taskDescribe.text = string.Empty;
		Task theProtoTask = DBStore.instance.getTask((int)m_task.taskID);
		if (theProtoTask != null)
		{
			// The icon changes only when the atlas lookup succeeds; otherwise the sprite keeps
			// whatever it showed before.
			UIAtlas atlas = Game.GetResourceManager().GetIconAtlasByKey(theProtoTask.TaskIcon);
			if (atlas != null) 
			{
				m_taskIcon.atlas = atlas;
				m_taskIcon.spriteName = theProtoTask.TaskIcon;
				UIEventListener.Get(m_taskIcon.gameObject).onClick = OnClickRewardIcon;
			}

			m_taskName.text = Game.GetLanguageByKey(theProtoTask.TaskName);

			String des = AnalysisTaskType.AnalysicToDescribe(theTask);
			if (!string.IsNullOrEmpty(des))
			{
				// The description is split at '='. The part before goes to the description label
				// and the part after, if present, goes to the progress label; for example "Win
				// battles=2/5" gives "Win battles" and "2/5". With no '=' the progress label is
				// hidden.
				string[] temp = des.Split ('=');
				m_taskDescribe.text = string.Format("[b]{0}", temp[0]);
				if (theTask.status == 0) 
				{
					m_finishStateLabel.gameObject.SetActive(temp.Length > 1);
					if (temp.Length > 1)
					{
						m_finishStateLabel.text = string.Format("[b]{0}", temp[1]);
					}

					// With JumpUI 0 the go button is hidden; otherwise it shows only when the
					// player's level is at least 6, so level 5 hides it and level 6 shows it.
					if (theProtoTask.JumpUI == 0) 
					{
						this.m_goBtn.SetActive(false);
					}
					else
					{
						PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
						if(player.level < 6)
						{
							this.m_goBtn.SetActive(false);
						}
						else
						{
							this.m_goBtn.SetActive(true);
						}
					}

					// For tasks 401002 and 402002 the go button is hidden once count is above 30
					// and relabelled otherwise. For example, count 31 hides it and count 30 keeps
					// it, even if the level rule above had hidden it.
					if (theTask.taskID == 401002u)
					{
						if (theTask.count > 30)
						{
							this.m_goBtn.SetActive(false);
						}
						else
						{
							PublicFunction.FindChildByNameInTager(m_goBtn, "Label").GetComponent<UILabel>().text =  Game.GetLanguageByKey("TaskDes00006");
						}
					}
					else if (theTask.taskID == 402002u)
					{
						if (theTask.count > 30)
						{
							this.m_goBtn.SetActive(false);
						}
						else
						{
							PublicFunction.FindChildByNameInTager(m_goBtn, "Label").GetComponent<UILabel>().text = Game.GetLanguageByKey("TaskDes00006");
						}
					}
				}
			}
			// Set one above the scroll view's panel depth so the reward icons draw over the list's
			// own panel.
			m_rewardPanel.depth = sv.gameObject.GetComponent<UIPanel>().depth + 1;
			// Sub-types 2 and 3 get counted item icons; every other sub-type gets label, icon and
			// divider triples.
			if (theTask.subType == 2 || theTask.subType == 3)
			{
				showSevenReward(theProtoTask.RewardNum, theProtoTask.RewardItem);
			}
			else
			{
				showReward(theProtoTask.RewardNum, theProtoTask.RewardItem);
			}

			// Checked through activeInHierarchy after all visibility changes, so a hidden button
			// gets no handler. Both buttons share ClickGoto.
			if (m_getRewardBtn.activeInHierarchy)
			{
				UIEventListener.Get(m_getRewardBtn).onClick = ClickGoto;
			}

			if (m_goBtn.activeInHierarchy)
			{
				UIEventListener.Get(m_goBtn).onClick = ClickGoto;
			}
		}
	}

	/// <summary>
	/// For each currency, adds a count label, a coin icon named by its coin id and a divider. Each
	/// item gets a label, an item icon named by its item id and a divider. The id in the name is
	/// what OnClickRewardIcon parses on a click.
	/// </summary>
	void showReward(List<IDCount> moneys, List<IDCount> items)
	{
		CommonDefine.ClearList(m_rewardList);
		if(moneys != null)
		{
			for (int i = 0; i < moneys.Count; i++)
			{
				GameObject labelGo = NGUITools.AddChild(m_table.gameObject, m_labelItem);
				labelGo.SetActive(true);
				UILabel label = labelGo.GetComponent<UILabel>();
				// Coin id 2 is scaled by GoldGetTask and id 7 by ExpGetTask, both from the RoleExp
				// row for the player's level. For example, count 3 with GoldGetTask 100 shows
				// "300x". Other coins show the raw count.
				if (moneys[i].id.Equals(2))
				{
					PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					RoleExp reward = DBStore.instance.getRoleExp(player.level);
					float gold = reward.GoldGetTask * moneys[i].count;
					label.text = string.Format("[b]{0}x", gold);
				}
				else if (moneys[i].id.Equals(7))
				{
					PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					RoleExp reward = DBStore.instance.getRoleExp(player.level);
					float exp = reward.ExpGetTask * moneys[i].count;
					label.text = string.Format("[b]{0}x", exp);
				}
				else
				{
					label.text = string.Format("[b]{0}x", moneys[i].count);
				}

				m_rewardList.Add(labelGo);

				GameObject go = NGUITools.AddChild(m_table.gameObject, m_iconItem);
				go.SetActive(true);
				go.GetComponent<UISprite>().spriteName = DBStore.instance.getCoin(moneys[i].id).CoinIcon;
				// Fixes the coin icon at 36 by 36, whatever the sprite's own size.
				go.GetComponent<UISprite>().SetRect(0,0, 36,36);
				m_rewardList.Add(go);
				go.name = moneys[i].id.ToString();
				UIEventListener.Get(go).onClick = OnClickRewardIcon;
				
				GameObject divided = NGUITools.AddChild(m_table.gameObject, m_divided);
				divided.SetActive(true);
				m_rewardList.Add(divided);
			}
		}
		
		if(items != null)
		{
			for (int i = 0; i < items.Count; i++)
			{
				Item reward = DBStore.instance.getItem(items[i].id);
				GameObject labelGo = NGUITools.AddChild(m_table.gameObject, m_labelItem);
				labelGo.SetActive(true);
				UILabel label = labelGo.GetComponent<UILabel>();
				label.text = string.Format("[b]{0}x", items[i].count);
				m_rewardList.Add(labelGo);

				// Item icons come from IconManager rather than NGUITools.AddChild, so the parent,
				// the 0.3 scale and the zero position are set by hand here.
				GameObject go = IconManager.GetInstance().GetIconByKey(null, items[i].id, IconType.ItemIcon, 30, IconSize.Fine);
				go.transform.parent = m_table.gameObject.transform;
				go.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
				go.transform.localPosition = Vector3.zero;
				go.name = items[i].id.ToString();
				UIEventListener.Get(go).onClick = OnClickRewardIcon;
				m_rewardList.Add(go);
				
				GameObject divided = NGUITools.AddChild(m_table.gameObject, m_divided);
				divided.SetActive(true);
				m_rewardList.Add(divided);
			}
		}

		// Lays out, in table order, all the children added above.
		m_table.Reposition();
	}

	/// <summary>
	/// Takes the id from the clicked object's UIIconManager tid when it has one, otherwise parses
	/// the object's name. A name that is not a number leaves the id at 0, and then no tip opens.
	/// </summary>
	public void OnClickRewardIcon(GameObject go)
	{
		int itemTempId = 0;
		if(go.GetComponent<UIIconManager>() != null)
		{
			itemTempId = go.GetComponent<UIIconManager>().tid;
		}
		else
		{
			int.TryParse(go.name, out itemTempId);
		}
		
		if(itemTempId > 0)
		{
			VIPProxy vipProxy = Facade.Instance.RetrieveProxy(VIPProxy.NAME) as VIPProxy;
			
			if(vipProxy != null)
			{
				Game.GetAudioManager().PlayUIAudio(AudioConst.SOUND_TYPE_NORMAL);
				vipProxy.OpenTipById(itemTempId);
			}
		}
	}

	/// <summary>
	/// Scales coins 2 and 7 the same way as showReward, but shows each currency as the item icon of
	/// its coin's OneCoinItemID with the count drawn on it, and adds no labels or dividers.
	/// </summary>
	void showSevenReward(List<IDCount> moneys, List<IDCount> items)
	{
		CommonDefine.ClearList(m_rewardList);
		if(moneys != null)
		{
			for (int i = 0; i < moneys.Count; i++)
			{
				int rewardCount = moneys[i].count;
				if (moneys[i].id.Equals(2))
				{
					PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					RoleExp reward = DBStore.instance.getRoleExp(player.level);
					rewardCount = reward.GoldGetTask * moneys[i].count;
				}
				else if (moneys[i].id.Equals(7))
				{
					PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					RoleExp reward = DBStore.instance.getRoleExp(player.level);
					rewardCount = reward.ExpGetTask * moneys[i].count;
				}

				ShowIcon(m_table.gameObject, DBStore.instance.getCoin(moneys[i].id).OneCoinItemID, IconType.ItemIcon, rewardCount);
			}
		}

		if(items != null)
		{
			for (int i = 0; i < items.Count; i++)
			{
				ShowIcon(m_table.gameObject, items[i].id, IconType.ItemIcon, items[i].count);
			}
		}	

		m_table.Reposition();
	}

	/// <summary>
	/// An icon that comes back null is skipped and not tracked. The object is named by id and then
	/// renamed to a shared name, so a click opens a tip only if the icon carries a UIIconManager
	/// whose tid can be read.
	/// </summary>
	void ShowIcon(GameObject iconPar, int heroId, IconType iconType, int count)
	{	
		GameObject objIcon = null;
		Transform parentTran = iconPar.transform;
		objIcon = Game.GetResourceManager().GetIconByKey(null, heroId, iconType, 10, IconSize.Fine);

		if (objIcon != null)
		{
			objIcon.name = heroId.ToString();
			UIEventListener.Get(objIcon).onClick = OnClickRewardIcon;

			BoxCollider boxCollider = objIcon.GetComponent<BoxCollider>();

			Transform iconPan = objIcon.transform;
			iconPan.parent = iconPar.transform;
			iconPan.localPosition = Vector3.zero;
			iconPan.localRotation = Quaternion.identity;
			iconPan.localScale = new Vector3(0.5f,0.5f,0.5f);
			objIcon.name = "IconPrefab(Clone)";//图标统一处理 方便执行其他通用功能

			UIIconManager iconManager = objIcon.GetComponent<UIIconManager>();
			if(iconManager != null)
			{
				iconManager.SetIconCount(count);
			}

			m_rewardList.Add(objIcon);
		}
	}

	/// <summary>
	/// Ignores the clicked object and passes the stored entry and this row to the manager.
	/// </summary>
	public void ClickGoto(GameObject obj)
	{
		if (m_mgr != null)
		{
			m_mgr.ClickGogoTask(m_task, this);
		}
	}
	
	/// <summary>
	/// Sends the collect effect only for a claimable entry (status 1) or, at any status, for tasks
	/// 401002 and 402002; otherwise nothing is sent.
	/// </summary>
	public void showGetReward(bool isTaskReset)
	{
		if (m_task.status == 1)
		{
			Task theProtoTask = DBStore.instance.getTask((int)m_task.taskID);
			if (theProtoTask != null)
			{
				showGetReward(theProtoTask.RewardNum, theProtoTask.RewardItem, isTaskReset);
			}
		}
		else if(m_task.taskID == 401002u || m_task.taskID == 402002u)
		{
			Task theProtoTask = DBStore.instance.getTask((int)m_task.taskID);
			if (theProtoTask != null)
			{
				showGetReward(theProtoTask.RewardNum, theProtoTask.RewardItem, isTaskReset);
			}
		}
	}
	
	/// <summary>
	/// Builds one collect entry for each reward whose coin or item table row exists and sends the
	/// list as notification 1114119. Rewards without a row are silently dropped.
	/// </summary>
	void showGetReward(List<IDCount> moneys, List<IDCount> items, bool isTaskReset)
	{
		ErrorCodeWnd.ItemCoinCollect collect = new ErrorCodeWnd.ItemCoinCollect ();
		collect.collects = new List<ErrorCodeWnd.ItemCoinCollectInfo>();
		collect.useItemPos = false;
		collect.bagAnchor = ErrorCodeWnd.POSANCHOR.RIGHT;
		// The end callback is chosen in order: daily tasks get PlayEndCallBack, then a reset or a
		// slide task replaces it with PlayEndCallBackForTask. Any other case gets no callback, so
		// the list is not rebuilt.
		if (TaskWnd.s_taskType == TaskProxy.TaskType.DailyTask)
		{
			collect.playEndCallBack = PlayEndCallBack;
		}
		
		//没有奖励的特殊任务
		if (TaskWnd.s_taskType == TaskProxy.TaskType.slide)
		{
			isTaskReset = true;
		}
		
		if (isTaskReset)
		{
			collect.playEndCallBack = PlayEndCallBackForTask;
		}
		
		if (moneys != null)
		{
			for (int i = 0; i < moneys.Count; i++)
			{
				Coin theProtoCoin = DBStore.instance.getCoin(moneys[i].id);
				if (theProtoCoin != null)
				{
					ErrorCodeWnd.ItemCoinCollectInfo buff = new ErrorCodeWnd.ItemCoinCollectInfo();
					// Coins use type 1, and the counts scale exactly as in showReward, so the
					// effect shows the same amounts as the row.
					buff.type = 1;
					buff.tid = (uint)moneys[i].id;
					PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
					RoleExp reward = DBStore.instance.getRoleExp(player.level);
					if(moneys[i].id.Equals(2))
					{
						buff.count = moneys[i].count * reward.GoldGetTask;
					}
					else if (moneys[i].id.Equals(7))
					{
						buff.count = moneys[i].count * reward.ExpGetTask;
					}
					else
					{
						buff.count = moneys[i].count;
					}
					collect.collects.Add(buff);
				}
			}
		}
		
		if (items != null)
		{
			for (int i = 0; i < items.Count; i++)
			{
				Item theProtoItem = DBStore.instance.getItem(items[i].id);
				if (theProtoItem != null)
				{
					ErrorCodeWnd.ItemCoinCollectInfo buff = new ErrorCodeWnd.ItemCoinCollectInfo();
					//物品
					buff.type = 0;
					buff.tid = (uint)items[i].id;
					buff.count = items[i].count;
					collect.collects.Add(buff);
				}
			}
		}
		
		Facade.Instance.SendNotification(1114119, collect);
	}

	/// <summary>
	/// If TaskWnd flagged a level change, this readies the guide and reopens the upgrade window on
	/// the top layer with the stored level-up data. It then clears both flags so this runs once. In
	/// every case the manager then rebuilds the list.
	/// </summary>
	private void PlayEndCallBack ()
	{
		if (TaskWnd.s_levelUpdate)//如果等级改变
		{
			GuideProxy guideProxy = Facade.Instance.RetrieveProxy("GuideProxy") as GuideProxy;
			guideProxy.ReadyForGuide();
			Game.GetUIManager().CloseWnd(UpgradeWnd.NAME, false);
			PlayerLvUpProxy playerLvUpProxy = Facade.Instance.RetrieveProxy(PlayerLvUpProxy.NAME) as PlayerLvUpProxy;
			PlayerLvUpProxy.UpgradeData baseUpgradeData = new PlayerLvUpProxy.UpgradeData();
			baseUpgradeData.typeWnd = UI_UpgradeWnd.TypeWnd.Player;
			baseUpgradeData.playerLv = playerLvUpProxy.playerLvUpData;
			baseUpgradeData.Value1 = 1u;
			Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, baseUpgradeData, EUILayer.MaxLayer);
			TaskWnd.s_levelUpdate = false;
			PlayerLvUpProxy.IfRefresh = false;
		}

		if (m_mgr != null)
			m_mgr.ResetTaskList();
	}

	private void PlayEndCallBackForTask()
	{
		if (m_mgr != null)
			m_mgr.ResetTaskList();
	}
}
