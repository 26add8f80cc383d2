/*
 * Holds the player's home as the game server reports it: the buildings (mHomeDataDic by building
 * id, and the build queues in mHomeRanksList), the stored resources and troops, the heroes
 * appointed to buildings, and the challenge state (current battle, sweep time, raids left). Each
 * reply updates that state and is passed on to the home windows under its own id; the challenge
 * replies also under the ids the challenge window listens to. A challenge's fight is asked for with
 * the line-up's heroes; its answer (the fight's report) goes on to the battle scene, which submits
 * the played report for that challenge.
 */
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;

public class HomeProxy : NetProxy
{
	public static new string NAME = "HomeProxy";

	/// <summary>Building type ids of the buildings whose level other screens read.</summary>
	public enum BuildEnum
	{
		Military = 1,
		wall = 2,
		Warehouse = 3,
	}

	/// <summary>Item ids of the home resources.</summary>
	public enum ResourcesId
	{
		wood = 19,
		stone = 20,
		iron = 21,
		food = 22,
	}

	private const ushort MSG_TYPE = (ushort)eMsgType.NETMSG_COMMON;

	public Dictionary<uint, TFamilyBuild> mHomeDataDic = new Dictionary<uint, TFamilyBuild>();
	public List<TFamilyBuild> mHomeRanksList = new List<TFamilyBuild>();
	/// <summary>Building each appointed hero works in, by hero id.</summary>
	public Dictionary<uint, uint> mHeroWithHomeDic = new Dictionary<uint, uint>();
	public NGNtyFamilyBuild mNtyFamilyBuildDate;
	public long wood;
	public long stone;
	public long iron;
	public long food;
	public uint bow;
	public uint gun;
	public uint dragoon;
	public int curBattleID;
	/// <summary>The challenge of the fight last asked for, which its submit names.</summary>
	public uint fightBattleID;
	public int lastSweepGetTime;
	public int leftoverRakedCount;
	/// <summary>Building of the last level-up, speed-up, cancel and appointment reply.</summary>
	public uint FamilyLevelupId;
	public uint FamilySpeedId;
	public uint FamilyCancelUpId;
	public uint FamilyAppointId;
	/// <summary>Whether the last sweep / raid request succeeded.</summary>
	public bool FamilySweepBol;
	public bool FamilyExtortBol;

	private NGAckFamilyInfo mHomeData = new NGAckFamilyInfo();
	private List<int> mListMSGInterests;

	public NGAckFamilyInfo GetHomeData
	{
		get { return mHomeData; }
	}

	/// <summary>Every appointed hero.</summary>
	public List<uint> GetHeroList
	{
		get { return new List<uint>(mHeroWithHomeDic.Keys); }
	}

	public List<uint> GetHeroListForId(uint buildid)
	{
		List<uint> heroes = new List<uint>();
		foreach (KeyValuePair<uint, uint> pair in mHeroWithHomeDic)
		{
			if (pair.Value == buildid)
			{
				heroes.Add(pair.Key);
			}
		}
		return heroes;
	}

	/// <summary>The level row of the building at its current level; null while it is unknown.</summary>
	public HomeBuildingLevel GetBuildLevelData(BuildEnum build)
	{
		TFamilyBuild data;
		if (!mHomeDataDic.TryGetValue((uint)build, out data))
		{
			return null;
		}
		return DBStore.instance.getHomeBuildingLevelbyBuildTypeIdAndBuildLevel((int)build, data.level);
	}

	/// <summary>The cap of a resource the building's current level gives; 0 when it gives none.</summary>
	public long GetResourceMax(BuildEnum build, ResourcesId type)
	{
		HomeBuildingLevel level = GetBuildLevelData(build);
		if (level == null || level.ResourceMax == null)
		{
			return 0;
		}
		for (int i = 0; i < level.ResourceMax.Count; i++)
		{
			if (level.ResourceMax[i].id == (int)type)
			{
				return level.ResourceMax[i].count;
			}
		}
		return 0;
	}

	public override void InitMSGInterests()
	{
		mListMSGInterests = new List<int>()
		{
			(int)NET_ID_DEFINE.ID.AckFamilyInfo,
			(int)NET_ID_DEFINE.ID.NtyFamilyBuild,
			(int)NET_ID_DEFINE.ID.AckFamilyLevelup,
			(int)NET_ID_DEFINE.ID.AckFamilySpeed,
			(int)NET_ID_DEFINE.ID.AckFamilyCancelUp,
			(int)NET_ID_DEFINE.ID.AckFamilyBuyCDQ,
			(int)NET_ID_DEFINE.ID.AckFamilyAppoint,
			(int)NET_ID_DEFINE.ID.AckFamilyMarket,
			(int)NET_ID_DEFINE.ID.AckFamilySweep,
			(int)NET_ID_DEFINE.ID.AckFamilyExtort,
			(int)NET_ID_DEFINE.ID.AckFamilyFight,
			(int)NET_ID_DEFINE.ID.AckFamilyBCommit,
		};
	}

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	public override void HandleMSG(INotification notification)
	{
		NetEventData data = notification.Body as NetEventData;
		if (data == null)
		{
			return;
		}
		NET_ID_DEFINE.ID id = (NET_ID_DEFINE.ID)notification.ID;
		if (id == NET_ID_DEFINE.ID.AckFamilySweep || id == NET_ID_DEFINE.ID.AckFamilyExtort)
		{
			bool ok = data.head.uMsgErrno == 0;
			NGAckFamilyChallenge ack = new NGAckFamilyChallenge();
			if (ok)
			{
				CommonFunc.ReadMSGByStream(ack, data.buf);
				leftoverRakedCount = ack.leftoverRakedCount;
				lastSweepGetTime = ack.lastSweepGetTime;
				curBattleID = ack.curBattleID;
			}
			if (id == NET_ID_DEFINE.ID.AckFamilySweep)
			{
				FamilySweepBol = ok;
				SendNotification(MessageDefine.SC_FAMILIES_FAMILYSWEEP, ack.items);
			}
			else
			{
				FamilyExtortBol = ok;
				SendNotification(MessageDefine.SC_FAMILIES_FAMILYEXTORT, ack.items);
			}
			return;
		}
		if (data.head.uMsgErrno != 0)
		{
			return;
		}
		if (id == NET_ID_DEFINE.ID.AckFamilyFight)
		{
			SendNotification(notification.ID, data);
			return;
		}
		switch (id)
		{
		case NET_ID_DEFINE.ID.AckFamilyInfo:
			{
				NGAckFamilyInfo ack = new NGAckFamilyInfo();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				HeroProxy.CultivateModuleBL[UpdateSytemType.UI_HOME] = true;
				SetHomeData(ack);
				SendNotification(MessageDefine.SC_PLAYER_HOME_FAMILIES);
			}
			break;
		case NET_ID_DEFINE.ID.NtyFamilyBuild:
			{
				NGNtyFamilyBuild nty = new NGNtyFamilyBuild();
				CommonFunc.ReadMSGByStream(nty, data.buf);
				SetBuild(nty.build);
				mNtyFamilyBuildDate = nty;
			}
			break;
		case NET_ID_DEFINE.ID.AckFamilyLevelup:
		case NET_ID_DEFINE.ID.AckFamilySpeed:
		case NET_ID_DEFINE.ID.AckFamilyCancelUp:
			{
				NGAckFamilyBuild ack = new NGAckFamilyBuild();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				SetBuild(ack.build);
				if (id == NET_ID_DEFINE.ID.AckFamilyLevelup) FamilyLevelupId = ack.buildid;
				else if (id == NET_ID_DEFINE.ID.AckFamilySpeed) FamilySpeedId = ack.buildid;
				else FamilyCancelUpId = ack.buildid;
			}
			break;
		case NET_ID_DEFINE.ID.AckFamilyBuyCDQ:
			mHomeData.cdqcnt++;
			break;
		case NET_ID_DEFINE.ID.AckFamilyAppoint:
			{
				NGAckFamilyAppoint ack = new NGAckFamilyAppoint();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				if (ack.up != 0)
				{
					mHeroWithHomeDic[ack.heroId] = ack.buildid;
				}
				else
				{
					mHeroWithHomeDic.Remove(ack.heroId);
				}
				FamilyAppointId = ack.buildid;
			}
			break;
		case NET_ID_DEFINE.ID.AckFamilyMarket:
			{
				NGAckFamilyMarket ack = new NGAckFamilyMarket();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				wood = ack.wood;
				stone = ack.stone;
				iron = ack.iron;
				food = ack.food;
			}
			break;
		}
		SendNotification(notification.ID);
	}

	private void SetHomeData(NGAckFamilyInfo ack)
	{
		mHomeData = ack;
		mHomeDataDic.Clear();
		for (int i = 0; i < ack.builds.Count; i++)
		{
			mHomeDataDic[ack.builds[i].id] = ack.builds[i];
		}
		mHomeRanksList = ack.ranks;
		mHeroWithHomeDic.Clear();
		for (int i = 0; i < ack.heroes.Count; i++)
		{
			mHeroWithHomeDic[ack.heroes[i].heroId] = ack.heroes[i].buildid;
		}
		wood = ack.wood;
		stone = ack.stone;
		iron = ack.iron;
		food = ack.food;
		bow = ack.bow;
		gun = ack.gun;
		dragoon = ack.dragoon;
		leftoverRakedCount = ack.leftoverRakedCount;
		lastSweepGetTime = ack.lastSweepGetTime;
		curBattleID = ack.curBattleID;
	}

	/// <summary>Replaces a building, and its entry in the build queues: a level-up started joins them, one ended leaves them.</summary>
	private void SetBuild(TFamilyBuild build)
	{
		if (build == null)
		{
			return;
		}
		mHomeDataDic[build.id] = build;
		int at = mHomeRanksList.FindIndex(b => b.id == build.id);
		if (at >= 0 && build.endtimes != 0)
		{
			mHomeRanksList[at] = build;
		}
		else if (at >= 0)
		{
			mHomeRanksList.RemoveAt(at);
		}
		else if (build.endtimes != 0)
		{
			mHomeRanksList.Add(build);
		}
	}

	private static void Send(NET_ID_DEFINE.ID id)
	{
		Game.GetNetManager().SendProtocolToGS(null, (ushort)id, MSG_TYPE);
	}

	private static void SendBuild(NET_ID_DEFINE.ID id, uint buildid)
	{
		NGReqFamilyBuild req = new NGReqFamilyBuild();
		req.buildid = buildid;
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)id, MSG_TYPE);
	}

	private static void SendAppoint(uint buildid, uint heroId, uint up)
	{
		NGReqFamilyAppoint req = new NGReqFamilyAppoint();
		req.buildid = buildid;
		req.heroId = heroId;
		req.up = up;
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqFamilyAppoint, MSG_TYPE);
	}

	public void ReqFamilyInfo() { Send(NET_ID_DEFINE.ID.ReqFamilyInfo); }
	public void ReqFamilyLevelup(uint buildid) { SendBuild(NET_ID_DEFINE.ID.ReqFamilyLevelup, buildid); }
	public void ReqFamilySpeed(uint buildid) { SendBuild(NET_ID_DEFINE.ID.ReqFamilySpeed, buildid); }
	public void ReqFamilyCancelUp(uint buildid) { SendBuild(NET_ID_DEFINE.ID.ReqFamilyCancelUp, buildid); }
	public void ReqFamilyBuyCDQ() { Send(NET_ID_DEFINE.ID.ReqFamilyBuyCDQ); }
	public void ReqFamilyAppointUp(uint buildid, uint heroId) { SendAppoint(buildid, heroId, 1); }
	public void ReqFamilyAppointDown(uint buildid, uint heroId) { SendAppoint(buildid, heroId, 0); }
	public void ReqFamilySweep() { Send(NET_ID_DEFINE.ID.ReqFamilySweep); }
	public void ReqFamilyExtort() { Send(NET_ID_DEFINE.ID.ReqFamilyExtort); }

	/// <summary>A challenge's fight with the heroes of the line-up's six places (0 where none stands).</summary>
	public void ReqFamilyFight(uint battleID, List<uint> heros)
	{
		fightBattleID = battleID;
		NGReqFamilyFight req = new NGReqFamilyFight();
		req.battleid = battleID;
		req.heros.AddRange(heros);
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqFamilyFight, MSG_TYPE);
	}

	/// <summary>The played report of a challenge's fight.</summary>
	public void ReqFamilyBCommit(uint battleID, byte[] record)
	{
		NGReqFamilyBCommit req = new NGReqFamilyBCommit();
		req.battleid = battleID;
		req.record = record;
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqFamilyBCommit, MSG_TYPE);
	}

	/// <summary>Trades count of one resource for another at the market.</summary>
	public void ReqFamilyMarket(uint from, uint to, uint count)
	{
		NGReqFamilyMarket req = new NGReqFamilyMarket();
		req.from = from;
		req.to = to;
		req.count = count;
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(req), (ushort)NET_ID_DEFINE.ID.ReqFamilyMarket, MSG_TYPE);
	}
}
