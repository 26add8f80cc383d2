/*
 * Client-side network proxy for the mine and resource-war feature. Request methods serialize a
 * protocol message and send it encrypted to the game server. HandleMSG routes each acknowledgement
 * to a handler that decodes the body, updates local dictionaries and raises a notification for
 * views. Two sets of state live side by side: the mine list in mNewCampResDataDic, with upgrades
 * in progress mirrored in CampResLvUpIngDic, and the resource-war state held in mMineInfoDic, the
 * opponent dictionaries and the match data. Several send methods store the id they sent in a field
 * because the matching handler reads it back instead of reading the reply, so a request must come
 * before its acknowledgement. The defence-lineup view is filled in two round trips: the ground
 * reply triggers a role-form request, and only that second reply raises the ground notification.
 */
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public class CampResProxy : NetProxy
{
	public static string NAME = "CampResProxy";
	private uint m_sendReqCampActRoleRank_version = 0;

	/// <summary>
	/// Only the version counter, the two ranking lists, the mine-role pairs, the role-info
	/// dictionary and campResDic are cleared; the mine dictionaries, match data and opponent
	/// dictionaries keep their entries.
	/// </summary>
	public void Reset ()
	{
		m_sendReqCampActRoleRank_version = 0;
		m_campRankings.Clear ();
		m_roleRankings.Clear ();

		m_campMineRolePairs.Clear ();

		m_campResRoleInfos.Clear ();

		campResDic.Clear ();
	}

	public const ushort c_resActId = 3;

	public ulong ReTime = 0;
	public ulong TotalTime = 0;
	public List<NGTCampMineZoneState> m_campStates = new List<NGTCampMineZoneState> ();
	public bool IsCampDataReached = false;
	public bool IsPlayerDataReached = false;

	public List<NGTCampMineZoneState> CampStates {
		get { return m_campStates; }
	}

	private List<NGCampScore> m_campRankings = new List<NGCampScore> ();

	public List<NGCampScore> CampRankings {
		get { return m_campRankings; }
	}

	private List<NGRoleScore> m_roleRankings = new List<NGRoleScore> ();

	public List<NGRoleScore> RoleRankings {
		get { return m_roleRankings; }
	}

	private NGAckCampMineJoin m_campMineJoin = null;

	public NGAckCampMineJoin PropCampMineJoin {
		get { return m_campMineJoin; }
	}

	private Dictionary<uint, NGTMineRolePair> m_campMineRolePairs = new Dictionary<uint, NGTMineRolePair> ();

	public Dictionary<uint, NGTMineRolePair> PropCampMineRolePairs {
		get { return m_campMineRolePairs; }
	}

	private Dictionary<uint, NGTCampResRoleInfo> m_campResRoleInfos = new Dictionary<uint, NGTCampResRoleInfo> ();

	public Dictionary<uint, NGTCampResRoleInfo> PropCampResRoleInfos {
		get { return m_campResRoleInfos; }
	}

	public Dictionary<uint, RoleShowInfo> campResDic = new Dictionary<uint, RoleShowInfo>();

	private NGAckCampMineRob m_campMineRob = null;

	public NGAckCampMineRob PropCampMineRob {
		get { return m_campMineRob; }
	}

	private bool isInFightReq = false;

	/// <summary>
	/// 挑战矿山时，记录战报。
	/// </summary>
	public uint battleMid = 1;

	/// <summary>
	/// Keyed by mine id; AckMineList and AckMineUnlock add or replace entries, and nothing in this
	/// class removes them.
	/// </summary>
	public Dictionary<uint,NewCampResData> mNewCampResDataDic = new Dictionary<uint, NewCampResData> ();	//新版资源战矿山信息


	/// <summary>
	/// Holds the same NewCampResData objects as mNewCampResDataDic for mines whose upgrade end time
	/// was in the future when recorded, so changing an entry here also changes the main dictionary.
	/// </summary>
	public Dictionary<uint,NewCampResData> CampResLvUpIngDic = new Dictionary<uint, NewCampResData>();
	/// <summary>
	/// Mine id of the last harvest request, read by the harvest failure path because that path does
	/// not decode the reply.
	/// </summary>
	uint saveid;
	public NGAckMineHarvest NGAckMineHarvest;

	/// <summary>
	/// Gates the debug logs in the resource-war send methods.
	/// </summary>
	private bool logbol;

	/// <summary>
	/// ListMSGInterests returns this list, and HandleMSG has one case for each of its ten ids.
	/// </summary>
	private List<int> mListMSGInitersts = new List<int> { ProtoIndexs.NGAckMineList, ProtoIndexs.NGAckMineUnlock, ProtoIndexs.NGAckMineHarvest, ProtoIndexs.NGAckMineLevelUp, ProtoIndexs.NGAckMineSpeedUp,
		ProtoIndexs.GSTAckMatchMineCampRes, ProtoIndexs.GSTAckGroundCampRes, NetServiceDefine.NGAckRolesFormInfo, ProtoIndexs.GSTAckBattleCampRes, ProtoIndexs.GSTAckCommitCampRes };

	public override IList<int> ListMSGInterests ()
	{
		return mListMSGInitersts;
	}

	public override void HandleMSG (INotification notification)
	{
		// The cast yields null when the body is not NetEventData; most handlers check for null,
		// but HandleAckRolesFormInfo reads data.head directly.
		NetEventData data = notification.Body as NetEventData;

		switch (notification.ID) {
			#region new camp res
		case (int)ProtoIndexs.NGAckMineList: {
				this.AckMineList (data);
			}
			break;
		case (int)ProtoIndexs.NGAckMineUnlock: {
				this.AckMineUnlock (data);

			}
			break;
		case (int)ProtoIndexs.NGAckMineHarvest: {
				this.AckMineHarvest (data);
			}
			break;
		case (int)ProtoIndexs.NGAckMineLevelUp: {
				this.AckMineLevelUp (data);
			}
			break;
		case (int)ProtoIndexs.NGAckMineSpeedUp: {
				this.AckMineSpeedUp (data);
			}
			break;
			#endregion
		case (int)ProtoIndexs.GSTAckMatchMineCampRes:
			this.RetrunAckMatchMine (data);
			break;
		case (int)ProtoIndexs.GSTAckGroundCampRes:
			this.RetrunAckGround (data);
			break;
		case NetServiceDefine.NGAckRolesFormInfo:
			this.HandleAckRolesFormInfo (data);
			break;
		case (int)ProtoIndexs.GSTAckBattleCampRes:
			this.RetrunAckBattle (data);
			break;
		case (int)ProtoIndexs.GSTAckCommitCampRes:
			this.RetrunAckCommit (data);
			break;
		}
	}

	/// <summary>
	/// True when the player reaches the level in the first value of mine base row 1 and some mine
	/// can be upgraded or has a full store. Before checking, finished upgrades are applied: a mine
	/// in CampResLvUpIngDic whose leveluptime has passed is dropped from it and gains a level.
	/// Calling this method therefore also advances local levels.
	/// </summary>
	public bool IsShowMine()
	{
		PlayerProxy pProxy = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		if (pProxy.playerBaseInfo.level >= DBStore.instance.getMineBase (1).Value[0]) {

			
			foreach(var item in mNewCampResDataDic.Values)
			{
				// Example: with leveluptime 1000 and server time 1005, the mine leaves the
				// upgrading set and leve goes from 2 to 3; at server time 999 it stays upgrading.
				if(CampResLvUpIngDic.ContainsKey(item.id)&&item.leveluptime<=(uint)Game.GetTimeManager().serverTimeLkTest)
				{
					CampResLvUpIngDic.Remove(item.id);
					item.leve++;
				}
			}

			foreach(var item in mNewCampResDataDic.Values)
			{	

				var production = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(item.id),(int)item.leve);
				var next = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(item.id),(int)item.leve+1);

				// A mine counts as upgradable when a next-level row exists, no upgrade is running
				// (leveluptime already passed), the player meets the current row's required level,
				// and the player has at least the first upgrade cost in silver.
				if (next!=null&&item.leveluptime < (uint)Game.GetTimeManager().serverTimeLkTest
					&& pProxy.playerBaseInfo.level >= production.RequiredLv 
					&& pProxy.playerBaseInfo.silver >= production.UpgradeCost[0].count) {
					
					return true;
				}
				// The store counts as full once harvesttime plus MaxTime is earlier than server
				// time; for example, a mine harvested at 100 with MaxTime 50 reports true from
				// time 151.
				if (production != null && item.harvesttime + production.MaxTime < (uint)Game.GetTimeManager().serverTimeLkTest) {

					return true;
				}
			}
		}
		return false;
	}

	#region new camp res

	public void ReqMineList()
	{
		Game.GetNetManager().SendProtocolToGS(null, (int)(ProtoIndexs.NGReqMineList), PkgHelper.PKG_ENCRYPT);
	}

	private void AckMineList(NetEventData data)
	{
		
		if (data != null && data.head.uMsgErrno == PkgHelper.RESULT_OK) {
			NGAckMineList msg = new NGAckMineList ();
			CommonFunc.ReadMSGByStream (msg, data.buf);


			// For each mine, any stale upgrading entry is dropped and re-added only if the new
			// leveluptime is still ahead, and then the main entry is replaced. Mines absent from
			// the list stay in mNewCampResDataDic.
			msg.list.ForEach (x => {
				if(CampResLvUpIngDic.ContainsKey(x.id))
				{
					CampResLvUpIngDic.Remove(x.id);
				}
				if(x.leveluptime>(uint)Game.GetTimeManager().serverTimeLkTest)
				{
					CampResLvUpIngDic[x.id]=x;
				}
				mNewCampResDataDic [x.id] = x;
			});

			this.SendNotification (ProtoIndexs.NGAckMineList);
		}
	}

	public void ReqMineUnlock(uint mineid)
	{
		NGReqMineUnlock param = new NGReqMineUnlock ();
		param.mineid = mineid;
		MemoryStream stream = CommonFunc.GetMSGStream(param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)(ProtoIndexs.NGReqMineUnlock), PkgHelper.PKG_ENCRYPT);
	}

	private void AckMineUnlock(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == PkgHelper.RESULT_OK) {
			NGAckMineUnlock msg=new NGAckMineUnlock();
			CommonFunc.ReadMSGByStream (msg,data.buf);
			// A newly unlocked mine starts at level 1 with no speed-up or upgrade, taking only its
			// harvest time from the reply.
			NewCampResData newdata=new NewCampResData();
			newdata.id=msg.mineid;
			newdata.leve=1;
			newdata.speedtime=0;
			newdata.harvesttime=msg.harvesttime;
			newdata.leveluptime=0;
			mNewCampResDataDic[newdata.id]=newdata;
			this.SendNotification (ProtoIndexs.NGAckMineUnlock);
		}
	}

	public void ReqMineHarvest(uint mineid)
	{
		// Kept for the failure branch of AckMineHarvest, which cannot read the mine id from the
		// reply.
		saveid=mineid;



		NGReqMineHarvest param = new NGReqMineHarvest ();
		param.mineid = mineid;
		MemoryStream stream = CommonFunc.GetMSGStream(param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)(ProtoIndexs.NGReqMineHarvest), PkgHelper.PKG_ENCRYPT);
	}

	private void AckMineHarvest(NetEventData data)
	{
		if (data != null) {

			if(data.head.uMsgErrno == PkgHelper.RESULT_OK)
			{
				NGAckMineHarvest msg = new NGAckMineHarvest ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				NGAckMineHarvest=msg;
				// The indexer throws if the mine id is not already in mNewCampResDataDic, so the
				// list or unlock reply must have arrived first.
				mNewCampResDataDic [msg.mineid].harvesttime=msg.harvesttime;

				this.SendNotification(ProtoIndexs.NGAckMineHarvest);
			}else{
				// On an error code only a debug line is logged, built from the mine stored by the
				// last ReqMineHarvest; nothing is updated and no notification is raised.
				NewCampResData newdata = mNewCampResDataDic [saveid];

				var production = DBStore.instance.getMineProductionbyMineTypeAndLevel(GetTypeByMineid(newdata.id),(int)newdata.leve);
				Debug.Log("cd = "+((uint)Game.GetTimeManager().serverTimeLkTest-newdata.harvesttime-production.DropRatio)+"上次收取时间 = "+newdata.harvesttime+"CD = "+production.DropRatio+"当前时间 = "+(uint)Game.GetTimeManager().serverTimeLkTest);

			}
		}
	}
	/// <summary>
	/// Maps a mine id to its type through the mine unlock table; unknown ids log an error and fall
	/// back to type 1 so production lookups still run.
	/// </summary>
	private int GetTypeByMineid(uint id)
	{

		if (DBStore.instance.MineUnlockDic().ContainsKey((int)id)) {
			return DBStore.instance.MineUnlockDic () [(int)id].Type;
		} else {
			Debug.LogError("MineId Error id = "+id);
			return 1;
		}
	}

	public void ReqMineLevelUp(uint mineid)
	{
		NGReqMineLevelUp param = new NGReqMineLevelUp ();
		param.mineid = mineid;
		MemoryStream stream = CommonFunc.GetMSGStream(param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)(ProtoIndexs.NGReqMineLevelUp), PkgHelper.PKG_ENCRYPT);
	}

	private void AckMineLevelUp(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == PkgHelper.RESULT_OK) {
			NGAckMineLevelUp msg = new NGAckMineLevelUp ();
			CommonFunc.ReadMSGByStream (msg, data.buf);
			// The end time is always stored, but the mine joins CampResLvUpIngDic only if that end
			// is still ahead of server time. IsShowMine later raises the level once that time
			// passes; an end time already reached adds no level locally.
			mNewCampResDataDic [msg.mineid].leveluptime = msg.endtime;
			if(msg.endtime>(uint)Game.GetTimeManager().serverTimeLkTest)
			{
				CampResLvUpIngDic[mNewCampResDataDic [msg.mineid].id]=mNewCampResDataDic [msg.mineid];
			}
			this.SendNotification (ProtoIndexs.NGAckMineLevelUp);
		}
	}

	public void ReqMineSpeedUp(uint mineid,uint type)
	{
		NGReqMineSpeedUp param=new NGReqMineSpeedUp();
		param.mineid = mineid;
		param.type = type;
		MemoryStream stream=CommonFunc.GetMSGStream(param);
		Game.GetNetManager ().SendProtocolToGS (stream, (int)(ProtoIndexs.NGReqMineSpeedUp), PkgHelper.PKG_ENCRYPT);
	}

	private void AckMineSpeedUp(NetEventData data)
	{
		if (data != null && data.head.uMsgErrno == PkgHelper.RESULT_OK) {
			NGAckMineSpeedUp msg=new NGAckMineSpeedUp();
			CommonFunc.ReadMSGByStream(msg,data.buf);
			mNewCampResDataDic [msg.mineid].speedtime = msg.speedtime;
			this.SendNotification (ProtoIndexs.NGAckMineSpeedUp);
		}
	}
	/// <summary>
	/// Gets the mine production info.  矿山生产数量
	/// </summary>
	/// <returns>The mine production info.</returns>
	public CampMineProduction GetMineProductionInfo (uint MineType = 1)//矿山类型
	{
		// Scans the production table for the first row whose MineType matches and whose
		// PlayerLevel equals the player's level exactly, and returns null if no row matches.
		PlayerProxy pProxy = Facade.RetrieveProxy (PlayerProxy.NAME) as PlayerProxy;
		PlayerBaseInfo pBaseInfo = pProxy.playerBaseInfo;
		Dictionary<int, CampMineProduction> item = DBStore.instance.CampMineProductionDic ();
		foreach (CampMineProduction x in item.Values) {
			if (x.MineType == MineType && pBaseInfo.level == x.PlayerLevel) {	//矿山类型匹配，玩家等级匹配
				return x;
			}
		}
		return null;
	}

	#endregion

	#region 资源战协议

	/// <summary>
	/// 发送　请求玩家资源战详细信息
	/// </summary>
	public void SendReqMineInfo()
	{
		if (logbol) {
			Debug.Log("请求玩家矿山信息");
		}

		Game.GetNetManager().SendProtocolToGS (null, (int)ProtoIndexs.GSTReqMineInfo, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回玩家资源战详细信息
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckMineInfo(NetEventData data)
	{
		// Merges the mines into mMineInfoDic by id without clearing it first, and stores the free
		// speed-up count and protection time from the reply.
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckMineInfo msg = new GSTAckMineInfo ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				msg.mines.ForEach (x => {
					mMineInfoDic[x.id] = x;
				});
				freeUpLvtimeNum = msg.freeUpLvtime;
				mProtectionTime = msg.be_rob_time;

				Debug.Log("矿山列表数"+msg.mines.Count);
				this.SendNotification (ProtoIndexs.GSTAckMineInfo);
			} else {
				Debug.LogWarning("失败："+data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// 发送　请求解锁某个矿山
	/// </summary>
	/// <param name="mid">Mid.</param>
	public void SendReqUnlockMine(uint mid,uint type)
	{
		if (logbol) {
			Debug.Log("发送解锁某个矿山,矿山id = "+mid+"解锁类型 = "+type);
		}
		GSTReqUnlockMine param = new GSTReqUnlockMine ();
		param.mid = mid;
		param.type = type;
		MemoryStream stream = CommonFunc.GetMSGStream (param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)ProtoIndexs.GSTReqUnlockMine, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求解锁某个矿山
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckUnlockMine(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckUnlockMine msg = new GSTAckUnlockMine ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				mMineInfoDic [msg.detail.id] = msg.detail;
				// The reward clock starts at the local server time when the unlock reply is
				// handled.
				mMineInfoDic [msg.detail.id].last_reward_time = (uint)Game.GetTimeManager().serverTimeLkTest;
				this.SendNotification (ProtoIndexs.GSTAckUnlockMine);
			} else {
				Debug.LogWarning("失败："+data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// 发送　请求矿山的奖励
	/// </summary>
	/// <param name="mid">Mid.</param>
	public void SendReqMineReward(uint mid)
	{
		// Stored in the same field that SendReqSpeedMine uses, so a speed-up reply handled after
		// this call applies to this mine id.
		mSendReqSpeedMinemid = mid;
		if (logbol) {
			Debug.Log("发送获取矿山奖励,矿山id = "+mid);
		}
		GSTReqMineReward param = new GSTReqMineReward ();
		param.mid = mid;
		MemoryStream stream = CommonFunc.GetMSGStream (param);
		if (mMineInfoDic.ContainsKey (mid)) {
			
			// The reward time is stamped locally before any reply arrives; the failure branch of
			// RetrunAckMineReward re-requests full mine info.
			mMineInfoDic [mid].last_reward_time = (uint)Game.GetTimeManager().serverTimeLkTest;
		}


		Game.GetNetManager().SendProtocolToGS(stream, (int)ProtoIndexs.GSTReqMineReward, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求矿山的奖励
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckMineReward(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckMineReward msg = new GSTAckMineReward ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				// The reward list is replaced, and the notification is sent before the mine's item
				// and reward times are copied from the reply.
				mMineRewardList = msg.Rewards;
				this.SendNotification (ProtoIndexs.GSTAckMineReward);
				if (mMineInfoDic.ContainsKey (msg.mid)) {
					mMineInfoDic [msg.mid].last_item_time = msg.last_item_time;
					mMineInfoDic [msg.mid].last_reward_time = msg.last_reward_time;
				}
			} else {
				// Re-fetching all mine info brings back the server's reward time in place of the
				// early local stamp set in SendReqMineReward.
				SendReqMineInfo ();
				Debug.LogWarning("失败："+data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// 发送　请求改变矿山产出类型
	/// </summary>
	/// <param name="mid">Mid.</param>
	/// <param name="type">Type.</param>
	public void SendReqChangeType(uint mid,uint type)
	{
		if (logbol) {
			Debug.Log("发送改变矿山产出类型,矿山id = "+mid+"产出类型 = "+type);
		}
		GSTReqChangeType param = new GSTReqChangeType ();
		param.mid = mid;
		param.type = type;
		MemoryStream stream = CommonFunc.GetMSGStream (param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)ProtoIndexs.GSTReqChangeType, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求改变矿山产出类型
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckChangeType(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckChangeType msg = new GSTAckChangeType ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				// An unknown mine id is only logged, and the notification is still raised.
				if (mMineInfoDic.ContainsKey (msg.mid)) {
					mMineInfoDic [msg.mid].type = msg.type;
				} else {
					Debug.LogWarning ("没有该矿山Id！" + msg.mid);
				}			
				this.SendNotification (ProtoIndexs.GSTAckChangeType);
			} else {
				Debug.LogWarning("失败："+data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// 发送　请求加速矿山产出
	/// </summary>
	/// <param name="mid">Mid.</param>
	public void SendReqSpeedMine(uint mid,uint type)
	{
		// The mine id and type are stored because RetrunAckSpeedMine reads them, not the reply, to
		// decide which mine to extend and by how much.
		mSendReqSpeedMinemid = mid;
		mSendReqSpeedMinetype = type;
		if (logbol) {
			Debug.Log("发送加速矿山产出,矿山id = "+mid+"产出类型 = "+type);
		}
		GSTReqSpeedMine param = new GSTReqSpeedMine ();
		param.mid = mid;
		param.id = type;
		MemoryStream stream = CommonFunc.GetMSGStream (param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)ProtoIndexs.GSTReqSpeedMine, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求加速矿山产出
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckSpeedMine(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckSpeedMine msg = new GSTAckSpeedMine ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				if (mMineInfoDic.ContainsKey (mSendReqSpeedMinemid)) {

					// 矿山加速时间直接增加，不重置。
					if (mMineInfoDic [mSendReqSpeedMinemid].speed_end_time == 0 || (uint)Game.GetTimeManager ().serverTimeLkTest > mMineInfoDic [mSendReqSpeedMinemid].speed_end_time) {
						mMineInfoDic [mSendReqSpeedMinemid].speed_end_time = (uint)Game.GetTimeManager ().serverTimeLkTest;
					}
					mMineInfoDic [mSendReqSpeedMinemid].speed_end_time += (uint)DBStore.instance.CampMineUpgradeDic () [(int)mSendReqSpeedMinetype].LastTime;

					if (mMineInfoDic [mSendReqSpeedMinemid].last_item_time == 0) {
						mMineInfoDic [mSendReqSpeedMinemid].last_item_time = (uint)Game.GetTimeManager ().serverTimeLkTest;
					}
				}
				// The free speed-up count drops only for type 1 and never goes below zero.
				if (freeUpLvtimeNum >0 && mSendReqSpeedMinetype == 1) {
					freeUpLvtimeNum--;
				}

				this.SendNotification (ProtoIndexs.GSTAckSpeedMine);
			} else {
				Debug.LogWarning("失败："+data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// 发送　请求矿山防守记录
	/// </summary>
	public void SendReqMineDefRecord()
	{
		Game.GetNetManager().SendProtocolToGS(null, (int)ProtoIndexs.GSTReqMineDefRecordCampRes, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求矿山防守记录
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckMineDefRecord(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckMineDefRecordCampRes msg = new GSTAckMineDefRecordCampRes ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				mMineDefRecordList = msg.records;
				// CompareList compares the second argument's time with the first's, so the list
				// ends up sorted newest first.
				mMineDefRecordList.Sort (CompareList);
				this.SendNotification (ProtoIndexs.GSTAckMineDefRecordCampRes);
			} else {
				Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}

	}
	/// <summary>
	/// For records with times 10 and 20, CompareList(record10, record20) returns 1, so the later
	/// record sorts first.
	/// </summary>
	int CompareList(STDefendRecordCampRes b,STDefendRecordCampRes a)
	{
		return a.recordtime.CompareTo(b.recordtime);
	}
	/// <summary>
	/// 发送　请求匹配玩家
	/// </summary>
	/// <param name="Roleid">Roleid.</param>
	public void SendReqMatchMine(uint Roleid,uint nid = 0)
	{
		if (logbol) {
			Debug.Log("发送匹配玩家,玩家id = "+Roleid);
		}
        SanGuo.Protocol.GSTReqMatchMineCampRes param = new GSTReqMatchMineCampRes ();
		param.Roleid  = Roleid;
        param.nid = nid;
		MemoryStream stream = CommonFunc.GetMSGStream (param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)ProtoIndexs.GSTReqMatchMineCampRes, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求匹配玩家
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckMatchMine(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckMatchMineCampRes msg = new GSTAckMatchMineCampRes ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				mGSTAckMatchMineData = msg;
				// The static mTestLessTime records the server time at which this match reply was
				// handled.
				mTestLessTime = (uint)Game.GetTimeManager ().serverTimeLkTest;

				// Both opponent dictionaries are cleared before they are refilled, so they hold
				// only the latest match.
				oMineInfoDic.Clear ();
				msg.mines.ForEach (x => {
					oMineInfoDic[x.id] = x;
				});

				oMineItemInfoDic.Clear ();
				msg.robcount.ForEach (x => {
					oMineItemInfoDic[x.id] = x;
				});

				this.SendNotification (ProtoIndexs.GSTAckMatchMineCampRes);
			} else {
				// A failed match raises a separate notification instead of GSTAckMatchMineCampRes
				// and leaves the earlier match data in place.
				this.SendNotification (ProtoIndexs.GSTAckMatchMineCampResLess);
				Debug.LogWarning("失败："+data.head.uMsgErrno);
			}
		}
	}
	/// <summary>
	/// The m test less time.  假数据
	/// </summary>
	public static uint mTestLessTime = 0;

	/// <summary>
	/// 发送　请求开始战斗
	/// </summary>
	/// <param name="mid">Mid.</param>
	/// <param name="heros">Heros.</param>
	public void SendReqBattle(uint mid,List<ulong> heros)
	{
		// Kept so that RemoveOtherCampResData knows which opponent mine was challenged.
		battleMid = mid;
		if (logbol) {
			Debug.Log("发送开始战斗");
		}
		GSTReqBattleCampRes param = new GSTReqBattleCampRes ();
		param.mid  = mid;
		// Heroes are appended to the message's list in the caller's order.
		for(int i=0;i<heros.Count;i++)
		{
			param.heros.Add(heros[i]);
		}
		MemoryStream stream = CommonFunc.GetMSGStream (param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)ProtoIndexs.GSTReqBattleCampRes, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求开始战斗
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckBattle(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckBattleCampRes msg = new GSTAckBattleCampRes ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				// The battle from the reply is handed to CampProxy through its static rep field.
				CampProxy.rep = msg.battle;
				this.SendNotification (ProtoIndexs.GSTAckBattleCampRes);
			} else {
				Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// 发送　请求提交战报
	/// </summary>
	/// <param name="mid">Mid.</param>
	/// <param name="battle">Battle.</param>
	public void SendReqCommit(uint mid,byte[] battle)
	{
		if (logbol) {
			Debug.Log("提交战报");
		}
		GSTReqCommitCampRes param = new GSTReqCommitCampRes ();
		param.mid = mid;
		// The cast keeps only the low 16 bits of the length; for example, a 70000-byte battle
		// gives 4464.
		param.buffLen = (ushort)battle.Length;
		param.buff = battle;
		MemoryStream stream = CommonFunc.GetMSGStream (param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)ProtoIndexs.GSTReqCommitCampRes, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求提交战报
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckCommit(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckCommitCampRes msg = new GSTAckCommitCampRes ();
				// The reply body is decoded, but none of its fields are used; only the
				// notification is raised.
				CommonFunc.ReadMSGByStream (msg, data.buf);
				this.SendNotification (ProtoIndexs.GSTAckCommitCampRes);
			} else {
				Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}

	}
	/// <summary>
	/// Last mine id and type sent by SendReqSpeedMine; SendReqMineReward also overwrites the id,
	/// and RetrunAckSpeedMine reads both.
	/// </summary>
	uint mSendReqSpeedMinemid;
	uint mSendReqSpeedMinetype;
	/// <summary>
	/// The m mine reward list.
	/// </summary>
	public List<AccGift> mMineRewardList = new List<AccGift>();
	/// <summary>
	/// The m mine info dic.
	/// </summary>
	public Dictionary<uint, STMineDetail> mMineInfoDic = new Dictionary<uint, STMineDetail> ();
	/// <summary>
	/// The free upLvtime number.  矿山免费加速次数。
	/// </summary>
	public int freeUpLvtimeNum;
	/// <summary>
	/// The m protection time.   矿战保护时间
	/// </summary>
	public int mProtectionTime;
	/// <summary>
	/// The m mine def record list.
	/// </summary>
	public List<STDefendRecordCampRes> mMineDefRecordList;
	/// <summary>
	/// The m GS tack match mine data.
	/// </summary>
	public GSTAckMatchMineCampRes mGSTAckMatchMineData;

	/// <summary>
	/// The oMine info dic.
	/// </summary>
	public Dictionary<uint, STMineDetail> oMineInfoDic = new Dictionary<uint, STMineDetail>();

	/// <summary>
	/// The oMine item info dic.
	/// </summary>
	public Dictionary<uint, TRobItemCount> oMineItemInfoDic = new Dictionary<uint, TRobItemCount>();

	#endregion

	#region 资源战阵容信息

	/// <summary>
	/// The m GS tack ground.
	/// </summary>
	public GSTAckGroundCampRes mGSTAckGround;

	/// <summary>
	/// Mine id of the last defence-lineup request; RetrunAckGround uses it to pick the battle type.
	/// </summary>
	uint SendReqGroundmid;
	/// <summary>
	/// 发送　请求防守阵容
	/// </summary>
	/// <param name="mid">Mid.</param>
	public void SendReqGround(uint mid)
	{
		SendReqGroundmid = mid;
		if (logbol) {
			Debug.Log("发送防守阵容,矿山id = "+mid);
		}
		GSTReqGroundCampRes param = new GSTReqGroundCampRes ();
		param.mid = mid;
		MemoryStream stream = CommonFunc.GetMSGStream (param);
		Game.GetNetManager().SendProtocolToGS(stream, (int)ProtoIndexs.GSTReqGroundCampRes, PkgHelper.PKG_ENCRYPT);
	}

	/// <summary>
	/// 返回　请求防守阵容
	/// </summary>
	/// <param name="data">Data.</param>
	private void RetrunAckGround(NetEventData data)
	{
		if (data != null) {
			if (data.head.uMsgErrno == PkgHelper.RESULT_OK) {
				GSTAckGroundCampRes msg = new GSTAckGroundCampRes ();
				CommonFunc.ReadMSGByStream (msg, data.buf);
				mGSTAckGround = msg;
				HeroProxy pHeroProxy = Facade.RetrieveProxy (HeroProxy.NAME) as HeroProxy;
				// Each hero the player owns that is not yet in selfheros, matched by unHeroTid
				// against the hero Uid, is appended if HeroProxy has attributes for it.
				List<RecruitHero> tmpList = new List<RecruitHero> (pHeroProxy.HeroDataDic.Values);
				for (int i = 0; i < tmpList.Count; i++) {
					bool mtmpBol = false;
					for (int j = 0; j < mGSTAckGround.selfheros.Count; j++) {
						if (mGSTAckGround.selfheros [j].unHeroTid == tmpList [i].Uid) {
							mtmpBol = true;
						}
					}
					if (!mtmpBol && pHeroProxy.getHeroAttr (tmpList [i].Uid) != null) {
						mGSTAckGround.selfheros.Add (pHeroProxy.getHeroAttr (tmpList [i].Uid));
					}
				}
				// The role-form request asks for the lineup of unUserID under session
				// CAMPMINEGROUND. Mine ids 1 to 3 map to the three mine battle types; any other id
				// sends no request, so no ground notification follows.
				List<uint> list = new List<uint> ();
				list.Add (mGSTAckGround.unUserID);
				if (SendReqGroundmid == 1) {
					ArenaProxy.SendRolesFormInfo (list, (uint)SessionIdConstDefind.CAMPMINEGROUND, (uint)EBattleType.BT_Mine_Camp_1);
				} else if (SendReqGroundmid == 2) {
					ArenaProxy.SendRolesFormInfo (list, (uint)SessionIdConstDefind.CAMPMINEGROUND, (uint)EBattleType.BT_Mine_Camp_2);
				} else if (SendReqGroundmid == 3) {
					ArenaProxy.SendRolesFormInfo (list, (uint)SessionIdConstDefind.CAMPMINEGROUND, (uint)EBattleType.BT_Mine_Camp_3);
				}

			} else {
				Debug.LogWarning ("失败：" + data.head.uMsgErrno);
			}
		}
	}

	/// <summary>
	/// Opponent heroes keyed by tid and filled by HandleAckRolesFormInfo; entries are overwritten
	/// by tid but never cleared here.
	/// </summary>
	public Dictionary<uint,HeroShowInfo> GroundCampApponent = new Dictionary<uint, HeroShowInfo>();

	/// <summary>
	/// 返回组装数据
	/// </summary>
	/// <param name="data">Data.</param>
	private void HandleAckRolesFormInfo(NetEventData data)
	{
		// Replies for other sessions are ignored entirely, including the notification.
		if (data.head.uMsgErrno != PkgHelper.RESULT_OK)
			return;

		NGAckRolesFormInfo msg = new NGAckRolesFormInfo();
		CommonFunc.ReadMSGByStream (msg, data.buf);
		if (msg.sessionId == (uint)SessionIdConstDefind.CAMPMINEGROUND) {
			if (msg.roles.Count > 0) {
				for (int j = 0; j < msg.roles.Count; j++) {
					for (int k = 0; k < msg.roles [j].heros.Count; k++) {
						// A fashion id of 0 is replaced by the hero's tid before the hero is
						// stored.
						if (msg.roles [j].heros [k].dwFashionId == 0) {
							msg.roles [j].heros [k].dwFashionId = msg.roles [j].heros [k].tid;
						}
						GroundCampApponent [msg.roles [j].heros [k].tid] = msg.roles [j].heros [k];
					}
				}
			}
			// The ground notification is raised here, after the opponent heroes are stored, not in
			// RetrunAckGround.
			this.SendNotification (ProtoIndexs.GSTAckGroundCampRes);
		}
	}

	#endregion

	/// <summary>
	/// Removes the other camp res data.  资源战挑战矿成功。
	/// </summary>
	public void RemoveOtherCampResData()
	{
		// Uses battleMid from the last SendReqBattle; an id that is already absent is only logged.
		if (oMineInfoDic.ContainsKey (battleMid)) {
			oMineInfoDic.Remove (battleMid);
		} else {
			Debug.LogWarning("对手不存在此矿山，id = "+battleMid);
		}
	}

	/// <summary>
	/// Removes the self res fu number.  战斗开始扣除次数
	/// </summary>
	public void RemoveSelfResFuNum()
	{
		// Requires a match reply to have set mGSTAckMatchMineData first; the remaining count stops
		// at zero.
		if (mGSTAckMatchMineData.lessnum > 0)
			mGSTAckMatchMineData.lessnum--;
	}

}
