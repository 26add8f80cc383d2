/*
 * Caches the hero lineups the game server reports for each formation type and answers questions
 * about them. The static Send methods serialize request messages and send them to the game server;
 * replies come back through HandleMSG. HandMatrixFrom decodes a reply as NGAckMatrixFrom and
 * stores it in the field for its dwType. For the main formation it also rewrites each hero's pos
 * in HeroProxy and recomputes the player's battle power. The query methods rebuild the six id
 * slots of a stored formation, where an id of 0 is an empty slot, and count, search or sum over
 * them.
 */
using CALNEREN.Interfaces;
using CALNEREN.Patterns;
using SanGuo.Protocol;
using SanGuo.DB;

using System.Collections.Generic;
using System.Linq;

using System.IO;

public class EmbattleProxy : NetProxy
{
	/// <summary>
	/// Registry key for this proxy; other proxies are fetched from Facade by their own NAME in the
	/// same way.
	/// </summary>
	public static string NAME = "EmbattleProxy";
	/// <summary>
	/// Static, so it is shared by every instance and by the static Send methods. HandMatrixFrom
	/// overwrites it with each decoded reply's dwType, and SendHeroMatrixForm and SendHeroCampForm
	/// set it to the requested type. SendNewSaveFrom and SendCreateCampTeam always reset it to
	/// kMainFormId, whatever type they are given.
	/// </summary>
	private static EmbattleType embattleType = EmbattleType.kMainFormId;
	public static EmbattleType mEmbattleType
	{
		get
		{
			return embattleType;
		}
		set { embattleType = value; }
	}
	
	/// <summary>
	/// Values are the numeric dwType codes carried by requests and replies, and they are not
	/// contiguous. HandMatrixFrom stores a formation only for main, trials, arena (11), arena 21–25
	/// and camp 60–62; replies with any other code are decoded but not kept.
	/// </summary>
	public enum EmbattleType
	{
		none				                = 0 ,
		kMainFormId			                = 1 ,
		kTrialsFormId		                = 2 ,
		kArenaFormId		                = 11,     //竞技场（1-5这五个是记忆点漏掉没有类型定义）21-25
        kArenaFormId1						= 21,
        kArenaFormId2						= 22,
        kArenaFormId3						= 23,
        kArenaFormId4						= 24,
        kArenaFormId5						= 25,
		kLeagueFormId1		                = 31,	  //联盟战阵容
		kLeagueFormId2		                = 32,
		kLeagueFormId3		                = 33,
		kLeagueFormId4		                = 34,
		kLeagueFormId5		                = 35,
		kLeagueFormId6		                = 36,
		kLeagueFormId7		                = 37,
		kLeagueFormId8		                = 38,
		kLeagueFormId9		                = 39,
		kLeagueFormId10		                = 40,
		kLeagueFormId11		                = 41,
		kCampFightFormId1	                = 60,	  //阵营战阵容
		kCampFightFormId2	                = 61,
		kCampFightFormId3	                = 62,
		kTempFormId 		                = 70,       //送侠收卖布局类型
		kPeakednessForm1	                = 80,       //加强布局1-10
		kPeakednessForm2	                = 81,       //加强布局1-10
		kPeakednessForm3	                = 82,       //加强布局1-10
		kPeakednessForm4	                = 83,       //加强布局1-10
		kPeakednessForm5	                = 84,       //加强布局1-10
		kPeakednessForm6	                = 85,       //加强布局1-10
		kPeakednessForm7	                = 86,       //加强布局1-10
		kPeakednessForm8	                = 87,       //加强布局1-10
		kPeakednessForm9	                = 88,       //加强布局1-10
		kPeakednessForm10	                = 89,        //加强布局1-10
		LegionCheckpoint					= 99,		//军团副本
		LegionCheckpointBOSS				= 100,		//军团副本BOSS
		PVE									= 101,		//PVE布阵
		Activity							= 102,		//活动
		LeagueFight							= 103,		//联盟战布阵
		Carriage							= 104,		//护送
		AttackArena							= 105,		//竞技场抢关
		AttackMine							= 106,		//进军矿场抢关
		TowerFormId							= 107,		//爬塔定阵
		CarriageAttack						= 108,		//抢亲
		PlotForm							= 109,		//剧情副本定阵
		AttackPromotedArena					= 110,		//社会流民竞技场抢关
		TeamPveForm							= 111,      //组队副本
		WorldBoss                           = 120,      //大地图Boss
        InvadeForm                          = 130,      //入侵定阵
		TravelForm                          = 140,      //出巡定阵
		HomeBattleForm                      = 150,      //家战定阵
	}

	public enum HeroType
	{
		Mine	= 1,
		Friend	= 2,
		Plot	= 3,
	}

	public enum FriendType
	{
		none	= 0,
		PVE		= 1,
		Trial	= 2,
        Activity = 3,
	}

    /// <summary>
    /// Camp codes 1–3 that the camp requests put in dwType in place of an EmbattleType value; see
    /// EmbattleTypeConvertCamp.
    /// </summary>
    public enum CampType
    {
        One = 1,
        Two = 2,
        Three = 3,
    }

	private bool mIsInfoUpdata = false;
	/// <summary>
	/// Six ids copied from the last SendHeroEnterCamp call and read by SaveMainCamp. It stays null
	/// until that call, so SaveMainCamp depends on it having run first.
	/// </summary>
	private static ulong[] heroIDList;

	/// <summary>
	/// Set only by HandMatrixFrom for a kMainFormId reply. EmbattleFight(kMainFormId) reads it
	/// without a null check, so a main formation must have arrived before that call.
	/// </summary>
	private SanGuo.Protocol.NGAckMatrixFrom mainEmbattle;		//主布阵
	public SanGuo.Protocol.NGAckMatrixFrom MainEmbattle
	{
		get { return mainEmbattle; }
		set { mainEmbattle = value; }
	}

	private NGAckMatrixFrom trialsEmbattle;		//试炼布阵
	public NGAckMatrixFrom TrialsEmbattle
	{
		get { return trialsEmbattle; }
		set { trialsEmbattle = value; }
	}

    private NGAckMatrixFrom arenaEmbattle;		//竞技场布阵
	public NGAckMatrixFrom ArenaEmbattle
	{
		get { return arenaEmbattle; }
		set { arenaEmbattle = value; }
	}
    //阵型是否还有空位（先判断非空，再与程序定义的阵型空缺位置比较）
    public bool ArenaEmbattleVacancy()
    {
        int curTm = 0;
        if (arenaEmbattle != null)
        {
            List<ulong> oaEmbattle = new List<ulong>() { arenaEmbattle.heros.id1, arenaEmbattle.heros.id2, arenaEmbattle.heros.id3, arenaEmbattle.heros.id4, arenaEmbattle.heros.id5, arenaEmbattle.heros.id6 }; //服务器返回的阵型数据
            for (int i = 0; i < oaEmbattle.Count; i++)
            {
                if (oaEmbattle[i] != 0)
                {
                    curTm++;
                }
            }
        }
        int totalTm = CommonDefine.FormMax();	//阵型最大个数

        if (curTm < totalTm) //cur小于total代表有空位
        {
            return true;
        }
        return false;

    }

    private NGAckMatrixFrom minedefendEmbattle1;//矿场1布阵
	public NGAckMatrixFrom MinedefendEmbattle1
	{
		get { return minedefendEmbattle1; }
		set { minedefendEmbattle1 = value; }
	}

    private NGAckMatrixFrom minedefendEmbattle2;//矿场2布阵
	public NGAckMatrixFrom MinedefendEmbattle2
	{
		get { return minedefendEmbattle2; }
		set { minedefendEmbattle2 = value; }
	}

    private NGAckMatrixFrom minedefendEmbattle3;//矿场3布阵
	public NGAckMatrixFrom MinedefendEmbattle3
	{
		get { return minedefendEmbattle3; }
		set { minedefendEmbattle3 = value; }
	}

    private NGAckMatrixFrom minedefendEmbattle4;//矿场4布阵
	public NGAckMatrixFrom MinedefendEmbattle4
	{
		get { return minedefendEmbattle4; }
		set { minedefendEmbattle4 = value; }
	}

    private NGAckMatrixFrom minedefendEmbattle5;//矿场5布阵
	public NGAckMatrixFrom MinedefendEmbattle5
	{
		get { return minedefendEmbattle5; }
		set { minedefendEmbattle5 = value; }
	}

    private NGAckMatrixFrom campEmbattle1;	//阵营战1阵型
	public NGAckMatrixFrom CampEmbattle1
	{
		get { return campEmbattle1; }
		set { campEmbattle1 = value; }
	}

    private NGAckMatrixFrom campEmbattle2;	//阵营战2阵型
	public NGAckMatrixFrom CampEmbattle2
	{
		get { return campEmbattle2; }
		set { campEmbattle2 = value; }
	}

    private NGAckMatrixFrom campEmbattle3;	//阵营战3阵型
	public NGAckMatrixFrom CampEmbattle3
	{
		get { return campEmbattle3; }
		set { campEmbattle3 = value; }
	}

	private bool asEmbattle = false;
	public bool AssEmbattle
	{
		get { return asEmbattle; }
		set { asEmbattle = value; }
	}

	/// <summary>
	/// Message ids this proxy handles. HandleMSG tests each id in its own if block, so a
	/// notification can match at most one branch.
	/// </summary>
	private List<int> mListMSGInterests = new List<int> { (int)NET_ID_DEFINE.ID.AckHeroSaveCamp, (int)NET_ID_DEFINE.ID.AckCreateCampBattle, (int)NET_ID_DEFINE.ID.AckHeroLeaveCamp, (int)NET_ID_DEFINE.ID.AckMatrixForm, (int)NET_ID_DEFINE.ID.AckTeamInfo };
	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	/// <summary>
	/// Every branch casts notification.Body to NetEventData. The save and leave branches act only
	/// when the header's uMsgErrno is 0. The AckMatrixForm and AckTeamInfo branches rebroadcast
	/// even on an error, leaving the error check to the handler.
	/// </summary>
	public override void HandleMSG(INotification notification)
	{

		

		if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroSaveCamp)
		{
			SanGuo.Protocol.NetEventData data = notification.Body as SanGuo.Protocol.NetEventData;
			if (data.head.uMsgErrno == 0)
			   
			{
				NGAckSaveForm msg = new NGAckSaveForm();

				// The reply is decoded here as NGAckSaveForm, and HandMatrixFrom then decodes the
				// same buffer again as NGAckMatrixFrom to update the cached formation.
				CommonFunc.ReadMSGByStream<NGAckSaveForm>(msg, data.buf);
				HandMatrixFrom(data);
				// Rebroadcasts the ack id and then OPEN_NEXTWND. Both are sent only after the
				// cache has been updated by HandMatrixFrom.
				SendNotification((int)NET_ID_DEFINE.ID.AckHeroSaveCamp);
				SendNotification(NotificationConsts.OPEN_NEXTWND);
			}


		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckCreateCampBattle)
		{
			SanGuo.Protocol.NetEventData data = notification.Body as SanGuo.Protocol.NetEventData;
			if (data.head.uMsgErrno == 0)
			{
				NGAckSaveForm msg = new NGAckSaveForm();
				CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckSaveForm>(msg, data.buf);
				// A camp-battle create reply is announced under the AckHeroSaveCamp id, so
				// listeners for a normal save also receive it.
				HandCampFrom(data);
				SendNotification((int)NET_ID_DEFINE.ID.AckHeroSaveCamp);
				SendNotification(NotificationConsts.OPEN_NEXTWND);
			}
			
		}
		if (notification.ID == (int)NET_ID_DEFINE.ID.AckHeroLeaveCamp)
		{
			SanGuo.Protocol.NetEventData data = notification.Body as SanGuo.Protocol.NetEventData;
			if (data.head.uMsgErrno == 0)
			{
				SanGuo.Protocol.NGAckLeveCamp msg = new SanGuo.Protocol.NGAckLeveCamp();
				CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckLeveCamp>(msg, data.buf);

				HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				// The returned slot is written only for hero msg.fid and is truncated to a byte.
				// The power total below then reflects the new placement.
				heroProxy.HeroDataDic[msg.fid].ServerInfo.pos = (byte)msg.fpos;
				PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				int pv = 0;

				HeroProxy _HeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
				// Battle power becomes the sum of MaxFight over every hero whose pos is non-zero.
				// Example: one hero at pos 1 with MaxFight 1200 and one at pos 3 with 800, all
				// others 0, gives 2000.
				foreach (var item in _HeroProxy.HeroDataDic)
				{
					if (item.Value.ServerInfo.pos != 0)
						pv += item.Value.MaxFight;
				}

				player.playerBaseInfo.battlePower = (uint)pv;

			}
		}
		if(notification.ID == (int)NET_ID_DEFINE.ID.AckMatrixForm)
		{
			SanGuo.Protocol.NetEventData data = notification.Body as SanGuo.Protocol.NetEventData;
			// No errno test here; HandMatrixFrom skips decoding when uMsgErrno is non-zero, but
			// the notification below is still sent.
			HandMatrixFrom(data);
			SendNotification((int)NET_ID_DEFINE.ID.AckMatrixForm);
		}
		if(notification.ID == (int)NET_ID_DEFINE.ID.AckTeamInfo)
		{
			SanGuo.Protocol.NetEventData data = notification.Body as SanGuo.Protocol.NetEventData;
			HandCampFrom(data);
			// A team-info reply is announced under the AckMatrixForm id rather than its own.
			SendNotification((int)NET_ID_DEFINE.ID.AckMatrixForm);
		}
	}

	/// <summary>
	/// Decodes only when uMsgErrno is 0. The static embattleType is set from dwType before the
	/// switch, so it changes even for types that have no case and are not stored.
	/// </summary>
	private void HandMatrixFrom(SanGuo.Protocol.NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			SanGuo.Protocol.NGAckMatrixFrom msg = new SanGuo.Protocol.NGAckMatrixFrom();
			CommonFunc.ReadMSGByStream<SanGuo.Protocol.NGAckMatrixFrom>(msg, data.buf);

			HeroProxy heroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
			embattleType = (EmbattleType)msg.dwType;

			switch(msg.dwType)
			{
			case (int)EmbattleType.kMainFormId:
				mainEmbattle = msg;
				// Slot order id1..id6 is what gives each hero its pos: index 0 becomes pos 1.
				List<ulong> MainOaEmbattle = new List<ulong>() { msg.heros.id1, msg.heros.id2, msg.heros.id3, msg.heros.id4, msg.heros.id5, msg.heros.id6 };
				// Loops over a copy of the hero keys. Every hero is either placed or has its pos
				// reset to 0, so any earlier placement not in this reply is cleared.
				List<ulong> fameklist = new List<ulong>(heroProxy.HeroDataDic.Keys);
				// EmbattleHero is emptied and refilled in dictionary key order, not in slot order.
				heroProxy.EmbattleHero.Clear();
				for (int i = 0; i < fameklist.Count; i++)
				{
					if (MainOaEmbattle.Contains((uint)fameklist[i]))
					{
						// IndexOf finds the first slot holding this id, and +1 makes pos run 1..6.
						// Example: a hero in id3 gets pos 3.
						heroProxy.HeroDataDic[fameklist[i]].ServerInfo.pos = (byte)(MainOaEmbattle.IndexOf((uint)fameklist[i]) + 1);
						heroProxy.EmbattleHero.Add(heroProxy.HeroDataDic[fameklist[i]]);
					}
					else
						heroProxy.HeroDataDic[fameklist[i]].ServerInfo.pos = (byte)0;
				}


				// A gift id of 0 leaves SkillTreeProxy.giftType unchanged.
				if(msg.dwGiftId != 0)
				{
					SkillTreeProxy.giftType = (int)msg.dwGiftId;
				}

				PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
				// Must follow the assignment of mainEmbattle above, because EmbattleFight reads
				// that field for the main type.
				player.playerBaseInfo.battlePower = (uint)EmbattleFight(EmbattleType.kMainFormId);
				break;
			case (int)EmbattleType.kTrialsFormId:
				trialsEmbattle = msg;
				break;
			case (int)EmbattleType.kArenaFormId:
                // Stores the arena formation, then asks ArenaProxy to show its prompt, has
                // HeroProxy recompute embattle power, and sends a notification whose id is given
                // as a literal.
                arenaEmbattle = msg;

                ArenaProxy arearProxy = (ArenaProxy)Facade.RetrieveProxy(ArenaProxy.NAME) as ArenaProxy;
                arearProxy.ShowArenaPrompt();

                heroProxy.EmbattlePower();

				SendNotification(2097185);
				break;

            // Arena formation codes 21–25 are kept in the minedefendEmbattle1–5 fields, one field
            // per code.
            case (int)EmbattleType.kArenaFormId1:
                minedefendEmbattle1 = msg;
                break;

            case (int)EmbattleType.kArenaFormId2:
                minedefendEmbattle2 = msg;
                break;

            case (int)EmbattleType.kArenaFormId3:
                minedefendEmbattle3 = msg;
                break;

            case (int)EmbattleType.kArenaFormId4:
                minedefendEmbattle4 = msg;
                break;


            case (int)EmbattleType.kArenaFormId5:
                minedefendEmbattle5 = msg;
                break;

            case (int)EmbattleType.kCampFightFormId1:
                campEmbattle1 = msg;
                break;

            case (int)EmbattleType.kCampFightFormId2:
                campEmbattle2 = msg;
                break;

            case (int)EmbattleType.kCampFightFormId3:
                campEmbattle3 = msg;
                break;
			}
		}
	}
	private void HandCampFrom(SanGuo.Protocol.NetEventData data)
	{

	}

	private void SetAssistantEmbattle()
	{
		HeroProxy _HeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		List<RecruitHero> heroList = new List<RecruitHero>(_HeroProxy.HeroDataDic.Values);

		for (int i = 0; i < heroList.Count; i++)
		{

		}
	}

	/// <summary>
	/// 判断试炼或者竞技场或者联盟战布阵中是否有指定的hero
	/// </summary>
	/// <param name="uid">Hero ID</param>
	/// <returns>存在返回true,反之返回false</returns>
	public bool assistantEmbattle(uint uid)
	{
		bool isEmbattled = false;

		if (trialsEmbattle != null)
		{
			List<ulong> oaTrialsEmbattle = new List<ulong>() { trialsEmbattle.heros.id1, trialsEmbattle.heros.id2, trialsEmbattle.heros.id3, trialsEmbattle.heros.id4, trialsEmbattle.heros.id5, trialsEmbattle.heros.id6 };
			if (oaTrialsEmbattle.Contains(uid))
			{
				isEmbattled = true;
			}
		}

		if (arenaEmbattle != null)
		{
			List<ulong> oaArenaEmbattle = new List<ulong>() { arenaEmbattle.heros.id1, arenaEmbattle.heros.id2, arenaEmbattle.heros.id3, arenaEmbattle.heros.id4, arenaEmbattle.heros.id5, arenaEmbattle.heros.id6 };
			if (oaArenaEmbattle.Contains(uid))
			{
				isEmbattled = true;
			}
		}

        if (minedefendEmbattle1 != null)
        {
            List<ulong> oaMinedefendEmbattle1 = new List<ulong>() { minedefendEmbattle1.heros.id1, minedefendEmbattle1.heros.id2, minedefendEmbattle1.heros.id3, minedefendEmbattle1.heros.id4, minedefendEmbattle1.heros.id5, minedefendEmbattle1.heros.id6 };
            if (oaMinedefendEmbattle1.Contains(uid))
            {
                isEmbattled = true;
            }
        }

        if (minedefendEmbattle2 != null)
        {
            List<ulong> oaMinedefendEmbattle2 = new List<ulong>() { minedefendEmbattle2.heros.id1, minedefendEmbattle2.heros.id2, minedefendEmbattle2.heros.id3, minedefendEmbattle2.heros.id4, minedefendEmbattle2.heros.id5, minedefendEmbattle2.heros.id6 };
            if (oaMinedefendEmbattle2.Contains(uid))
            {
                isEmbattled = true;
            }
        }

        if (minedefendEmbattle3 != null)
        {
            List<ulong> oaMinedefendEmbattle3 = new List<ulong>() { minedefendEmbattle3.heros.id1, minedefendEmbattle3.heros.id2, minedefendEmbattle3.heros.id3, minedefendEmbattle3.heros.id4, minedefendEmbattle3.heros.id5, minedefendEmbattle3.heros.id6 };
            if (oaMinedefendEmbattle3.Contains(uid))
            {
                isEmbattled = true;
            }
        }

        if (minedefendEmbattle4 != null)
        {
            List<ulong> oaMinedefendEmbattle4 = new List<ulong>() { minedefendEmbattle4.heros.id1, minedefendEmbattle4.heros.id2, minedefendEmbattle4.heros.id3, minedefendEmbattle4.heros.id4, minedefendEmbattle4.heros.id5, minedefendEmbattle4.heros.id6 };
            if (oaMinedefendEmbattle4.Contains(uid))
            {
                isEmbattled = true;
            }
        }

        if (minedefendEmbattle5 != null)
        {
            List<ulong> oaMinedefendEmbattle5 = new List<ulong>() { minedefendEmbattle5.heros.id1, minedefendEmbattle5.heros.id2, minedefendEmbattle5.heros.id3, minedefendEmbattle5.heros.id4, minedefendEmbattle5.heros.id5, minedefendEmbattle5.heros.id6 };
            if (oaMinedefendEmbattle5.Contains(uid))
            {
                isEmbattled = true;
            }
        }

		return isEmbattled;
	}

	/// <summary>
	/// Returns how many positions remain free in one formation: the allowed position count minus
	/// the non-zero slots in the chosen formation. For kMainFormId, for types without a case, and
	/// for a null formation the filled count is 0, so the whole allowance is returned. The result
	/// goes negative if more slots are filled than allowed.
	/// </summary>
	public int OtherEmbattleNum(EmbattleType type)
	{

		int cur = 0;
		int total = 0;
		int _count = 0;
		List<ulong> formHeroIds = new List<ulong>();
		PlayerProxy _PlayerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		// Takes the FormNum of the last entry whose RoleLevel the player has reached and stops at
		// the first entry above the player's level; this assumes entries come in rising RoleLevel
		// order. Example: entries (1,2), (10,3), (20,4) and level 15 give a total of 3. Below the
		// first RoleLevel the total stays 0.
		foreach (var item in DBStore.instance.FormDic())
		{
			if (_PlayerProxy.level < item.Value.RoleLevel) break;
			total = item.Value.FormNum;
		}

        #region 阵型位置有变化
        switch (type)
        {
            case EmbattleType.kMainFormId:
                break;
            case EmbattleType.kTrialsFormId:
                _count = 0;
				if (trialsEmbattle != null)
				{
					List<ulong> oaTrialsEmbattle = new List<ulong>() { trialsEmbattle.heros.id1, trialsEmbattle.heros.id2, trialsEmbattle.heros.id3, trialsEmbattle.heros.id4, trialsEmbattle.heros.id5, trialsEmbattle.heros.id6 };
					formHeroIds = oaTrialsEmbattle;
					for(int i = 0; i < formHeroIds.Count; i++)
					{
						if (formHeroIds[i] != 0)
						{
							_count++;
						}
					}
				}
                break;
            case EmbattleType.kArenaFormId:
                _count = 0;
				if (arenaEmbattle != null)
				{
					List<ulong> oaArenaEmbattle = new List<ulong>() { arenaEmbattle.heros.id1, arenaEmbattle.heros.id2, arenaEmbattle.heros.id3, arenaEmbattle.heros.id4, arenaEmbattle.heros.id5, arenaEmbattle.heros.id6 };
					formHeroIds = oaArenaEmbattle;
					for (int i = 0; i < formHeroIds.Count; i++)
					{
						if (formHeroIds[i] != 0)
						{
							_count++;
						}
					}
				}
                break;
            case EmbattleType.kArenaFormId1:
                _count = 0;
                if (minedefendEmbattle1 != null)
                {
                    List<ulong> oaMinedefendEmbattle1 = new List<ulong>() { minedefendEmbattle1.heros.id1, minedefendEmbattle1.heros.id2, minedefendEmbattle1.heros.id3, minedefendEmbattle1.heros.id4, minedefendEmbattle1.heros.id5, minedefendEmbattle1.heros.id6 };
					formHeroIds = oaMinedefendEmbattle1;
					for (int i = 0; i < formHeroIds.Count; i++)
					{
						if (formHeroIds[i] != 0)
						{
							_count++;
						}
					}
                }
                break;
            case EmbattleType.kArenaFormId2:
                _count = 0;
                if (minedefendEmbattle2 != null)
                {
                    List<ulong> oaMinedefendEmbattle2 = new List<ulong>() { minedefendEmbattle2.heros.id1, minedefendEmbattle2.heros.id2, minedefendEmbattle2.heros.id3, minedefendEmbattle2.heros.id4, minedefendEmbattle2.heros.id5, minedefendEmbattle2.heros.id6 };
					formHeroIds = oaMinedefendEmbattle2;
					for (int i = 0; i < formHeroIds.Count; i++)
					{
						if (formHeroIds[i] != 0)
						{
							_count++;
						}
					}
                }
                break;
            case EmbattleType.kArenaFormId3:
                _count = 0;
                if (minedefendEmbattle3 != null)
                {
                    List<ulong> oaMinedefendEmbattle3 = new List<ulong>() { minedefendEmbattle3.heros.id1, minedefendEmbattle3.heros.id2, minedefendEmbattle3.heros.id3, minedefendEmbattle3.heros.id4, minedefendEmbattle3.heros.id5, minedefendEmbattle3.heros.id6 };
					formHeroIds = oaMinedefendEmbattle3;
					for (int i = 0; i < formHeroIds.Count; i++)
					{
						if (formHeroIds[i] != 0)
						{
							_count++;
						}
					}
                }
                break;
            case EmbattleType.kArenaFormId4:
                _count = 0;
                if (minedefendEmbattle4 != null)
                {
                    List<ulong> oaMinedefendEmbattle4 = new List<ulong>() { minedefendEmbattle4.heros.id1, minedefendEmbattle4.heros.id2, minedefendEmbattle4.heros.id3, minedefendEmbattle4.heros.id4, minedefendEmbattle4.heros.id5, minedefendEmbattle4.heros.id6 };
					formHeroIds = oaMinedefendEmbattle4;
					for (int i = 0; i < formHeroIds.Count; i++)
					{
						if (formHeroIds[i] != 0)
						{
							_count++;
						}
					}
                }
                break;
            case EmbattleType.kArenaFormId5:
                _count = 0;
                if (minedefendEmbattle5 != null)
                {
                    List<ulong> oaMinedefendEmbattle5 = new List<ulong>() { minedefendEmbattle5.heros.id1, minedefendEmbattle5.heros.id2, minedefendEmbattle5.heros.id3, minedefendEmbattle5.heros.id4, minedefendEmbattle5.heros.id5, minedefendEmbattle5.heros.id6 };
					formHeroIds = oaMinedefendEmbattle5;
					for (int i = 0; i < formHeroIds.Count; i++)
					{
						if (formHeroIds[i] != 0)
						{
							_count++;
						}
					}
                }
                break;
        }
        #endregion

		// Example: a total of 5 with trials slots 3,8,0,0,6,0 gives 3 filled and returns 2.
		cur = _count;
		int other = 0;
		other = total - cur;

		return other;
	}

	/// <summary>
	/// Checks whether one formation, chosen by type, contains uid. Unlike assistantEmbattle it also
	/// covers the main and camp formations. A null formation or a type without a case returns
	/// false. A uid of 0 matches an empty slot.
	/// </summary>
	public bool otherEmbattle(EmbattleType type, ulong uid)
	{
		bool isEmbattled = false;
		List<ulong> oaEmbattle = new List<ulong>();
		switch (type)
		{
		case EmbattleType.kMainFormId:
			if (mainEmbattle == null) break;
			List<ulong> oaMainEmbattle = new List<ulong>() { mainEmbattle.heros.id1, mainEmbattle.heros.id2, mainEmbattle.heros.id3, mainEmbattle.heros.id4, mainEmbattle.heros.id5, mainEmbattle.heros.id6 };
			oaEmbattle = oaMainEmbattle;
			if (oaEmbattle.Contains(uid))
			{
				isEmbattled = true;
			}
			break;
		case EmbattleType.kTrialsFormId:
			if (trialsEmbattle != null)
			{
				List<ulong> oaTrialsEmbattle = new List<ulong>() { trialsEmbattle.heros.id1, trialsEmbattle.heros.id2, trialsEmbattle.heros.id3, trialsEmbattle.heros.id4, trialsEmbattle.heros.id5, trialsEmbattle.heros.id6 };
				oaEmbattle = oaTrialsEmbattle;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
		case EmbattleType.kArenaFormId:
			if (arenaEmbattle != null)
			{
				List<ulong> oaArenaEmbattle = new List<ulong>() { arenaEmbattle.heros.id1, arenaEmbattle.heros.id2, arenaEmbattle.heros.id3, arenaEmbattle.heros.id4, arenaEmbattle.heros.id5, arenaEmbattle.heros.id6 };
				oaEmbattle = oaArenaEmbattle;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
            case EmbattleType.kArenaFormId1:
			if (minedefendEmbattle1 != null)
			{
				List<ulong> oaMinedefendEmbattle1 = new List<ulong>() { minedefendEmbattle1.heros.id1, minedefendEmbattle1.heros.id2, minedefendEmbattle1.heros.id3, minedefendEmbattle1.heros.id4, minedefendEmbattle1.heros.id5, minedefendEmbattle1.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle1;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
            case EmbattleType.kArenaFormId2:
			if (minedefendEmbattle2 != null)
			{
				List<ulong> oaMinedefendEmbattle2 = new List<ulong>() { minedefendEmbattle2.heros.id1, minedefendEmbattle2.heros.id2, minedefendEmbattle2.heros.id3, minedefendEmbattle2.heros.id4, minedefendEmbattle2.heros.id5, minedefendEmbattle2.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle2;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
            case EmbattleType.kArenaFormId3:
			if (minedefendEmbattle3 != null)
			{
				List<ulong> oaMinedefendEmbattle3 = new List<ulong>() { minedefendEmbattle3.heros.id1, minedefendEmbattle3.heros.id2, minedefendEmbattle3.heros.id3, minedefendEmbattle3.heros.id4, minedefendEmbattle3.heros.id5, minedefendEmbattle3.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle3;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
            case EmbattleType.kArenaFormId4:
			if (minedefendEmbattle4 != null)
			{
				List<ulong> oaMinedefendEmbattle4 = new List<ulong>() { minedefendEmbattle4.heros.id1, minedefendEmbattle4.heros.id2, minedefendEmbattle4.heros.id3, minedefendEmbattle4.heros.id4, minedefendEmbattle4.heros.id5, minedefendEmbattle4.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle4;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
            case EmbattleType.kArenaFormId5:
			if (minedefendEmbattle5 != null)
			{
				List<ulong> oaMinedefendEmbattle5 = new List<ulong>() { minedefendEmbattle5.heros.id1, minedefendEmbattle5.heros.id2, minedefendEmbattle5.heros.id3, minedefendEmbattle5.heros.id4, minedefendEmbattle5.heros.id5, minedefendEmbattle5.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle5;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
            case EmbattleType.kCampFightFormId1:
			if (campEmbattle1 != null)
			{
				List<ulong> oaCampEmbattle1 = new List<ulong>() { campEmbattle1.heros.id1, campEmbattle1.heros.id2, campEmbattle1.heros.id3, campEmbattle1.heros.id4, campEmbattle1.heros.id5, campEmbattle1.heros.id6 };
				oaEmbattle = oaCampEmbattle1;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
            case EmbattleType.kCampFightFormId2:
			if (campEmbattle2 != null)
			{
				List<ulong> oaCampEmbattle2 = new List<ulong>() { campEmbattle2.heros.id1, campEmbattle2.heros.id2, campEmbattle2.heros.id3, campEmbattle2.heros.id4, campEmbattle2.heros.id5, campEmbattle2.heros.id6 };
				oaEmbattle = oaCampEmbattle2;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
            case EmbattleType.kCampFightFormId3:
			if (campEmbattle3 != null)
			{
				List<ulong> oaCampEmbattle3 = new List<ulong>() { campEmbattle3.heros.id1, campEmbattle3.heros.id2, campEmbattle3.heros.id3, campEmbattle3.heros.id4, campEmbattle3.heros.id5, campEmbattle3.heros.id6 };
				oaEmbattle = oaCampEmbattle3;
				if (oaEmbattle.Contains(uid))
				{
					isEmbattled = true;
				}
			}
			break;
		}
		return isEmbattled;
	}

	/// <summary>
	/// 通过阵型配型判断战力
	/// </summary>
	/// <param name="type">布阵类型</param>
	/// <returns>战力数值</returns>
	public int EmbattleFight(EmbattleType type)
	{
		int pow = 0;
		List<ulong> oaEmbattle = new List<ulong>();
		HeroProxy _HeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;


		switch (type)
		{
		case EmbattleType.kMainFormId:
			// No null check on mainEmbattle in this case, unlike every other case.
			List<ulong> oaMainEmbattle = new List<ulong>() { mainEmbattle.heros.id1, mainEmbattle.heros.id2, mainEmbattle.heros.id3, mainEmbattle.heros.id4, mainEmbattle.heros.id5, mainEmbattle.heros.id6 };
			oaEmbattle = oaMainEmbattle;

		    for (int i = 0; i < oaEmbattle.Count; i++)
		    {
                if (oaEmbattle[i] != 0 && _HeroProxy.GetRecruitHero(oaEmbattle[i])!=null)
		        {
                    pow = pow + _HeroProxy.GetRecruitHero(oaEmbattle[i]).MaxFight;
		        }

		    }
			break;
		case EmbattleType.kTrialsFormId:
			if (trialsEmbattle != null)
			{
				List<ulong> oaTrialsEmbattle = new List<ulong>() { trialsEmbattle.heros.id1, trialsEmbattle.heros.id2, trialsEmbattle.heros.id3, trialsEmbattle.heros.id4, trialsEmbattle.heros.id5, trialsEmbattle.heros.id6 };
				oaEmbattle = oaTrialsEmbattle;

                for (int i = 0; i < oaEmbattle.Count; i++)
				{
                    if (oaEmbattle[i] != 0 && _HeroProxy.GetRecruitHero(oaEmbattle[i]) != null)
					{
	                pow = pow + _HeroProxy.GetRecruitHero(oaEmbattle[i]).MaxFight;
					} 
			
				}

			}
			break;
		case EmbattleType.kArenaFormId:
			if (arenaEmbattle != null)
			{
				List<ulong> oaArenaEmbattle = new List<ulong>() { arenaEmbattle.heros.id1, arenaEmbattle.heros.id2, arenaEmbattle.heros.id3, arenaEmbattle.heros.id4, arenaEmbattle.heros.id5, arenaEmbattle.heros.id6 };
				oaEmbattle = oaArenaEmbattle;
                for (int i = 0; i < oaEmbattle.Count; i++)
                {
                    if (oaEmbattle[i] != 0 && _HeroProxy.GetRecruitHero(oaEmbattle[i]) != null)
                    {
                        pow = pow + _HeroProxy.GetRecruitHero(oaEmbattle[i]).MaxFight;
                    }

                }
			}
			break;
            //arenaDefence
            case EmbattleType.kArenaFormId1:
			if (minedefendEmbattle1 != null)
			{
				List<ulong> oaMinedefendEmbattle1 = new List<ulong>() { minedefendEmbattle1.heros.id1, minedefendEmbattle1.heros.id2, minedefendEmbattle1.heros.id3, minedefendEmbattle1.heros.id4, minedefendEmbattle1.heros.id5, minedefendEmbattle1.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle1;
                for (int i = 0; i < oaEmbattle.Count; i++)
                {
                    if (oaEmbattle[i] != 0 && _HeroProxy.GetRecruitHero(oaEmbattle[i]) != null)
                    {
                        pow = pow + _HeroProxy.GetRecruitHero(oaEmbattle[i]).MaxFight;
                    }

                }
			}
			break;
            case EmbattleType.kArenaFormId2:
			if (minedefendEmbattle2 != null)
			{
				List<ulong> oaMinedefendEmbattle2 = new List<ulong>() { minedefendEmbattle2.heros.id1, minedefendEmbattle2.heros.id2, minedefendEmbattle2.heros.id3, minedefendEmbattle2.heros.id4, minedefendEmbattle2.heros.id5, minedefendEmbattle2.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle2;
                for (int i = 0; i < oaEmbattle.Count; i++)
                {
                    if (oaEmbattle[i] != 0 && _HeroProxy.GetRecruitHero(oaEmbattle[i]) != null)
                    {
                        pow = pow + _HeroProxy.GetRecruitHero(oaEmbattle[i]).MaxFight;
                    }

                }
			}
			break;
            case EmbattleType.kArenaFormId3:
			if (minedefendEmbattle3 != null)
			{
				List<ulong> oaMinedefendEmbattle3 = new List<ulong>() { minedefendEmbattle3.heros.id1, minedefendEmbattle3.heros.id2, minedefendEmbattle3.heros.id3, minedefendEmbattle3.heros.id4, minedefendEmbattle3.heros.id5, minedefendEmbattle3.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle3;
                for (int i = 0; i < oaEmbattle.Count; i++)
                {
                    if (oaEmbattle[i] != 0 && _HeroProxy.GetRecruitHero(oaEmbattle[i]) != null)
                    {
                        pow = pow + _HeroProxy.GetRecruitHero(oaEmbattle[i]).MaxFight;
                    }

                }
			}
			break;
            case EmbattleType.kArenaFormId4:
			if (minedefendEmbattle4 != null)
			{
				List<ulong> oaMinedefendEmbattle4 = new List<ulong>() { minedefendEmbattle4.heros.id1, minedefendEmbattle4.heros.id2, minedefendEmbattle4.heros.id3, minedefendEmbattle4.heros.id4, minedefendEmbattle4.heros.id5, minedefendEmbattle4.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle4;
                for (int i = 0; i < oaEmbattle.Count; i++)
                {
                    if (oaEmbattle[i] != 0 && _HeroProxy.GetRecruitHero(oaEmbattle[i]) != null)
                    {
                        pow = pow + _HeroProxy.GetRecruitHero(oaEmbattle[i]).MaxFight;
                    }

                }
			}
			break;
            case EmbattleType.kArenaFormId5:
			if (minedefendEmbattle5 != null)
			{
				List<ulong> oaMinedefendEmbattle5 = new List<ulong>() { minedefendEmbattle5.heros.id1, minedefendEmbattle5.heros.id2, minedefendEmbattle5.heros.id3, minedefendEmbattle5.heros.id4, minedefendEmbattle5.heros.id5, minedefendEmbattle5.heros.id6 };
				oaEmbattle = oaMinedefendEmbattle5;
                for (int i = 0; i < oaEmbattle.Count; i++)
                {
                    if (oaEmbattle[i] != 0 && _HeroProxy.GetRecruitHero(oaEmbattle[i]) != null)
                    {
                        pow = pow + _HeroProxy.GetRecruitHero(oaEmbattle[i]).MaxFight;
                    }

                }
			}
			break;
		}
		return pow;
	}

	/// <summary>
	/// Gives each hero whose key appears in heroIDList a pos equal to its index + 1. If an id
	/// appears twice, the later index wins because the loop does not stop. Heroes not in the list
	/// keep their current pos, whereas HandMatrixFrom resets them to 0.
	/// </summary>
	private void SaveMainCamp()
	{
		HeroProxy _HeroProxy = Facade.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
		foreach(var item in _HeroProxy.HeroDataDic)
		{
			if (heroIDList.Contains(item.Key))
			{
				for(int i = 0; i < heroIDList.Length; i++)
				{
					if(heroIDList[i] == item.Key)
					{
						item.Value.ServerInfo.pos = (byte)(i + 1);
					}
				}
			}
		}
	}

	/// <summary>
	/// 发送将指定英雄加入布阵
	/// </summary>
	/// <param name="uid">根据（根据hero获得id或者uid）</param>
	[System.Obsolete]
	public static void SendHeroEnterCamp(ulong[] uid)
	{
		// Expects uid to hold at least six ids. They go both into the request and into the static
		// heroIDList that SaveMainCamp later reads.
		heroIDList = new ulong[6];
		NGReqSaveCamp msg = new NGReqSaveCamp();
		msg.id1 = uid[0];
		heroIDList[0] = uid[0];
		msg.id2 = uid[1];
		heroIDList[1] = uid[1];
		msg.id3 = uid[2];
		heroIDList[2] = uid[2];
		msg.id4 = uid[3];
		heroIDList[3] = uid[3];
		msg.id5 = uid[4];
		heroIDList[4] = uid[4];
		msg.id6 = uid[5];
		heroIDList[5] = uid[5];

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqSaveCamp>(msg);
		// Same request id as SendNewSaveFrom, but with the plain NGReqSaveCamp body, which carries
		// no type or gift id.
		Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqHeroSaveCamp, 4);

		stream = null;
		msg = null;
	}

	/// <summary>
	/// Wraps six ids (uid needs at least six entries) in a form with its type and gift id. It is
	/// sent under ReqHeroSaveCamp, and the reply arrives as AckHeroSaveCamp. embattleType is reset
	/// to main here and later replaced by the reply's dwType in HandMatrixFrom.
	/// </summary>
	public static void SendNewSaveFrom(ulong[] uid, uint dwGiftID = 0, EmbattleProxy.EmbattleType type = EmbattleType.kMainFormId)
	{
		embattleType = EmbattleType.kMainFormId;
		NGReqSaveFromFormat msg = new NGReqSaveFromFormat();
		
		msg.dwGiftId = dwGiftID;
		msg.dwType = (uint)type;
		msg.form = new NGReqSaveCamp();
		msg.form.id1 = uid[0];
		msg.form.id2 = uid[1];
		msg.form.id3 = uid[2];
		msg.form.id4 = uid[3];
		msg.form.id5 = uid[4];
		msg.form.id6 = uid[5];

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqSaveFromFormat>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqHeroSaveCamp, 4);

		stream = null;
		msg = null;

	}

	/// <summary>
	/// 通过所在阵位将对应英雄离队（每次发一条数据）
	/// </summary>
	/// <param name="pos"></param>
	public static void SendHeroLeaveCamp(ushort pos)
	{
		NGReqHeroLeveCamp msg = new NGReqHeroLeveCamp();
		msg.pos = pos;

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqHeroLeveCamp>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqHeroLeaveCamp, 4);

		msg = null;
		stream = null;
	}

	/// <summary>
	/// 发送获取队伍配型
	/// </summary>
	/// <param name="type">布阵类型</param>
	public static void SendHeroMatrixForm(EmbattleType type = EmbattleType.kMainFormId)
	{
		NGReqMatrixFrom msg = new NGReqMatrixFrom();
		msg.dwType = (uint)type;
		embattleType = type;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqMatrixFrom>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqMatrixForm, 4);

		msg = null;
		stream = null;
	}


	/// <summary>
	/// 布阵发送
	/// </summary>
	/// <param name="uid"></param>
	/// <param name="dwGiftID"></param>
	/// <param name="type"></param>
    public static void SendCreateCampTeam(ulong[] uid, uint dwGiftID = 0, EmbattleProxy.EmbattleType type = EmbattleType.kMainFormId)
	{
        embattleType = EmbattleType.kMainFormId;

		NGReqSaveFromFormat msg = new NGReqSaveFromFormat();
		msg.dwGiftId = dwGiftID;
		msg.dwType = (uint)EmbattleTypeConvertCamp(type);
		msg.form = new NGReqSaveCamp();
		msg.form.id1 = uid[0];
		msg.form.id2 = uid[1];
		msg.form.id3 = uid[2];
		msg.form.id4 = uid[3];
		msg.form.id5 = uid[4];
		msg.form.id6 = uid[5];

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqSaveFromFormat>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqCreateCampBattle, 4);
		stream = null;
		msg = null;
	}

	/// <summary>
	/// 布阵获取
	/// </summary>
	public static void SendHeroCampForm(EmbattleType type = EmbattleType.kMainFormId)
	{
		NGReqMatrixFrom msg = new NGReqMatrixFrom();
		// The request carries the camp code, while embattleType keeps the caller's original
		// EmbattleType. The reply comes back as AckTeamInfo.
		msg.dwType = (uint)EmbattleTypeConvertCamp(type);
		embattleType = type;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqMatrixFrom>(msg);
		Game.GetNetManager().SendProtocolToGS(stream, (ushort)NET_ID_DEFINE.ID.ReqTeamInfo, 4);

		msg = null;
		stream = null;
	}
	/// <summary>
	/// 阵营战布阵Typ
	/// </summary>
	/// <param name="type"></param>
	/// <returns></returns>
	private static CampType EmbattleTypeConvertCamp(EmbattleType type)
	{
		switch(type)
		{
		case EmbattleType.kCampFightFormId1:
			return CampType.One;
		case EmbattleType.kCampFightFormId2:
			return CampType.Two;
		case EmbattleType.kCampFightFormId3:
			return CampType.Three;
		}
		return CampType.One;
	}

	/// <summary>
	/// Inverse of EmbattleTypeConvertCamp; any CampType outside One to Three maps to
	/// kCampFightFormId1.
	/// </summary>
	private EmbattleType CampConvertEmbattleType(CampType type)
	{
		switch (type)
		{
		case CampType.One:
			return EmbattleType.kCampFightFormId1;
		case CampType.Two:
			return EmbattleType.kCampFightFormId2;
		case CampType.Three:
			return EmbattleType.kCampFightFormId3;
		}
		return EmbattleType.kCampFightFormId1;
	}
}
