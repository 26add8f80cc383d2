/*
 * Caches the campaign-challenge progress from the game server and keeps it current as responses
 * arrive. Each Send method posts a request, and the reply comes back through HandleMSG, keyed by
 * the codes in the interest list. HandleMSG parses or patches the shared campThroughInfo and then
 * re-posts the same code as a local notification so listeners can refresh. The server's info
 * response must arrive first: it triggers InitData and sets campThroughInfo, which every later
 * branch and helper reads.
 */
using System;
using System.IO;
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using System.Collections.Generic;

public class CampThroughProxy : NetProxy
{
	public static string NAME = "CampThroughProxy";
	
	/* 
	 * 征战相关数据
	 */
	public NGAckCampThroughInfo campThroughInfo;
	public NGAckStartCampThrough startCampThroughInfo;
	public int maxOneMoreCost;

	/// <summary>
	/// These statics are shared by all instances and are overwritten from table rows in InitData.
	/// </summary>
	public static int startThroughID = 1;                                        //默认开始ID为1
	public static int endThroughID = 8;                                          //默认结束ID为8
	public static int MAX_THROUGHT_COUNT = 5;                                    //征战通关次数
	public static string START_CAMPTHROUGH_KEY = string.Empty;                   //征战的KEY

	private bool hasInit;
	/// <summary>
	/// Message codes routed to HandleMSG.
	/// </summary>
	private List<int> mListMSGInitersts = new List<int> { ProtoCode.MSG_ACK_CAMP_THROUGH_INFO, ProtoCode.MSG_ACK_START_CAMPTHROUGH, ProtoCode.MSG_ACK_CAMPTHROUGH_ONCE_MORE, ProtoCode.MSG_ACK_CAMPTHROUGH_RESET, ProtoCode.MSG_ACK_CAMPTHROUGH_CLEARANCE };

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInitersts;
	}

	/// <summary>
	/// 初始化数据
	/// </summary>
	public void InitData()
	{
		// InitData runs on every info response, but the table values are read only once.
		if (hasInit) return;
		
		//初始化开始ID
		CampBase campBase = DBStore.instance.getCampBase(27);
		if (campBase != null)
		{
			// int.TryParse writes 0 to its out argument on failure, so a non-numeric row replaces
			// the default with 0 rather than keeping it.
			int.TryParse(campBase.Value, out startThroughID);
		}
		
		//初始化结束ID
		campBase = DBStore.instance.getCampBase(28);
		if (campBase != null)
		{
			int.TryParse(campBase.Value, out endThroughID);
		}

		//单次挑战花费元宝上限
		campBase = DBStore.instance.getCampBase(4);
		if (campBase != null)
		{
			int.TryParse(campBase.Value, out maxOneMoreCost);
		}
		hasInit = true;
	}

	/// <summary>
	/// 验证并处理通关
	/// </summary>
	public void CheckAndDealPass(NGAckCampThroughInfo msg)
	{
		// The check runs only once at least MAX_THROUGHT_COUNT records exist. If any record's type
		// equals the current tollgate's ThroughID, the tollgate advances and the records are
		// cleared. For example, with five records on tollgate 3, one of them matching, the
		// tollgate moves to NextCustomsID, or back to startThroughID when NextCustomsID is 0.
		if (msg.records.Count >= MAX_THROUGHT_COUNT)
		{
			CampThrough currentThrough = DBStore.instance.getCampThrough((int)msg.curTollgateID);
			if (currentThrough != null)
			{
				for (int i = 0; i < msg.records.Count; i++)
				{
					if (currentThrough.ThroughID == msg.records[i].type)
					{
						if (currentThrough.NextCustomsID != 0)
						{
							msg.curTollgateID = (uint)currentThrough.NextCustomsID;
						}
						else
						{
							msg.curTollgateID = (uint)startThroughID;
						}
						msg.records.Clear();
						break;
					}
				}
			}
		}
	}

	public override void HandleMSG(INotification notification)
	{
		NetEventData data = notification.Body as NetEventData;
		if (data != null)
		{
			// The info branch has no errno test here because HandleCampThroughInfo checks it
			// itself.
			if (notification.ID == ProtoCode.MSG_ACK_CAMP_THROUGH_INFO)
			{
				InitData();
				HandleCampThroughInfo(data);
			}
			//处理开始征战
			if (notification.ID == ProtoCode.MSG_ACK_START_CAMPTHROUGH && data.head.uMsgErrno == (uint)PacketErrorCode.ERRNO_SUCCESS)
			{
				startCampThroughInfo = new NGAckStartCampThrough();
				CommonFunc.ReadMSGByStream(startCampThroughInfo, data.buf);

				// This branch patches campThroughInfo in place, so an earlier info response must
				// have set it.
				campThroughInfo.isClearance = startCampThroughInfo.isClearance;

				for (int i = 0; i < startCampThroughInfo.records.Count; i++)
				{
					campThroughInfo.records.Add(startCampThroughInfo.records[i]);
				}

				// Remaining attempts fall by the number of new records, with a floor of 0. For
				// example, 3 remaining with 2 records gives 1, and 2 remaining with 2 records
				// gives 0 through the else branch.
				if (campThroughInfo.remainTimeofNums > startCampThroughInfo.records.Count)
				{
					campThroughInfo.remainTimeofNums -= (ushort)startCampThroughInfo.records.Count;
				}
				else
				{
					campThroughInfo.remainTimeofNums = 0;
				}

				this.SendNotification(ProtoCode.MSG_ACK_START_CAMPTHROUGH);
			}

			//处理增加次数
			if (notification.ID == ProtoCode.MSG_ACK_CAMPTHROUGH_ONCE_MORE && data.head.uMsgErrno == (uint)PacketErrorCode.ERRNO_SUCCESS)
			{
				// A bought extra attempt clears the records, so the next round of draws starts
				// empty.
				campThroughInfo.onceMoreCount++;
				campThroughInfo.records.Clear();
				this.SendNotification(ProtoCode.MSG_ACK_CAMPTHROUGH_ONCE_MORE);
			}

			//处理征战重置
			if (notification.ID == ProtoCode.MSG_ACK_CAMPTHROUGH_RESET && data.head.uMsgErrno == (uint)PacketErrorCode.ERRNO_SUCCESS)
			{
				campThroughInfo.resetNums++;
				CampProxy campProxy = (Facade.RetrieveProxy(CampProxy.NAME) as CampProxy);
				VIPProxy vipProxy = (Facade.RetrieveProxy(VIPProxy.NAME) as VIPProxy);
				int extraCount = campProxy.GetCampActNum(2);
				int vipCount = vipProxy.GetFunctionNumByVIPLv(VipBase.EnumKeys.campaginNum);
				// After a reset, remaining attempts are rebuilt from the campaign activity count
				// plus the VIP-level allowance rather than being incremented.
				campThroughInfo.remainTimeofNums = (ushort)(extraCount + vipCount);
				this.SendNotification(ProtoCode.MSG_ACK_CAMPTHROUGH_RESET);
			}
			//处理领取通关奖励
			if (notification.ID == ProtoCode.MSG_ACK_CAMPTHROUGH_CLEARANCE && data.head.uMsgErrno == (uint)PacketErrorCode.ERRNO_SUCCESS)
			{
				// Claiming the clearance reward sends progress back to the start tollgate with no
				// records.
				campThroughInfo.isGetReward = 1;
				campThroughInfo.isClearance = 0;
				campThroughInfo.curTollgateID = (uint)startThroughID;
				campThroughInfo.records.Clear();
				this.SendNotification(ProtoCode.MSG_ACK_CAMPTHROUGH_CLEARANCE);
			}
		}
	}

	//判断是否有红点提示
	public bool ShowCampThroughHit()
	{
		// The hint compares against the literal 1, not startThroughID.
		if (campThroughInfo != null && campThroughInfo.curTollgateID == 1)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// 处理征战信息
	/// </summary>
	/// <param name="data"></param>
	private void HandleCampThroughInfo(NetEventData data)
	{
		if (data.head.uMsgErrno == (uint)PacketErrorCode.ERRNO_SUCCESS)
		{
			NGAckCampThroughInfo msg = new NGAckCampThroughInfo();
			CommonFunc.ReadMSGByStream(msg, data.buf);
			CheckAndDealPass(msg);
			// campThroughInfo and msg now refer to the same object, so the later edits through msg
			// also change the cached state.
			campThroughInfo = msg;

			if (campThroughInfo.isClearance == 2)
			{
				campThroughInfo.records.Clear();
				campThroughInfo.curTollgateID = (uint)startThroughID;
				campThroughInfo.isClearance = 0;
			}
			else
			{
				CampThrough currentThrough = DBStore.instance.getCampThrough((int)campThroughInfo.curTollgateID);
				for (int i = 0; i < msg.records.Count; i++)
				{
					// A record's pos is 1-based. For example, pos 3 gives idx 2, which must be
					// below CampThroughSceneComp.CARD_COUNT to count.
					int idx = msg.records[i].pos - 1;
					if (CampThroughSceneComp.CARD_COUNT > idx && idx >= 0 && currentThrough.ThroughID == msg.records[i].type)
		            {
						//出卡后重置当前关卡战斗关卡
		                msg.records.Clear();
		                msg.curTollgateID++;
		                break;
		            }
				}
			}

			// The records are cleared when exactly five remain after the adjustments above.
			if (campThroughInfo.records.Count == 5)
				campThroughInfo.records.Clear();
			PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			// The key joins the user ID, a literal and today's local date, so it changes each day
			// and is rebuilt on every info response.
			START_CAMPTHROUGH_KEY = playerProxy.playerBaseInfo.userID + "START_CAMPTHROUGH_KEY" + DateTime.Now.ToString("yyyy:MM:dd");
			SendNotification(ProtoCode.MSG_ACK_CAMP_THROUGH_INFO);
		}
	}

	/// <summary>
	/// 前往下一关
	/// </summary>
	public void GoToNextThrough()
	{
		// This advance is local only; the server is not contacted.
		CampThrough currentThrough = DBStore.instance.getCampThrough((int)campThroughInfo.curTollgateID);
		if (currentThrough != null)
		{
			if (currentThrough.NextCustomsID == 0)
			{
				// On the last tollgate (NextCustomsID 0) the tollgate stays put and only
				// isGetReward is reset.
				campThroughInfo.isGetReward = 0;
			}
			else
			{
				campThroughInfo.curTollgateID = (uint)currentThrough.NextCustomsID;
				campThroughInfo.records.Clear();
			}
			SendNotification(ProtoCode.MSG_ACK_CAMP_THROUGH_INFO);
		}
	}

	/// <summary>
	/// 获取开启并且已经通关的关卡
	/// </summary>
	/// <returns></returns>
	public SortedList<int, CampThrough> OpenAndPassCampThrough()
	{
		SortedList<int, CampThrough> dic = new SortedList<int, CampThrough>();
		if (campThroughInfo != null)
		{
			foreach (CampThrough cb in DBStore.instance.CampThroughDic().Values)
			{
				// The result keeps every table tollgate whose ID does not exceed the current one,
				// sorted by ID ascending; it is empty before the first info response.
				if (cb.ID <= campThroughInfo.curTollgateID)
					dic.Add(cb.ID, cb);
			}
		}
		return dic;
	}

	/// <summary>
	/// 获取总关卡数
	/// </summary>
	/// <returns></returns>
	public int TotalCampThrough()
    {
        // This counts table rows, independent of the player's progress.
        return DBStore.instance.CampThroughDic().Count;
    }

	/// <summary>
	/// 征战信息
	/// </summary>
	public void SendReqCampThroughInfo()
	{
		// This request has no body, and the reply is handled in HandleCampThroughInfo.
		Game.GetNetManager().SendProtocolToGS(null, (ushort)ProtoCode.MSG_REQ_CAMP_THROUGH_INFO, (byte)SceneType.eCampaign);
	}

	/// <summary>
	/// 开始征战
	/// </summary>
	/// <param name="tollgateID"></param>
	/// <param name="type"></param>
	/// <param name="pos"></param>
	public void SendReqStartCampThrough(uint tollgateID, byte type, byte pos)
	{
		// The tollgate, type and position are serialized into the request stream.
		MemoryStream env = CommonFunc.GetMSGStream(new NGReqStartCampThrough { type = type, pos = pos, tollgateID = tollgateID });
		Game.GetNetManager().SendProtocolToGS(env, (ushort)ProtoCode.MSG_REQ_START_CAMPTHROUGH, (byte)SceneType.eCampaign);
	}

	/// <summary>
	/// 请求增加征战次数
	/// </summary>
	/// <param name="costType">0：消耗元宝；1：消耗征战令 </param>
	public void SendReqOnceMoreNum(byte costType)
	{
		// The costType value is sent as given.
		MemoryStream env = CommonFunc.GetMSGStream(new NGReqOnceMoreNum { costType = costType });
		Game.GetNetManager().SendProtocolToGS(env, (ushort)ProtoCode.MSG_REQ_CAMPTHROUGH_ONCE_MORE, (byte)SceneType.eCampaign);
	}

	/// <summary>
	/// 重置征战
	/// </summary>
	public void SendReqResetCampThrough()
	{
		// The reply triggers the reset branch of HandleMSG, which recomputes the remaining
		// attempts.
		Game.GetNetManager().SendProtocolToGS(null, (ushort)ProtoCode.MSG_REQ_CAMPTHROUGH_RESET, (byte)SceneType.eCampaign);
	}

	/// <summary>
	/// 领取通关奖励
	/// </summary>
	public void SendReqGetClearanceReward()
	{
		// The reply triggers the clearance branch of HandleMSG.
		Game.GetNetManager().SendProtocolToGS(null, (ushort)ProtoCode.MSG_REQ_CAMPTHROUGH_CLEARANCE, (byte)SceneType.eCampaign);
	}
}
