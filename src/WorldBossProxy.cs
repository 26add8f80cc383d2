/*
 * Handles the client side of the world boss feature as a network proxy. HandleMSG routes each
 * subscribed message id to an Ack handler. The Req methods serialize a message and send it to the
 * game server. Each Ack handler parses its reply, updates cached state (base info, reward flags,
 * rank entries, gift list) and mostly sends a notification with the same id for listeners. The
 * rank board takes two round trips: ReqWBSSDamangeRank, then AckWBSSDamangeRank requests role
 * forms under session 64000, and AckRoleFormsInfo fills in show info and notifies 64009.
 * isGoingtoBoss is set by a battle request and cleared by a base-info reply or a battle commit.
 */
using System.IO;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;
using System.Collections.Generic;
using System;
#pragma warning disable 219
public class WorldBossProxy : NetProxy
{
	/// <summary>
	/// Lookup key for retrieving proxies from Facade, as PlayerProxy.NAME is used here.
	/// </summary>
	public static string NAME = "WorldBossProxy";

	/// <summary>
	/// Rank is filled only for the player's own entry, from the server and from GetRankInfoList;
	/// other entries keep it at zero.
	/// </summary>
	public class WorldBossRankInfo
	{
		public uint Id;
		public uint Score;
		public uint Rank;
		public RoleShowInfo info;
	}

	public bool isRecvData = false;
	public bool isShowFightReport = false;

	private List<WorldBossLevelRewardShow> uWorldBossLevelRewardShow;
	public WorldBossRankInfo SelfWorldBossRankInfo = null;
	private Dictionary<uint, WorldBossRankInfo> mWorldBossRankInfoDic = new Dictionary<uint, WorldBossRankInfo>();
	private bool isGoingtoBoss = false;
	/// <summary>
	/// ReqWBSSReward writes count 2 for each level it claims, and GetWorldBossHasGift looks for
	/// entries with count 1.
	/// </summary>
	private Dictionary<uint, IdCount> mAckWBSSRewardInfoDic = new Dictionary<uint, IdCount>();//玩家领取了那些奖励
	private NGAckWBossBaseInfo mNGAckWBossBaseInfo;
	private uint mNowRankPage = 0;
	List<IdCount> GiftList = new List<IdCount>(); 

	public long NextOpenTime = 0;

	#region 消息相关
	/// <summary>
	/// 45578 is the generic role-forms reply, used here to complete rank entries.
	/// </summary>
	private List<int> mListMSGInitersts = new List<int>()
	{
		64002, 64003, 64005,
		64007, 64009, 64011,
		64015, 45578
	};
	public override IList<int> ListMSGInterests()
	{
		return mListMSGInitersts;
	}

	public override void HandleMSG(CALNEREN.Interfaces.INotification notification)
	{
		// Each handler checks for null, which covers a body that is not a NetEventData.
		NetEventData data = notification.Body as NetEventData;
		switch (notification.ID)
		{
		case 64002:
			AckWBossBaseInfo(data);
			break;
		case 64003:
			NtyBossBorn(data);
			break;
		case 64005:
			AckFightwbossBattleGround(data);
			break;
		case 64007:
			AckFightwbossBattleCommit(data);
			break;
		case 64009:
			AckWBSSDamangeRank(data);
			break;
		case 64011:
			AckWBSSReward(data);
			break;
		case 64015:
			AckWBSSBuyFightTimes(data);
			break;

		case 45578:
			AckRoleFormsInfo(data);
			break;
		}
	}
	#endregion
	#region other

	/// <summary>
	/// Returns false when the player proxy is missing, the player's level is below the first value
	/// of config entry 14, NextOpenTime has not passed, or the time of day falls outside the boss
	/// window.
	/// </summary>
	public bool GetWorldBossIsOpen()
	{
		PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		if(mPlayerProxy == null)
			return false;
		if (DBStore.instance.WorldBossBaseDic()[14].Value[0] > mPlayerProxy.playerBaseInfo.level)
			return false;	
		if(Game.GetTimeManager().serverTime < NextOpenTime)
			return false;
		// The remainder by 86400 gives a second of the day; with a window of [43200, 46800], a
		// time of 45000 passes and 50000 fails, and both ends are inclusive.
		int time = Game.GetTimeManager().serverRemainTime() % 86400;
		List<int> BossTime = DBStore.instance.getWorldBossBase(1).Value;
		if(time < BossTime[0] || time > BossTime[1])
			return false; 
		
		return true;
	}

	public bool GetWorldBossHasGift()
	{
		List<IdCount> mIdCount = new List<IdCount>(GetRewardInfoDic().Values);
		foreach(IdCount Itder in mAckWBSSRewardInfoDic.Values)
		{
			// GetRewardInfoDic returns the same dictionary being iterated, so this is true as soon
			// as any entry has count 1.
			if(GetRewardInfoDic().ContainsKey(Itder.id) && GetRewardInfoDic()[Itder.id].count == 1)
				return true;
		}
		return false;
	}

	List<WorldBossLevelRewardShow> GetListFormXML()
	{
		List<WorldBossLevelRewardShow> ResultList = new List<WorldBossLevelRewardShow>();
		foreach(WorldBossLevelRewardShow Itder in DBStore.instance.WorldBossLevelRewardShowDic().Values)
		{
			// Requires the base info to have arrived; rows are kept only for the current boss id.
			if(Itder.BossId == GetNGAckWBossBaseInfo().bossid)
				ResultList.Add(Itder);
		}
		return ResultList;
	}

	public List<WorldBossRankInfo> GetRankInfoList()
	{
		List<WorldBossRankInfo> mRankInfoList = new List<WorldBossRankInfo>(mWorldBossRankInfoDic.Values);
		mRankInfoList.Sort(CompareList);
		// SelfWorldBossRankInfo must be non-null; its Rank is overwritten with a 1-based position
		// only when its id is among the dictionary entries.
		for(int i = 0 ; i < mRankInfoList.Count; i ++)
		{
			if(SelfWorldBossRankInfo.Id == mRankInfoList[i].Id)
				SelfWorldBossRankInfo.Rank = (uint)(i + 1);
		}
		return mRankInfoList;
	}

	private int CompareList(WorldBossRankInfo pItemA, WorldBossRankInfo pItemB)
	{
		// Comparing B to A sorts by score in descending order; List.Sort does not keep the order
		// of equal scores.
		return pItemB.Score.CompareTo(pItemA.Score);
	}

	public Dictionary<uint,IdCount> GetRewardInfoDic()
	{
		return mAckWBSSRewardInfoDic;
	}

	public NGAckWBossBaseInfo GetNGAckWBossBaseInfo()
	{
		return mNGAckWBossBaseInfo;
	}

	public List<IdCount> GetGiftList()
	{
		return this.GiftList;
	}
	#endregion
	#region req and ack
	//情求最基本的世界BOSS信息
	public static void ReqWBossBaseInfo()
	{
		Game.GetNetManager().SendProtocolToGS(null, 64001, 4);
	}
	private void AckWBossBaseInfo(NetEventData data)
	{
		// Any base-info reply, success or error, ends the pending battle trip, which changes how
		// NtyBossBorn reacts.
		isGoingtoBoss = false;
		if (data != null)
		{
			if (data.head.uMsgErrno == 0)
			{
				NGAckWBossBaseInfo value = new NGAckWBossBaseInfo();
				CommonFunc.ReadMSGByStream<NGAckWBossBaseInfo>(value,data.buf);
				mNGAckWBossBaseInfo= value;
				// remainTimeSec is relative, so it is converted to an absolute server time for
				// GetWorldBossIsOpen.
				NextOpenTime = (long)(Game.GetTimeManager().serverTime + mNGAckWBossBaseInfo.remainTimeSec);
				mAckWBSSRewardInfoDic.Clear();
				// The reward flags are rebuilt wholesale from the server list, which replaces any
				// local count 2 marks.
				value.GifList.ForEach(x=>
				                      {
										mAckWBSSRewardInfoDic[x.id] = x;
				                      });
				this.SendNotification(64002);
			}
			else
			{
				// Listeners still receive 64002 and must handle GetNGAckWBossBaseInfo returning
				// null.
				mNGAckWBossBaseInfo = null;
				this.SendNotification(64002);
			}
		}
	}
	//被postman推送过来，通知GC世界BOSS开启了
	private void NtyBossBorn(NetEventData data)
	{
		if (data != null)
		{
			// While a battle request is pending, a boss-born push resets the UI to the main scene
			// with the world boss window and a confirmation; otherwise base info is requested
			// again.
			if(isGoingtoBoss)
			{
				Game.GetUIManager().CloseAllWndExceptTop();
				Game.GetScenesManager().ChangeScene(MainScene.NAME, null); 
				Game.GetUIManager().OpenWnd(MainSceneWnd.NAME, false, false, null, EUILayer.MaxLayer);			 						
				Game.GetUIManager().OpenWnd(PlayerWorldBossWnd.NAME, true, false, null, EUILayer.MaxLayer);
				ErrorCodeWnd.OpenSecondaryConfirmation("[825B34]"+Game.GetLanguageByKey("Des0xF20c"), null, false);                         
			}
			else
			 if (data.head.uMsgErrno == 0)
			{
				GSNtyBossBorn bossBorn = new GSNtyBossBorn();
				CommonFunc.ReadMSGByStream<GSNtyBossBorn>(bossBorn,data.buf);
				ReqWBossBaseInfo();
			}
			
		}

	}
	public void ReqFightwbossBattleGround(List<uint> form)
	{
		// Requires base info to be loaded for bossid; the flag stays set until a commit or a
		// base-info reply.
		isGoingtoBoss = true;
		form.ForEach(x=>{Debug.Log(x);});
		NGReqFightwbossBattleGround msg = new NGReqFightwbossBattleGround();

		form.ForEach(x=>msg.form.Add(x));

		msg.wbossid = mNGAckWBossBaseInfo.bossid;

		System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqFightwbossBattleGround>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, 64004, 4);
		stream = null;
		msg = null;
	}
	//请求战斗结果
	private void AckFightwbossBattleGround(NetEventData data)
	{
		if (data != null)
		{
			// The raw reply is forwarded to listeners, who parse it themselves.
			this.SendNotification(64005,data);
		}
	}
	//提交战斗结果
	public void ReqFightwbossBattleCommit(byte[] buf)
	{
		isGoingtoBoss = false;
		NGReqFightwbossBattleCommit msg = new NGReqFightwbossBattleCommit();
		msg.bufLen = (ushort)buf.Length;
		msg.buf = buf;
		msg.wbossid = mNGAckWBossBaseInfo.bossid;
		System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqFightwbossBattleCommit>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, 64006, 4);
		stream = null;
		msg = null;
	}

	private void AckFightwbossBattleCommit(NetEventData data)
	{
		if (data != null)
		{
			// On success the reply is parsed but no notification is sent; only an error sends
			// 64007, and without data.
			if(data.head.uMsgErrno == 0)
			{
				NGAckFightwbossBattleCommit value = new NGAckFightwbossBattleCommit();
				CommonFunc.ReadMSGByStream<NGAckFightwbossBattleCommit>(value,data.buf);
			}
			else
				this.SendNotification(64007);
			
		}
	}

	//请求伤害排行榜 
	public void ReqWBSSDamangeRank(bool bol = false)
	{
		NGReqWBSSDamangeRank msg = new NGReqWBSSDamangeRank();
		// Passing true clears the cached board and restarts from page 0; otherwise the next page
		// after the last reply is requested.
		if(bol)
		{
			mWorldBossRankInfoDic.Clear();
			mNowRankPage = 0;
		}
		// The ack stores 10086 once the last page is seen, which stops further requests until a
		// reset.
		if(mNowRankPage == 10086)
			return;
		msg.pageindex = mNowRankPage; //0开始
		System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqWBSSDamangeRank>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, 64008, 4);
		stream = null;
		msg = null;
	}

	private void AckWBSSDamangeRank(NetEventData data)
	{
		if (data != null)
		{
			if(data.head.uMsgErrno == 0)
			{
				NGAckWBSSDamangeRank value = new NGAckWBSSDamangeRank();
				CommonFunc.ReadMSGByStream<NGAckWBSSDamangeRank>(value,data.buf);
				
				//排行榜
				mNowRankPage = value.pageindex + 1;
				
				List<RoleFormReqForms> uids = new List<RoleFormReqForms>();
				
				// 职业，装备信息
				PlayerProxy mPlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				for(int i =0 ; i < value.getstarrank.Count; i ++)
				{
					// The player's own row is removed from the page and kept separately, so its id
					// is the first entry in the role-form request.
					if(value.getstarrank[i].uid == mPlayerProxy.playerBaseInfo.userID)
					{
						WorldBossRankInfo dr = new WorldBossRankInfo();
						dr.Id = value.getstarrank[i].uid;
						dr.Score = value.getstarrank[i].score;
						dr.Rank = value.getstarrank[i].rank;
						
						SelfWorldBossRankInfo = dr;
						
						RoleFormReqForms item = new RoleFormReqForms();
						item.dwUserId = dr.Id;
						uids.Add(item);
						value.getstarrank.RemoveAt(i);
						break;
					}
				}
				// Known players only get their score updated and are not asked for show info
				// again; a uid of 0 is stored but never requested.
				value.getstarrank.ForEach(x=>{
				{
					if(mWorldBossRankInfoDic.ContainsKey(x.uid))
					{
						mWorldBossRankInfoDic[x.uid].Score = x.score;
					}
					else
					{
						WorldBossRankInfo dr = new WorldBossRankInfo();
						dr.Id = x.uid;
						dr.Score = x.score;
						mWorldBossRankInfoDic[x.uid] = (dr);
						
						RoleFormReqForms item = new RoleFormReqForms();
						item.dwUserId = x.uid;
						if(item.dwUserId != 0)
							uids.Add(item);
					}
				}});
				// A later page with at most one row left after removing the player's own row ends
				// paging without a role-form request, so no 64009 is sent for it.
				if(value.getstarrank.Count <= 1 && value.pageindex != 0)
				{
					mNowRankPage = 10086;
					return;
				}
				else
					ReqRoleFormsInfo(64000, uids, 1);
			}
		}
	}
	/// <summary>
	/// The server echoes dwSessionId, and AckRoleFormsInfo only handles replies carrying 64000.
	/// </summary>
	private static void ReqRoleFormsInfo( uint dwSessionId , List<RoleFormReqForms> forms , byte byShowInfoOnly = 0)
	{
		NGReqRoleFormsInfo form = new NGReqRoleFormsInfo();
		form.dwSessionId = dwSessionId;
		form.byShowInfoOnly = byShowInfoOnly;
		for(int i = 0; i < forms.Count; i++)
		{
			form.vecUserId.Add(forms[i]);
		}
		System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqRoleFormsInfo>(form);
		Game.GetNetManager().SendProtocolToGS(stream, 45577 , 4);
		form = null;
		stream = null;
	}

	private void AckRoleFormsInfo(NetEventData data)
	{
		if(data != null)
		{
			if(data.head.uMsgErrno == 0)
			{
				NGAckRoleFormsInfo value = new NGAckRoleFormsInfo();
				CommonFunc.ReadMSGByStream<NGAckRoleFormsInfo>(value,data.buf);
				if(value.dwSessionId == 64000)
				{
					// The player's entry is matched only when it is the reply's first element and
					// its id matches.
					if(SelfWorldBossRankInfo != null && value.vecShowInfoWithForms.Count > 0 && value.vecShowInfoWithForms[0].dwUserId == SelfWorldBossRankInfo.Id)
					{
						SelfWorldBossRankInfo.info = value.vecShowInfoWithForms[0].showInfo;
						value.vecShowInfoWithForms.RemoveAt(0);
					}
					// Every returned user id must already be a key in mWorldBossRankInfoDic, or
					// the indexer throws.
					value.vecShowInfoWithForms.ForEach(x=>{mWorldBossRankInfoDic[x.dwUserId].info = x.showInfo;});		
					this.SendNotification(64009);
				}
			}
		}

	}

	//请求奖励
	public void ReqWBSSReward(List<uint> lv)
	{
		NGReqWBSSReward msg = new NGReqWBSSReward();
		lv.ForEach(x=>msg.lv.Add(x));
		// Levels are marked as claimed (count 2) as soon as the request is sent, before the server
		// replies.
		msg.lv.ForEach(x=>{IdCount value = new IdCount();
			            value.id = x; 
			            value.count = 2; 
			            mAckWBSSRewardInfoDic[x] = value;});
		System.IO.MemoryStream stream = CommonFunc.GetMSGStream<NGReqWBSSReward>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, 64010, 4);
		stream = null;
		msg = null;
	}
	
	private void AckWBSSReward(NetEventData data)
	{
		if (data != null)
		{
			if(data.head.uMsgErrno == 0)
			{
				NGAckWBSSReward value = new NGAckWBSSReward();
				CommonFunc.ReadMSGByStream<NGAckWBSSReward>(value,data.buf);
			
				// Replaces the whole gift list with the rewards from this reply; GetGiftList
				// returns this same list object.
				GiftList = value.reward;
				this.SendNotification(64011);
			}
		}
	}
	
	//购买战斗次数
	public void ReqWBSSBuyFightTimes()
	{
		GSTReqWBSSBuyFightTimes msg = new GSTReqWBSSBuyFightTimes();
		// Each request buys exactly one extra fight.
		msg.buytimes = 1;
		System.IO.MemoryStream stream = CommonFunc.GetMSGStream<GSTReqWBSSBuyFightTimes>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, 64014, 4);
		stream = null;
		msg = null;
	}
	private void AckWBSSBuyFightTimes(NetEventData data)
	{
		if (data != null)
		{
			if(data.head.uMsgErrno == 0)
			{
				NGAckWBSSBuyFightTimes value = new NGAckWBSSBuyFightTimes();
				CommonFunc.ReadMSGByStream<NGAckWBSSBuyFightTimes>(value,data.buf);
				// The cached counts are updated locally instead of requesting base info again, so
				// mNGAckWBossBaseInfo must be loaded.
				mNGAckWBossBaseInfo.remainfightcount++;
				mNGAckWBossBaseInfo.buytimes++;
				this.SendNotification(64015);
			}
		}
	}
	#endregion
}
