/*
 * Client-side proxy for the legion (guild) feature. It decodes the server acknowledgements and
 * notifies it subscribes to, caches the results in public fields and re-broadcasts each one so
 * views can refresh. The SendReq methods build outgoing requests, and several of them send back a
 * cached version number so the server can compare it with the client's copy. Some handlers chain
 * further requests: a leader operation stores OPID and asks for award status, the award reply asks
 * for lobby info, and the lobby reply uses OPID to decide which lists to fetch again.
 * ShowGuildPrompt folds the award, store, permission and apply-list state into the guild red-dot
 * held by PlayerProxy. Many handlers dereference lobbyGuildInfo, mainGuildInfo and
 * guildMemberPages without a null check, so a lobby, info or member-list reply must have filled
 * them first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using System.IO;
using ProtoBuf;
using CALNEREN.Patterns;

/**
 * @file GuildProxy
 * @Version 1.0
 * 军团
 */
public class GuildProxy : NetProxy
{
	/// <summary>
	/// Key under which other code gets this proxy from the Facade with RetrieveProxy.
	/// </summary>
	public static string NAME = "GuildProxy";

	/// <summary>
	/// Pages of the guild browse list, keyed by page number. SendReqGuildList sends a cached page's
	/// version back to the server, and HandleGuildList replaces the whole entry.
	/// </summary>
	public Dictionary<uint,NGAckLeagueList> guildPages = new Dictionary<uint,NGAckLeagueList>();
	/// <summary>
	/// Overwritten by every guild list reply, whichever page that reply carries.
	/// </summary>
	public uint totalPage;
	public uint mHasAward;			//当前主军团军团战有无领奖
	public uint mStore;				//当前商店的状态 
	public uint dwOpenCountDown;	//军团活动距离结束剩余多少秒

	public Dictionary<uint,GuildMemberInfo> guildMemberPagesDic = new Dictionary<uint,GuildMemberInfo>();//所有人员的信息
	public GuildMemberInfo guildMemberPages;//当前页人员信息
	/// <summary>
	/// Last leader operation the server acknowledged. HandleLobbyGuildInfo reads it to choose which
	/// lists to fetch again and then resets it to none. The chain is: leader op reply, then award
	/// request, then HandleHasAward, then lobby request, then lobby reply.
	/// </summary>
	Operation OPID;
	public NGAckProLeagueList proGuildList; // 我自己可选军团变化不做缓存

	/// <summary>
	/// Replaced whole by each league info reply; HandleLeagueDonate updates its donation totals in
	/// place.
	/// </summary>
	public NGAckLeagueInfo mainGuildInfo;
	/// <summary>
	/// Built from each lobby reply and set to null when the member-op reply is EQuit. Handlers and
	/// SenReqGuildLeaderOP read it without a null check.
	/// </summary>
	public GuildLobbyData lobbyGuildInfo;

	/// <summary>
	/// The arena opponent's formation, filled only by a role-form reply whose session is the arena
	/// opponent request.
	/// </summary>
	public NGTRoleFormInfo arenaApponent;

	/// <summary>
	/// Last applicant list; GuildNewPrompt counts its members.
	/// </summary>
	public NGAckLeagueApplyList guildApplyListInfo;
	public NGAckLeagueLogList guildLogListInfo;
	/// <summary>
	/// Log entries grouped by their day string, rebuilt from scratch on each log list reply.
	/// </summary>
	public Dictionary<string ,List<LeagueLog>> leagueLogDic;
	
	/// <summary>
	/// Guild IDs the player has applied to, replaced by each SMSG_APPLY_ACK.
	/// </summary>
	public List<uint> applyGuildList;

	/// <summary>
	/// One page of the member list, with its paging data and server version. Only
	/// HandleGuildMemberList fills it.
	/// </summary>
	public class GuildMemberInfo
	{
		public uint page;
		public uint totalPage;
		public ulong version;
		public List<GuildMemberData> data = new List<GuildMemberData>();
		/// <summary>
		/// Wraps the server's member record with three role flags taken from lobby data. colonel
		/// means the uid equals leaderID, tleader means it is in tleaders, and brainman means it is
		/// in brainmans. The flags are set separately, so more than one can be true.
		/// </summary>
		public class GuildMemberData
		{
			public NGTLeagueMember serverInfo;
			public bool colonel;
			public bool tleader;
			public bool brainman;
		}
	}

	/// <summary>
	/// Cast to a byte for the operation field of SenReqGuildLeaderOP and read back from the leader
	/// op reply. none (0) is the idle value of OPID.
	/// </summary>
	public enum Operation
	{
		none = 0,
		Accept,				//同意
		Refuse,				//拒绝
		Kick,				//踢出
		TempColonel,		//授予副军团长
		AssignColonel,		//授予军团长
		JoinCondition,		//入团条件
		Notice,				//军团公告
	}

	/// <summary>
	/// Cast to a byte into the rights field of the leader op request; the default repeal is 0.
	/// </summary>
	public enum LegionOperation
	{
		repeal,				//解除副军团长
		brainman,			//副军团长
		tleader,			//一级长老
		tleadermain,		//核心长老
	}

	// Kinds of a legion log entry: each is the GuildLog row that holds its text.
	public static class EnumGuildLog
	{
		public const uint LOG_TYPE1 = 1;
		public const uint LOG_TYPE2 = 2;
		public const uint LOG_TYPE3 = 3;
		public const uint LOG_TYPE4 = 4;
		public const uint LOG_TYPE5 = 5;
		public const uint LOG_TYPE6 = 6;
		public const uint LOG_TYPE7 = 7;
		public const uint LOG_TYPE8 = 8;
		public const uint LOG_TYPE9 = 9;
		public const uint LOG_TYPE10 = 10;
		public const uint LOG_TYPE11 = 11;
		public const uint LOG_TYPE12 = 12;
		public const uint LOG_TYPE13 = 13;
		public const uint LOG_TYPE14 = 14;
		public const uint LOG_TYPE15 = 15;
	}

	/// <summary>
	/// The last flag request sent. HandleLeagueFlag copies its shape into the lobby data on
	/// success, because that reply's body is not decoded.
	/// </summary>
	NGReqChangeLeagueFlag flag;

	/// <summary>
	/// A flat copy of a server log entry, plus a day string used as its grouping key in
	/// leagueLogDic.
	/// </summary>
	public class LeagueLog
	{
		public uint uid;
		public string name;
		public uint type;
		public uint params1;
		public uint params2;
		public uint params3;
		public uint params4;
		public uint ctime;
		public string day;
		public LeagueLog (NGTLeagueLog data)
		{
			uid = data.uid;
			name = data.name;
			type = data.type;
			params1 = data.params1;
			params2 = data.params2;
			params3 = data.params3;
			params4 = data.params4;
			ctime = data.ctime;
			// Server time is turned into a date, and ToLongDateString gives a text in the current
			// culture's long date format. Entries from the same calendar day share one key.
			System.DateTime time = CommonDefine.SeverTimeCDate(ctime);
			day = time.ToLongDateString().ToString();
		}

		/// <summary>
		/// Leaves every field at its default; the day string stays null.
		/// </summary>
		public LeagueLog()
		{
		}
	}

	/**
	 * @brief  获取消息兴趣列表
	 * @param  void
	 * @return 消息兴趣列表
	 * @note   派生类具体实现
	 */
	List<int> mListMSGInitersts = new List<int> { PROTOCAL.SMSG_LEAGUE_LIST_ACK, PROTOCAL.SMSG_CREATE_LEAGUE_ACK, PROTOCAL.SMSG_PROLEAGUE_LIST_ACK, PROTOCAL.SMSG_FIND_LEAGUE_ACK, PROTOCAL.SMSG_LEAGUE_INFO_ACK, PROTOCAL.SMSG_LOBBYINFO_ACK, PROTOCAL.SMSG_MEMBER_LIST_ACK, PROTOCAL.SMSG_APPLY_LIST_ACK, PROTOCAL.SMSG_LOG_LIST_ACK, PROTOCAL.SMSG_APPLY_ACK, PROTOCAL.SMSG_MEMBER_OP_ACK, PROTOCAL.SMSG_LEADER_OP_ACK, PROTOCAL.SMSG_LEAGUE_DONATE_ACK, PROTOCAL.SMSG_SET_FLAG_ACK, PROTOCAL.SMSG_LEAGUE_CHANGE_NAME_ACK, PROTOCAL.SMSG_LEAGUE_SETBROAD_ACK, PROTOCAL.SMSG_RECV_ACK_ROLES_FORM_INFO, PROTOCAL.SNTY_LEGAUE_ON_STATUS_NTY, PROTOCAL.SNTY_LEGAUE_HAS_REWARD_NTY, PROTOCAL.SMSG_LEAGUE_CLEARMGST_ACK, PROTOCAL.SMSG_LGUE_HASAWARD_ACK };
	/// <summary>
	/// HandleMSG is only reached for IDs in mListMSGInitersts, so a new case in its switch also
	/// needs its ID added to that list.
	/// </summary>
	override public IList<int> ListMSGInterests()
	{
		
		return mListMSGInitersts;
	}
	
	/// <summary>
	/// Writes the combined prompt state into PlayerProxy.ShowMainPrompt under UP_GUILD, then sends
	/// SystemPrompt so the UI redraws the guild red-dot.
	/// </summary>
	public void ShowGuildPrompt()
	{
		PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
		player.ShowMainPrompt[UpdateSytemType.UP_GUILD] = GuildPrompt ();
		SendNotification (GameCommand.SystemPrompt,UpdateSytemType.UP_GUILD);
	}

	/// <summary>
	/// Returns true as soon as one source fires, in this order: the checkpoint proxy's prompt, new
	/// applicants, then the battle award or store. The order only decides which check
	/// short-circuits.
	/// </summary>
	public  bool GuildPrompt()
	{
		LegionCheckpointProxy lcProxy = Facade.RetrieveProxy(LegionCheckpointProxy.NAME) as LegionCheckpointProxy;
		if (lcProxy.LegionCheckPrompt)
		{
			return true;
		}

		if (GuildNewPrompt ())
		{
			return true;
		}
		
		if (GuildBattlePrompt ())
		{
			return true;	
		}

		return false;
	}

	public bool GuildNewPrompt()
	{
		// Needs both the AddNew permission in the lobby data and at least one applicant in the
		// cached apply list. It is false while either cache is still null.
		if (lobbyGuildInfo != null && lobbyGuildInfo.tleaderPermissionDic[(int)GuildSubUI.AddNew] && guildApplyListInfo != null && guildApplyListInfo.members.Count > 0)
		{
			return true;
		}

		return false;
	}

	bool GuildBattlePrompt()
	{
		if (GuildHasAwardPrompt ())
		{
			return true;
		}
		
		if (GuildStorePrompt ())
		{
			return true;
		}

		return false;
	}

	public bool GuildHasAwardPrompt()
	{
		if (mHasAward > 0)
		{
			return true;
		}
		
		return false;
	}

	public bool GuildStorePrompt()
	{
		// True only when the store state is above zero and the lobby data grants the Give
		// permission.
		if (mStore > 0 && lobbyGuildInfo != null && lobbyGuildInfo.tleaderPermissionDic[(int)GuildSubUI.Give])
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Notifications whose body is not a NetEventData are dropped. The rest are routed by message
	/// ID.
	/// </summary>
	override public void HandleMSG(INotification notification)
	{
		NetEventData data = notification.Body as NetEventData;
		if(data == null)
			return;
		
		switch(notification.ID)
		{
		case PROTOCAL.SMSG_LEAGUE_LIST_ACK:
			HandleGuildList(data);
			break;
		case PROTOCAL.SMSG_CREATE_LEAGUE_ACK:
		{
			// Create succeeded: the reply is only forwarded and its body is not read.
			if(data.head.uMsgErrno == 0)
			{
				SendNotification(PROTOCAL.SMSG_CREATE_LEAGUE_ACK);
			}
		}
			break;
		case PROTOCAL.SMSG_PROLEAGUE_LIST_ACK:
			HandleProGuildList(data);
			break;
		case PROTOCAL.SMSG_FIND_LEAGUE_ACK:
			HandleFindGuidList(data);
			break;
		case PROTOCAL.SMSG_LEAGUE_INFO_ACK:
			HandleMainGuildInfo(data);
			break;
		case PROTOCAL.SMSG_LOBBYINFO_ACK:
			HandleLobbyGuildInfo(data);
			break;
		case PROTOCAL.SMSG_MEMBER_LIST_ACK:
			HandleGuildMemberList(data);
			break;
		case PROTOCAL.SMSG_APPLY_LIST_ACK:
			HandleGuildApplyList(data);
			// Recomputed here because GuildNewPrompt depends on the applicant list just stored.
			ShowGuildPrompt();
			break;
		case PROTOCAL.SMSG_LOG_LIST_ACK:
			HandleGuildLogList(data);
			break;
		case PROTOCAL.SMSG_APPLY_ACK:
			HandleUserLeagueApplyList(data);
			break;
		case PROTOCAL.SMSG_MEMBER_OP_ACK:
			HandleGuildMemberOP(data);
			break;
		case PROTOCAL.SMSG_LEADER_OP_ACK:
			HandleGuildLeaderOP(data);
			break;
		case PROTOCAL.SMSG_LEAGUE_DONATE_ACK:
			HandleLeagueDonate(data);
			break;
		case PROTOCAL.SMSG_SET_FLAG_ACK:
			HandleLeagueFlag(data);
			break;
		case PROTOCAL.SMSG_LEAGUE_CHANGE_NAME_ACK:
			HandleLeagueName(data);
			break;
		case PROTOCAL.SMSG_LEAGUE_SETBROAD_ACK:
			HandleLeagueBroad(data);
			break;
		case PROTOCAL.SMSG_RECV_ACK_ROLES_FORM_INFO:
			HandleAckRolesFormInfo(data);
			break;
		case PROTOCAL.SNTY_LEGAUE_ON_STATUS_NTY:
			HandleMemberStatus(data);
			break;
		case PROTOCAL.SNTY_LEGAUE_HAS_REWARD_NTY://军团战结束了
			// The battle has ended: the notify is forwarded, then award status is requested; the
			// answer arrives as SMSG_LGUE_HASAWARD_ACK.
			SendNotification(PROTOCAL.SNTY_LEGAUE_HAS_REWARD_NTY);
			SendReqHasAward();
			break;
		case PROTOCAL.SMSG_LEAGUE_CLEARMGST_ACK:
			// Clearing legion messages empties the chat proxy's legion notify list before views
			// are told.
			ChatProxy chatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
			chatProxy.RemovemGSTNotifyChatListAll();
			SendNotification(PROTOCAL.SMSG_LEAGUE_CLEARMGST_ACK);
			break;
		case PROTOCAL.SMSG_LGUE_HASAWARD_ACK:
			HandleHasAward(data);
			break;
		default:
			break;
		}
	}

	/**
	 * @brief HandleHasAward
	 * @param data 数据
	 * @return 无
	 * @note  handle功能：当主军团有军团战重启以及社交首页中军团战
	 */
	void HandleHasAward(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGAckHasAward msg = new NGAckHasAward();
			CommonFunc.ReadMSGByStream<NGAckHasAward>(msg,data.buf);

			//活动
			ChatProxy chatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
			// Stamps the current server time next to the countdown, so the chat proxy holds both
			// the countdown and the moment it was received.
			chatProxy.mLeagueFightOpenMainLessTime = (uint)Game.GetTimeManager().serverTime;
			chatProxy.mLeagueFightLessTime = (int)msg.dwOpenCountDown;

			mHasAward = msg.award;
			mStore = msg.store;
			dwOpenCountDown = msg.dwOpenCountDown;

			// Lobby info is fetched again, and its reply may in turn fetch lists again according
			// to OPID.
			SendReqLobbyGuildInfo();
			ShowGuildPrompt();
			Facade.SendNotification (PROTOCAL.SMSG_LOBBYINFOCHATGUID_ACK);
		}
	}

	void HandleMemberStatus(NetEventData data)
	{
		if (data.head.uMsgErrno == 0)
		{
			NGNtyOnlinStatus msg = new NGNtyOnlinStatus();
			CommonFunc.ReadMSGByStream<NGNtyOnlinStatus>(msg,data.buf);
			// Each user entry pairs an id with a count, and the count is stored as that member's
			// status byte. Only the current page, guildMemberPages, is updated; other cached pages
			// keep their old status. Nothing is sent when the list is empty.
			if(msg.users.Count > 0)
			{
				for (int i = 0; i < msg.users.Count; i++)
				{
					for (int j = 0; j < guildMemberPages.data.Count; j++)
					{
						if(guildMemberPages.data[j].serverInfo.uid == msg.users[i].id)
						{
							guildMemberPages.data[j].serverInfo.status = (byte)msg.users[i].count;
						}
					}
				}
				SendNotification (PROTOCAL.SNTY_LEGAUE_ON_STATUS_NTY);
			}
		}
	}

	void HandleLeagueFlag(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			// Uses the shape saved by SendReqChangeLeagueFlag, since that request is what
			// succeeded.
			lobbyGuildInfo.serverInfo.leagueFlag.shape = flag.shape;
			SendNotification(PROTOCAL.SMSG_SET_FLAG_ACK);
		}
	}

	void HandleLeagueName(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckChangeLeagueName msg = new NGAckChangeLeagueName();
			CommonFunc.ReadMSGByStream<NGAckChangeLeagueName>(msg,data.buf);
			
			lobbyGuildInfo.serverInfo.name = msg.name;
			SendNotification(PROTOCAL.SMSG_LEAGUE_CHANGE_NAME_ACK);
		}

	}

	void HandleLeagueBroad(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAcKLeagueSetBroad msg = new NGAcKLeagueSetBroad();
			CommonFunc.ReadMSGByStream<NGAcKLeagueSetBroad>(msg,data.buf);
			
			lobbyGuildInfo.serverInfo.broad = msg.broad;
			SendNotification(PROTOCAL.SMSG_LEAGUE_SETBROAD_ACK);

			// string.Format with no arguments returns the localized text as it is.
			Facade.SendNotification(GameCommand.OPERATIONSUCESS, string.Format(Game.GetLanguageByKey("GuildLog16")) );
		}
	}

	void HandleLeagueDonate(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueDonate msg = new NGAckLeagueDonate();
			CommonFunc.ReadMSGByStream<NGAckLeagueDonate>(msg,data.buf);
			if(lobbyGuildInfo.serverInfo.oposition != msg.oposition)
			{
				string shareStr = string.Format("{0}_{1}_{2}", (int)FightSRType.BUILDING_UPGRADE, lobbyGuildInfo.serverInfo.oposition, msg.oposition);
			}
			// Copies the new guild totals from the reply, then updates the player's own row on the
			// current member page, if it is there: contrib takes gong_Exp and oposition takes the
			// new value.
			lobbyGuildInfo.serverInfo.money = msg.money;
			lobbyGuildInfo.serverInfo.exp = msg.exp;
			lobbyGuildInfo.serverInfo.level = msg.level;
			lobbyGuildInfo.serverInfo.gongExp = msg.gong_Exp;
			lobbyGuildInfo.serverInfo.oposition = msg.oposition;
			mainGuildInfo.donateGoldNum = msg.goldSum;
			mainGuildInfo.donateCoinNum = msg.coinSum;
			PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			for (int i = 0; i < guildMemberPages.data.Count; i++)
			{
				if(guildMemberPages.data[i].serverInfo.uid == player.playerBaseInfo.userID)
				{
					guildMemberPages.data[i].serverInfo.contrib = msg.gong_Exp;
					guildMemberPages.data[i].serverInfo.oposition = msg.oposition;
				}
			}
			SendNotification(PROTOCAL.SMSG_LEAGUE_DONATE_ACK);
		}
	}

	void HandleGuildMemberOP(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueMemberOP msg = new NGAckLeagueMemberOP();
			CommonFunc.ReadMSGByStream<NGAckLeagueMemberOP>(msg,data.buf);
			
			
			// EQuit drops the lobby data and the chat proxy's legion notifies; EExit asks for
			// award status again instead.
			if(msg.operation == (int)OP.EQuit)
			{
				lobbyGuildInfo = null;
				ChatProxy chatProxy = Facade.RetrieveProxy(ChatProxy.NAME) as ChatProxy;
				chatProxy.RemovemGSTNotifyChatListAll();
			}

			if (msg.operation == (int)OP.EExit) 
			{
				SendReqHasAward();
			}

			SendNotification(PROTOCAL.SMSG_MEMBER_OP_ACK,msg);
		}
	}

	void HandleGuildLeaderOP(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueLeaderOP msg = new NGAckLeagueLeaderOP();
			CommonFunc.ReadMSGByStream<NGAckLeagueLeaderOP>(msg,data.buf);
			// Stored before any further request so that the later lobby reply knows which
			// operation caused it.
			OPID = (Operation)msg.operation;
			switch((Operation)msg.operation)
			{
			// Every operation asks for award status, which leads to a lobby refresh. Accept and
			// Refuse also recompute the red-dot and show a localized success message.
			case Operation.Accept:
				SendReqHasAward();
				ShowGuildPrompt();
				Facade.Instance.SendNotification(GameCommand.OPERATIONSUCESS, Game.GetLanguageByKey("GuildUI000002"));
				break;
			case Operation.Refuse:
				SendReqHasAward();
				ShowGuildPrompt();
				Facade.Instance.SendNotification(GameCommand.OPERATIONSUCESS, Game.GetLanguageByKey("GuildUI000001"));
				break;
			case Operation.Kick:
				SendReqHasAward();
				break;
			case Operation.TempColonel:
				SendReqHasAward();
				break;
			case Operation.AssignColonel:
				SendReqHasAward();
				break;
			case Operation.JoinCondition:
				SendReqHasAward();
				break;
			case Operation.Notice:
				SendReqHasAward();
				break;
			}
			// The raw operation code travels with the notification so views can tell which action
			// finished.
			SendNotification(PROTOCAL.SMSG_LEADER_OP_ACK, msg.operation);
		}
	}

	void HandleUserLeagueApplyList(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckApplyList msg = new NGAckApplyList();
			CommonFunc.ReadMSGByStream<NGAckApplyList>(msg,data.buf);
			applyGuildList = msg.applyList;
			SendNotification(PROTOCAL.SMSG_APPLY_ACK);
		}
	}

	void HandleGuildApplyList(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueApplyList msg = new NGAckLeagueApplyList();
			CommonFunc.ReadMSGByStream<NGAckLeagueApplyList>(msg,data.buf);
			guildApplyListInfo = msg;
			SendNotification(PROTOCAL.SMSG_APPLY_LIST_ACK);
		}
	}

	void HandleGuildLogList(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueLogList msg = new NGAckLeagueLogList();
			CommonFunc.ReadMSGByStream<NGAckLeagueLogList>(msg,data.buf);
			SortGuildLog(msg);
			SendNotification(PROTOCAL.SMSG_LOG_LIST_ACK);
		}
	}

	/// <summary>
	/// Sorts the entries newest first, then groups them by day. Because grouping happens after
	/// sorting, each day's list is also newest first.
	/// </summary>
	void SortGuildLog(NGAckLeagueLogList msg)
	{
		List<LeagueLog> sortList = new List<LeagueLog>();
		for (int i = 0; i < msg.logs.Count; i++)
		{
			LeagueLog leagueLog = new LeagueLog(msg.logs[i]);
			sortList.Add(leagueLog);
		}
		sortList.Sort(SortLog);

		leagueLogDic = new Dictionary<string ,List<LeagueLog>>();
		for (int i = 0; i < sortList.Count; i++)
		{
			if(leagueLogDic.ContainsKey(sortList[i].day))
			{
				leagueLogDic[sortList[i].day].Add(sortList[i]);
			}
			else
			{
				leagueLogDic.Add(sortList[i].day,new List<LeagueLog>(){sortList[i]});
			}
		}
	}

	int SortLog(LeagueLog a,LeagueLog b)
	{
		// Descending by ctime: with a.ctime=100 and b.ctime=200 the result is 100, so a sorts
		// after b.
		return (int)(b.ctime-a.ctime);
	}

	void HandleGuildMemberList(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueMemberList msg = new NGAckLeagueMemberList();
			CommonFunc.ReadMSGByStream<NGAckLeagueMemberList>(msg,data.buf);


			// Both branches build the page the same way: the first overwrites an existing page and
			// the second adds a new one. Both make it the current page. A member whose uid equals
			// leaderID and also appears in brainmans gets colonel and brainman both true.
			if(guildMemberPagesDic.ContainsKey(msg.page))
			{
				GuildMemberInfo info = new GuildMemberInfo();
				for (int i = 0; i < msg.members.Count; i++)
				{
					GuildMemberInfo.GuildMemberData memberData = new GuildMemberInfo.GuildMemberData();
					memberData.serverInfo = msg.members[i];
					if(lobbyGuildInfo.serverInfo.leaderID == msg.members[i].uid)
					{
						memberData.colonel = true;
					}
					else
					{
						memberData.colonel = false;
					}
					memberData.tleader = false;
					memberData.brainman = false;
					for (int j = 0; j < lobbyGuildInfo.serverInfo.tleaders.Count; j++)
					{
						if(lobbyGuildInfo.serverInfo.tleaders[j] == msg.members[i].uid)
						{
							memberData.tleader = true;
							break;
						}
					}
					for (int j = 0; j < lobbyGuildInfo.serverInfo.brainmans.Count; j++)
					{
						if(lobbyGuildInfo.serverInfo.brainmans[j] == msg.members[i].uid)
						{
							memberData.brainman = true;
							break;
						}
					}
					info.data.Add(memberData);
				}
				info.page = msg.page;
				info.totalPage = msg.totalPage;
				info.version = msg.version;
				guildMemberPagesDic[msg.page] = info;
				guildMemberPages = info;
			}
			else
			{
				GuildMemberInfo info = new GuildMemberInfo();
				for (int i = 0; i < msg.members.Count; i++)
				{
					GuildMemberInfo.GuildMemberData memberData = new GuildMemberInfo.GuildMemberData();
					memberData.serverInfo = msg.members[i];
					if(lobbyGuildInfo.serverInfo.leaderID == msg.members[i].uid)
					{
						memberData.colonel = true;
					}
					else
					{
						memberData.colonel = false;
					}
					memberData.tleader = false;
					memberData.brainman = false;
					for (int j = 0; j < lobbyGuildInfo.serverInfo.tleaders.Count; j++)
					{
						if(lobbyGuildInfo.serverInfo.tleaders[j] == msg.members[i].uid)
						{
							memberData.tleader = true;
							break;
						}
					}
					for (int j = 0; j < lobbyGuildInfo.serverInfo.brainmans.Count; j++)
					{
						if(lobbyGuildInfo.serverInfo.brainmans[j] == msg.members[i].uid)
						{
							memberData.brainman = true;
							break;
						}
					}
					info.data.Add(memberData);
				}
				info.page = msg.page;
				info.totalPage = msg.totalPage;
				info.version = msg.version;
				guildMemberPagesDic.Add(msg.page,info);
				guildMemberPages = info;
			}
			
			// The page number goes with the notification so a view can check that it is the page
			// it asked for.
			SendNotification(PROTOCAL.SMSG_MEMBER_LIST_ACK,msg.page);
		}
	}

	void HandleMainGuildInfo(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueInfo msg = new NGAckLeagueInfo();
			CommonFunc.ReadMSGByStream<NGAckLeagueInfo>(msg,data.buf);
			mainGuildInfo = msg;
			SendNotification(PROTOCAL.SMSG_LEAGUE_INFO_ACK);
		}
	}

	void HandleLobbyGuildInfo(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueLobbyInfo msg = new NGAckLeagueLobbyInfo();
			CommonFunc.ReadMSGByStream<NGAckLeagueLobbyInfo>(msg,data.buf);
			lobbyGuildInfo = new GuildLobbyData(msg);
			// The role is in the guild whose lobby this is, though it founded or joined it after the login.
			PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			player.playerBaseInfo.leagueID = (int)msg.id;
			// With no pending operation the code fetches page 0 and the applicant list. After an
			// operation it fetches only what that operation affects. Kick, TempColonel,
			// AssignColonel and Accept fetch the member list again. Accept and Refuse fetch the
			// applicant list again. JoinCondition and Notice fetch neither.
			if (OPID == Operation.none) 
			{
				SendReqGuildMemberList(0);
				SendReqGuildApplyList();
			}



			if(OPID == Operation.TempColonel || OPID == Operation.AssignColonel || OPID == Operation.Kick || OPID == Operation.Accept)
			{
				SendReqGuildMemberList(0);
			}
			if(OPID == Operation.Accept || OPID == Operation.Refuse)
			{
				SendReqGuildApplyList();
			}
			OPID = Operation.none;
			// Recomputed because the new lobby data may change permissions used by the prompt
			// checks.
			ShowGuildPrompt();
			SendNotification(PROTOCAL.SMSG_LOBBYINFO_ACK);
		}
	}

	void HandleGuildList(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckLeagueList msg = new NGAckLeagueList();
			CommonFunc.ReadMSGByStream<NGAckLeagueList>(msg,data.buf);
			// Replaces the cached page and its version; the notification carries the page number.
			guildPages[msg.page] = msg;
			totalPage = msg.totalPage;


			SendNotification(PROTOCAL.SMSG_LEAGUE_LIST_ACK,msg.page);
		}
	}

	void HandleProGuildList(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckProLeagueList msg = new NGAckProLeagueList();
			CommonFunc.ReadMSGByStream<NGAckProLeagueList>(msg,data.buf);
			proGuildList = msg;
			// The player's own applications are requested so the candidate list can be marked. The
			// notification goes out before that answer arrives.
			SendReqUserLeagueApplyList();
			SendNotification(PROTOCAL.SMSG_PROLEAGUE_LIST_ACK);
		}
	}

	void HandleFindGuidList(NetEventData data)
	{
		if(data.head.uMsgErrno == 0)
		{
			NGAckFindLeague msg = new NGAckFindLeague();
			CommonFunc.ReadMSGByStream<NGAckFindLeague>(msg,data.buf);

			// Search results are not cached; they travel only in the notification.
			SendNotification(PROTOCAL.SMSG_FIND_LEAGUE_ACK,msg);
		}
	}

	void HandleAckRolesFormInfo(NetEventData data)
	{
		if(data.head.uMsgErrno != 0)
			return;
		NGAckRolesFormInfo msg = new NGAckRolesFormInfo();
		CommonFunc.ReadMSGByStream<NGAckRolesFormInfo>(msg,data.buf);
		// Only replies for the arena opponent session are handled; any other sessionId is ignored
		// and nothing is sent.
		if(msg.sessionId==(uint)PROTOCAL.SMSG_REQ_AREN_OPPONENT_FORM_INFO)
		{
			if(msg.roles.Count>0)
			{
				arenaApponent=new NGTRoleFormInfo();
				for(int i=0;i<msg.roles.Count;i++)
				{
					for(int j=0;j<msg.roles[i].heros.Count;j++)
					{
						// A hero with no fashion id gets its tid in its place, e.g. dwFashionId 0
						// with tid 1203 becomes 1203.
						if(msg.roles[i].heros[j].dwFashionId == 0)
						{
							msg.roles[i].heros[j].dwFashionId = msg.roles[i].heros[j].tid;
						}
					}
					// Each role is assigned in turn, so the field ends up holding the last role in
					// the reply.
					arenaApponent=msg.roles[i];
				}
			}
			// Sent even when the reply has no roles, in which case arenaApponent keeps its earlier
			// value.
			SendNotification(PROTOCAL.SMSG_ARENA_APPONENT_FORM_INFO_ACK);
		}
	}


	public void SendReqGuildList(uint page)
	{
		NGReqLeagueList guildList = new NGReqLeagueList();
		guildList.page = page;
		// Version 0 is sent for a page not yet cached.
		if( guildPages.ContainsKey(page))
		{
			guildList.version = guildPages[page].version;
		}
		else
		{
			guildList.version = 0;
		}

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqLeagueList>(guildList);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_LEAGUE_LIST,(int)Game.UDPNT.DEFAULT);

		stream = null;
		guildList = null;
	}

	public void SendReqChangeLeagueName(string name)
	{
		NGReqChangeLeagueName msg = new NGReqChangeLeagueName();
		// The new name goes into the request's broad field.
		msg.broad = name;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqChangeLeagueName>(msg);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_LEAGUE_CHANGE_NAME,(int)Game.UDPNT.DEFAULT);
		stream = null;
		msg = null;
	}

	public void SendReqWatchOnlineStatus(byte state)
	{
		NGReqWatchOnlinStatus msg = new NGReqWatchOnlinStatus();
		msg.state = state;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqWatchOnlinStatus>(msg);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_WATCH_STATUS,(int)Game.UDPNT.DEFAULT);
		stream = null;
		msg = null;
	}

	public void SendReqChangeLeagueFlag(NGReqChangeLeagueFlag flag)
	{
		// Kept for HandleLeagueFlag. After the next two lines msg is the same object as flag, so
		// the caller's instance is what gets serialized.
		this.flag = flag;
		NGReqChangeLeagueFlag msg = new NGReqChangeLeagueFlag();
		msg = flag;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqChangeLeagueFlag>(msg);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_SET_FLAG,(int)Game.UDPNT.DEFAULT);
		stream = null;
		msg = null;
	}

	public void SendReqCreateGuild(string name ,byte autoAgree ,NGTLeagueFlag flag)
	{
		NGReqCreateLeague msg = new NGReqCreateLeague();
		msg.name = name;
		msg.autoAgree = autoAgree;
		msg.flag = flag;
		
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqCreateLeague>(msg);
		Game.GetNetManager().Buff2HexText(stream.GetBuffer());
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_CREATE_LEAGUE,(int)Game.UDPNT.DEFAULT);
		stream = null;
		msg = null;
	}

	public void SendReqProGuildList()
	{
		NGReqProLeagueList guildList = new NGReqProLeagueList();
		// Without a cached list the request keeps its default version.
		if(proGuildList != null)
		{
			guildList.version = proGuildList.version;
		}
		
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqProLeagueList>(guildList);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_PROLEAGUE_LIST,(int)Game.UDPNT.DEFAULT);
		
		stream = null;
		guildList = null;
	}

	public void SendReqFindGuild(string name)
	{
		NGReqFindLeague msg = new NGReqFindLeague();
		msg.name = name;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqFindLeague>(msg);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_FIND_LEAGUE,(int)Game.UDPNT.DEFAULT);
		stream = null;
		msg = null;
	}

	public void SendReqMainGuildInfo()
	{
		// These requests carry no body, only the protocol ID.
		Game.GetNetManager().SendProtocolToGS(null,PROTOCAL.CMSG_LEAGUE_INFO,(int)Game.UDPNT.DEFAULT);
	}

	public void SendReqHasAward()
	{
		Game.GetNetManager().SendProtocolToGS(null,PROTOCAL.CMSG_LEAGUE_HAS_REWARD,(int)Game.UDPNT.DEFAULT);
	}

	public void SendReqLobbyGuildInfo()
	{
		Game.GetNetManager().SendProtocolToGS(null,PROTOCAL.CMSG_LOBBYINFO,(int)Game.UDPNT.DEFAULT);
	}

	public void SendReqGuildMemberList(uint page)
	{
		NGReqLeagueMemberList guildList = new NGReqLeagueMemberList();
		guildList.page = page;
		if( guildMemberPagesDic.ContainsKey(page))
		{
			// The cached version is a ulong and is cast to uint for the request field.
			guildList.version = (uint)guildMemberPagesDic[page].version;
		}
		else
		{
			guildList.version = 0;
		}

		MemoryStream stream = CommonFunc.GetMSGStream<NGReqLeagueMemberList>(guildList);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_LEAGUE_MEMBER_LIST,(int)Game.UDPNT.DEFAULT);
		stream = null;
		guildList = null;
	}

	public void SendReqGuildApplyList()
	{
		Game.GetNetManager().SendProtocolToGS(null,PROTOCAL.CMSG_LEAGUE_APPLY_LIST,(int)Game.UDPNT.DEFAULT);
	}

	public void SendReqLeagueLogList()
	{
		NGReqLeagueLogList guildList = new NGReqLeagueLogList();
		
		// Version 0 when no log list info is held.
		if(guildLogListInfo != null)
		{
			guildList.version = guildLogListInfo.version;
		}
		else
		{
			guildList.version = 0;
		}
		
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqLeagueLogList>(guildList);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_LEAGUE_LOG_LIST,(int)Game.UDPNT.DEFAULT);
		stream = null;
		guildList = null;
	}

	public void SendReqUserLeagueApplyList()
	{
		Game.GetNetManager().SendProtocolToGS(null,PROTOCAL.CMSG_APPLY_LIST,(int)Game.UDPNT.DEFAULT);
	}

	/// <summary>
	/// The reply goes to HandleGuildMemberOP, which treats EQuit and EExit specially.
	/// </summary>
	public void SenReqGuildMemberOP(uint guildID,byte op)
	{
		NGReqLeagueMemberOP req = new NGReqLeagueMemberOP();
		req.leagueID = guildID;
		req.operation = op;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqLeagueMemberOP>(req);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_LEAGUE_MEMBER_OP,(int)Game.UDPNT.DEFAULT);

		stream = null;
		req = null;
	}

	public void SenReqGuildLeaderOP(uint uid,Operation op,NGTCondition condition= null,byte autoAgree = 0,byte reason=0,LegionOperation rights = LegionOperation.repeal)
	{
		NGReqLeagueLeaderOP req = new NGReqLeagueLeaderOP();
		req.uid = uid;
		req.rights =(byte)rights;
		req.condition = condition;
		// With no condition given, the current battle_power, lmax and lmin are copied from the
		// lobby data, so operations that don't change the join condition resend the current one.
		// This needs lobbyGuildInfo to be set.
		if(condition == null)
		{
			req.condition = new NGTCondition();
			req.condition.battle_power = lobbyGuildInfo.serverInfo.condition.battle_power;
			req.condition.lmax = lobbyGuildInfo.serverInfo.condition.lmax;
			req.condition.lmin = lobbyGuildInfo.serverInfo.condition.lmin;
		}
		req.operation = (byte)op;
		req.autoAgree = autoAgree;
		req.reason = reason;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqLeagueLeaderOP>(req);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_LEADER_OP,(int)Game.UDPNT.DEFAULT);

		stream = null;
		req = null;
	}

	/// <summary>
	/// The reply goes to HandleLeagueDonate, which updates the lobby totals, the main info and the
	/// player's member row.
	/// </summary>
	public void SendReqLeagueDonate(byte type)
	{
		NGReqLeagueDonate req = new NGReqLeagueDonate();
		req.type = type;
		MemoryStream stream = CommonFunc.GetMSGStream<NGReqLeagueDonate>(req);
		Game.GetNetManager().SendProtocolToGS(stream,PROTOCAL.CMSG_LEAGUE_DONATE,(int)Game.UDPNT.DEFAULT);

		stream = null;
		req = null;
	}
}
