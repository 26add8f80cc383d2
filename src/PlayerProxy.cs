/*
 * Holds the client's view of the player's own role: the base info the game server pushes after
 * login (playerBaseInfo, built from NGNtyLoginInitInfo) and the attribute updates that follow, the
 * module tips the server raises, the push switches, the bun and purchase-milestone states, and the
 * list of first-load replies still awaited (netInitMSGs). When the login info arrives the proxy asks
 * ResourceManager for the first-load data; NetManager reports every reply to DealInitMSG, and once
 * the last awaited one is in, allInitDataLoaded turns true and the main screen's buttons work.
 * Send methods build the requests; state changes only when the matching reply comes back.
 */
using System.Collections.Generic;
using System.IO;
using CALNEREN.Interfaces;
using SanGuo.DB;
using SanGuo.Protocol;
using UnityEngine;

public class PlayerProxy : NetProxy
{
	public static new string NAME = "PlayerProxy";

	/// <summary>Client-side notifications raised when the role's level or VIP level rises.</summary>
	public const int PLAYER_LEVEL_UP = 0x7E0F01;
	public const int PLAYER_VIP_LEVEL_UP = 0x7E0F02;

	public enum NotifyID
	{
		LevelUp = 0x7E0F03,
	}

	/// <summary>
	/// Currencies by the id the tables use for them (a shop cost's first value, an item's
	/// ItemPropValue when ItemPropType is 2).
	/// </summary>
	public enum CoinType
	{
		DIAMOND = 1,
		GOLD = 2,
		AP = 3,
		MAINHEROEXP = 4,
		EXPLOIT = 5,
		HONOUR = 6,
		STAMINA = 7,
		JADE = 8,
		SOUL = 9,
		VIP_EXP = 10,
		NATION_CONTRIBUTE = 11,
		GONG = 12,
		HEROMOENY = 15,
		EQUIPBENEDICTION = 17,
	}

	/// <summary>Role attributes: the currencies under their coin ids, then level and VIP level.</summary>
	public enum RoleAttrType
	{
		RA_DIAMOND = CoinType.DIAMOND,
		RA_GOLD = CoinType.GOLD,
		RA_AP = CoinType.AP,
		RA_MAINHEROEXP = CoinType.MAINHEROEXP,
		RA_EXPLOIT = CoinType.EXPLOIT,
		RA_HONOUR = CoinType.HONOUR,
		RA_STAMINA = CoinType.STAMINA,
		RA_JADE = CoinType.JADE,
		RA_NATION_CONTRIBUTE = CoinType.NATION_CONTRIBUTE,
		RA_GONG = CoinType.GONG,
		RA_EQUIPBENEDICTION = CoinType.EQUIPBENEDICTION,
		RA_LEVEL = 100,
		RA_VIP_LEVEL = 101,
	}

	/// <summary>What a diamond payment is for, recorded by SetDiamondUse before the request goes out.</summary>
	public enum DiamondUse
	{
		NONE = 0,
		ONE_RECRUIT,
		TEN_RECRUIT,
		ACTIVE_ONE_RECRUIT,
		ACTIVE_TEN_RECRUIT,
		MAGICALBOX_ONE,
		MAGICALBOX_TEN,
		DIAMOND_SHOP,
		JADE_SHOP_REFRSH,
		NC_SHOP_RESET,
		HONOUR_SHOP_RESET,
		EXPLOIT_SHOP_RESET,
		ARMY_SHOP_RESET,
		ARMY_BATTLE_SHOP_RESET,
		PEERLESS_SHOP_RESET,
		TRIAL_FUHUO,
		ARMY_FUHUO,
		CAMP_THROUGH,
		CAMP_THROUGH_RESET,
		CAMP_TRANSPORT_FOOD,
		CAMP_CHANGE,
		CAMP_BETTLE_HUANYIN,
		ARMY_BUYCOLONEL,
		ARMY_DONATION,
		ARMY_CREATE,
		ARMY_CHANGENAME,
		TOP_ARENA_BUYCOUNT,
		ARENA_BUY_COUNT,
		SEVEN_GIFT_BUY,
		RESET_PVE_FIGHTCOUNT,
		JUBAOPEN,
		JIJIN_BUY,
		DAZHUANPAN,
		DAZHUANPAN10,
		CHANGE_NICKNAME,
		BUY_VIPGIFT,
	}

	/// <summary>UI sound ids (Sound table rows) of the donation screen.</summary>
	public static class _AudioType
	{
		public const int AT_BUTTON = AudioConst.Audio_UI_1001;
		public const int AT_CHANGE_BUTTON = AudioConst.Audio_UI_1001;
		public const int AT_DONATION_BUTTON = AudioConst.Audio_UI_1001;
		public const int AT_BUTTON_ERROR = 1002;
	}

	/// <summary>The diamond payment last announced by SetDiamondUse.</summary>
	public class DiamondUseRecord
	{
		public DiamondUse type;
		public int count;
		public int diamond;
		public int extra;
	}

	private const ushort MSG_TYPE = (ushort)eMsgType.NETMSG_COMMON;

	/// <summary>True once every first-load reply listed in netInitMSGs has come in.</summary>
	public static bool allInitDataLoaded = false;

	public PlayerBaseInfo playerBaseInfo;
	public bool isInfoUpdate = false;
	public bool isPlayerLogin = false;
	public bool isNewUser = false;
	public bool hasInitCamp = false;
	public bool hasPVESweep = false;
	/// <summary>First-load replies still awaited; DealInitMSG strikes them off.</summary>
	public List<ushort> netInitMSGs = new List<ushort>();
	public LocalCacheData localCacheData = new LocalCacheData();
	public Dictionary<UpdateSytemType, bool> ShowMainPrompt = new Dictionary<UpdateSytemType, bool>();
	/// <summary>Items the last redeem code gave.</summary>
	public List<NGTCodeBackItem> itemList = new List<NGTCodeBackItem>();
	/// <summary>Push switches as the server reports them, and the same keyed by switch id.</summary>
	public List<NGTCodeBackItem> pushList = new List<NGTCodeBackItem>();
	public Dictionary<uint, NGTCodeBackItem> pushDic = new Dictionary<uint, NGTCodeBackItem>();
	public NGAckGetBunState bunState;
	public NGAckWareFareStatus wareFareStatus;
	public DiamondUseRecord lastDiamondUse;

	/// <summary>Module tips the server has raised and the player has not yet seen.</summary>
	private HashSet<uint> mServerTips = new HashSet<uint>();
	private List<int> mListMSGInterests;

	#region Role attributes
	public int level { get { return playerBaseInfo != null ? playerBaseInfo.level : 0; } }
	public int vipLevel { get { return playerBaseInfo != null ? playerBaseInfo.vipLevel : 0; } }
	public string name { get { return playerBaseInfo != null ? playerBaseInfo.name : string.Empty; } }
	public int diamond { get { return playerBaseInfo != null ? playerBaseInfo.diamond : 0; } }
	public int silver { get { return playerBaseInfo != null ? playerBaseInfo.silver : 0; } }
	public int gong { get { return playerBaseInfo != null ? playerBaseInfo.gong : 0; } }
	public int soul { get { return playerBaseInfo != null ? playerBaseInfo.soul : 0; } }
	public int power { get { return playerBaseInfo != null ? playerBaseInfo.power : 0; } }
	public uint playerPicID { get { return playerBaseInfo != null ? playerBaseInfo.playerPicID : 0; } }
	public uint mainRoleID { get { return playerBaseInfo != null ? playerBaseInfo.mainRoleID : 0; } }
	public int curLevelExp { get { return playerBaseInfo != null ? playerBaseInfo.curLevelExp : 0; } }
	public int curLevelExpMax { get { return playerBaseInfo != null ? playerBaseInfo.curLevelExpMax : 0; } }

	/// <summary>The player's amount of the currency with the given coin id; 0 for an unknown id.</summary>
	public int RoleAttr(int coinId)
	{
		PlayerBaseInfo info = playerBaseInfo;
		if (info == null)
		{
			return 0;
		}
		switch ((CoinType)coinId)
		{
		case CoinType.DIAMOND: return info.diamond;
		case CoinType.GOLD: return info.silver;
		case CoinType.AP: return info.power;
		case CoinType.MAINHEROEXP: return info.curLevelExp;
		case CoinType.EXPLOIT: return info.exploit;
		case CoinType.HONOUR: return info.honour;
		case CoinType.STAMINA: return info.stamina;
		case CoinType.JADE: return info.jade;
		case CoinType.SOUL: return info.soul;
		case CoinType.VIP_EXP: return info.vipExp;
		case CoinType.NATION_CONTRIBUTE: return info.nationContribute;
		case CoinType.GONG: return info.gong;
		case CoinType.HEROMOENY: return info.dwHeroCoin;
		case CoinType.EQUIPBENEDICTION: return info.dwEquipBenediction;
		}
		return 0;
	}

	/// <summary>True when the player has at least count of the currency.</summary>
	public bool PlayerInfoCheck(ErrorCodeWnd.CoinType type, int count)
	{
		return RoleAttr((int)type) >= count;
	}

	private void SetRoleAttr(RoleAttrType type, int value)
	{
		PlayerBaseInfo info = playerBaseInfo;
		switch (type)
		{
		case RoleAttrType.RA_DIAMOND: info.diamond = value; break;
		case RoleAttrType.RA_GOLD: info.silver = value; break;
		case RoleAttrType.RA_AP: info.power = value; break;
		case RoleAttrType.RA_MAINHEROEXP: info.curLevelExp = value; break;
		case RoleAttrType.RA_EXPLOIT: info.exploit = value; break;
		case RoleAttrType.RA_HONOUR: info.honour = value; break;
		case RoleAttrType.RA_STAMINA: info.stamina = value; break;
		case RoleAttrType.RA_JADE: info.jade = value; break;
		case RoleAttrType.RA_NATION_CONTRIBUTE: info.nationContribute = value; break;
		case RoleAttrType.RA_GONG: info.gong = value; break;
		case RoleAttrType.RA_EQUIPBENEDICTION: info.dwEquipBenediction = value; break;
		case RoleAttrType.RA_LEVEL:
			if (value > info.level)
			{
				info.level = value;
				RoleExp roleExp = DBStore.instance.getRoleExp(value);
				info.curLevelExpMax = roleExp != null ? roleExp.ExpNeed : 0;
				SendNotification(PLAYER_LEVEL_UP, value);
				SendNotification((int)NotifyID.LevelUp, value);
			}
			info.level = value;
			break;
		case RoleAttrType.RA_VIP_LEVEL:
			if (value > info.vipLevel)
			{
				info.vipLevel = value;
				SendNotification(PLAYER_VIP_LEVEL_UP, value);
			}
			info.vipLevel = value;
			break;
		}
	}
	#endregion

	#region Messages
	public override void InitMSGInterests()
	{
		mListMSGInterests = new List<int>()
		{
			(int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo,
			(int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo,
			(int)NET_ID_DEFINE.ID.AckModNick,
			(int)NET_ID_DEFINE.ID.AckModPic,
			(int)NET_ID_DEFINE.ID.AckActCode,
			(int)NET_ID_DEFINE.ID.AckPushList,
			(int)NET_ID_DEFINE.ID.AckEnablePush,
			(int)NET_ID_DEFINE.ID.AckGetBun,
			(int)NET_ID_DEFINE.ID.AckGetBunState,
			(int)NET_ID_DEFINE.ID.AckWareFareStatus,
			(int)NET_ID_DEFINE.ID.AckWareFareReward,
			(int)NET_ID_DEFINE.ID.AckCollectModuleTips,
		};
	}

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	public override void HandleMSG(INotification notification)
	{
		NetEventData data = notification.Body as NetEventData;
		if (data == null || data.head.uMsgErrno != 0)
		{
			return;
		}
		switch ((NET_ID_DEFINE.ID)notification.ID)
		{
		case NET_ID_DEFINE.ID.GSNtyLoginInitInfo:
			HandleLoginInitInfo(data);
			break;
		case NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo:
			HandleUpdateRoleInfo(data);
			break;
		case NET_ID_DEFINE.ID.AckModNick:
			{
				NGAckModNick ack = new NGAckModNick();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				playerBaseInfo.name = ack.name;
				playerBaseInfo.isOrgimalName = false;
				SendNotification(global::NotifyID.ChangeNameSucceed);
				SendNotification(ENotify.SC_CHANGE_NAME_SUCSEE);
			}
			break;
		case NET_ID_DEFINE.ID.AckModPic:
			{
				NGAckModPic ack = new NGAckModPic();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				playerBaseInfo.playerPicID = ack.picID;
			}
			break;
		case NET_ID_DEFINE.ID.AckActCode:
			{
				NGAckActCode ack = new NGAckActCode();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				itemList = ack.items;
				SendNotification(ENotify.TID_SC_RECYCLING_ITEM_LIST);
			}
			break;
		case NET_ID_DEFINE.ID.AckPushList:
			{
				NGAckPushList ack = new NGAckPushList();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				pushList = ack.items;
				pushDic.Clear();
				for (int i = 0; i < pushList.Count; i++)
				{
					pushDic[pushList[i].tid] = pushList[i];
				}
				SendNotification(ENotify.TID_SC_GET_PUSH_LIST);
			}
			break;
		case NET_ID_DEFINE.ID.AckEnablePush:
			{
				NGAckEnablePush ack = new NGAckEnablePush();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				for (int i = 0; i < ack.items.Count; i++)
				{
					NGTCodeBackItem item = ack.items[i];
					NGTCodeBackItem old;
					if (pushDic.TryGetValue(item.tid, out old))
					{
						old.count = item.count;
					}
					else
					{
						pushDic[item.tid] = item;
						pushList.Add(item);
					}
				}
				SendNotification(ENotify.TID_SC_ENABLE_PUSH);
			}
			break;
		case NET_ID_DEFINE.ID.AckGetBun:
			{
				NGAckGetBun ack = new NGAckGetBun();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				playerBaseInfo.power = ack.power;
				SendNotification(VIPCommand.AckGetBun);
				SendReqGetBunState();
			}
			break;
		case NET_ID_DEFINE.ID.AckGetBunState:
			{
				NGAckGetBunState ack = new NGAckGetBunState();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				bunState = ack;
				SendNotification(VIPCommand.AckBunState);
			}
			break;
		case NET_ID_DEFINE.ID.AckWareFareStatus:
			{
				NGAckWareFareStatus ack = new NGAckWareFareStatus();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				wareFareStatus = ack;
				SendNotification((int)NET_ID_DEFINE.ID.AckWareFareStatus);
			}
			break;
		case NET_ID_DEFINE.ID.AckWareFareReward:
			{
				NGAckWareFareReward ack = new NGAckWareFareReward();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				if (wareFareStatus != null)
				{
					wareFareStatus.rewardStatus = 1;
				}
				SendNotification((int)NET_ID_DEFINE.ID.AckWareFareReward, ack.items);
			}
			break;
		case NET_ID_DEFINE.ID.AckCollectModuleTips:
			{
				NGAckCollectModuleTips ack = new NGAckCollectModuleTips();
				CommonFunc.ReadMSGByStream(ack, data.buf);
				for (int i = 0; i < ack.tips.Count; i++)
				{
					mServerTips.Add(ack.tips[i]);
				}
				SendNotification(PlayerCommand.CheckNavUpdate);
				SendNotification(PlayerCommand.CheckNotNavUpdate);
			}
			break;
		}
	}

	/// <summary>
	/// Builds the base info from the login push, asks ResourceManager for the first-load data (which
	/// fills netInitMSGs), GuideProxy for the guide progress and HomeProxy for the home, whose
	/// buildings every hero's properties wait for (HeroProxy.CultivateModuleBL), and tells the main
	/// screen, with whether the role was just created.
	/// NetManager strikes this push itself off netInitMSGs right after.
	/// </summary>
	private void HandleLoginInitInfo(NetEventData data)
	{
		NGNtyLoginInitInfo info = new NGNtyLoginInitInfo();
		CommonFunc.ReadMSGByStream(info, data.buf);
		playerBaseInfo = new PlayerBaseInfo(info);
		isInfoUpdate = true;
		isPlayerLogin = true;
		allInitDataLoaded = false;
		netInitMSGs.Clear();
		if (Game.GetResourceManager() != null)
		{
			Game.GetResourceManager().DealBaseCacheData();
		}
		GuideProxy guideProxy = Facade.RetrieveProxy(GuideProxy.NAME) as GuideProxy;
		if (guideProxy != null)
		{
			guideProxy.SendReqGetGuideBuffByKey();
		}
		HomeProxy homeProxy = Facade.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
		if (homeProxy != null)
		{
			homeProxy.ReqFamilyInfo();
		}
		SendNotification(NotificationDefine.GSNtyLoginInitInfo, isNewUser);
	}

	private void HandleUpdateRoleInfo(NetEventData data)
	{
		if (playerBaseInfo == null)
		{
			return;
		}
		NGNtyUpdateRoleInfo nty = new NGNtyUpdateRoleInfo();
		CommonFunc.ReadMSGByStream(nty, data.buf);
		bool goldChanged = false;
		bool diamondChanged = false;
		for (int i = 0; i < nty.attrs.Count; i++)
		{
			RoleAttrType type = (RoleAttrType)nty.attrs[i].type;
			goldChanged |= type == RoleAttrType.RA_GOLD;
			diamondChanged |= type == RoleAttrType.RA_DIAMOND;
			SetRoleAttr(type, nty.attrs[i].value);
		}
		if (goldChanged)
		{
			SendNotification(ENotify.TID_SC_ADD_GOLD);
		}
		if (diamondChanged)
		{
			SendNotification(ENotify.TID_SC_ADD_DIAMOND);
		}
		SendNotification(NotificationDefine.NOTE_MESSAGE_LOGIN_ROLEATTRUPDATE);
		SendNotification((int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo);
	}

	/// <summary>
	/// Strikes a reply off the first-load list; when the list empties, all first-load data is in,
	/// and the guide's step, which GuideWnd drops while the data loads, is shown.
	/// </summary>
	public void DealInitMSG(int msgId)
	{
		if (netInitMSGs.Remove((ushort)msgId) && netInitMSGs.Count == 0)
		{
			allInitDataLoaded = true;
			SendNotification(GuideProxy.LodingGuide);
		}
	}
	#endregion

	#region Module tips
	public bool GetServerSytemType(ServerSytemType type)
	{
		return mServerTips.Contains((uint)type);
	}

	public bool GetServerSytemTypeUI(ServerSytemType type)
	{
		return mServerTips.Contains((uint)type);
	}

	/// <summary>The player has seen the tip: it is dropped here and reported to the server.</summary>
	public void OverServerSytemType(uint type)
	{
		if (!mServerTips.Remove(type))
		{
			return;
		}
		NGReqCollectModuleTips req = new NGReqCollectModuleTips();
		req.tips.Add(type);
		Send(req, NET_ID_DEFINE.ID.ReqCollectModuleTips);
	}
	#endregion

	#region Requests
	private static void Send<T>(T msg, NET_ID_DEFINE.ID id)
	{
		Game.GetNetManager().SendProtocolToGS(CommonFunc.GetMSGStream(msg), (ushort)id, MSG_TYPE);
	}

	/// <summary>A request that carries no body.</summary>
	private static void Send(NET_ID_DEFINE.ID id)
	{
		Game.GetNetManager().SendProtocolToGS(null, (ushort)id, MSG_TYPE);
	}

	/// <summary>Asks for the main screen's server tips again.</summary>
	public void Send()
	{
		Send(new NGReqCollectModuleTips(), NET_ID_DEFINE.ID.ReqCollectModuleTips);
	}

	public void SetDiamondUse(DiamondUse type, int count, int diamond, int extra = 0)
	{
		lastDiamondUse = new DiamondUseRecord();
		lastDiamondUse.type = type;
		lastDiamondUse.count = count;
		lastDiamondUse.diamond = diamond;
		lastDiamondUse.extra = extra;
	}

	public void ReqModNick(string nickName)
	{
		NGReqModNick req = new NGReqModNick();
		req.name = nickName;
		Send(req, NET_ID_DEFINE.ID.ReqModNick);
	}

	public void ReqModPic(ulong picId)
	{
		NGReqModPic req = new NGReqModPic();
		req.picID = (uint)picId;
		Send(req, NET_ID_DEFINE.ID.ReqModPic);
	}

	public void ReqActCode(string code)
	{
		NGReqActCode req = new NGReqActCode();
		req.code = code;
		Send(req, NET_ID_DEFINE.ID.ReqActCode);
	}

	public void SendReqPushList()
	{
		Send(NET_ID_DEFINE.ID.ReqPushList);
	}

	public void SengReqEnablePush(List<NGTCodeBackItem> changeList)
	{
		NGReqEnablePush req = new NGReqEnablePush();
		req.items.AddRange(changeList);
		Send(req, NET_ID_DEFINE.ID.ReqEnablePush);
	}

	public void SendReqGetBun()
	{
		Send(NET_ID_DEFINE.ID.ReqGetBun);
	}

	public void SendReqGetBunState()
	{
		Send(NET_ID_DEFINE.ID.ReqGetBunState);
	}

	public void SendReqWareFareStatus()
	{
		Send(NET_ID_DEFINE.ID.ReqWareFareStatus);
	}

	public void SendReqWareFareReward()
	{
		Send(NET_ID_DEFINE.ID.ReqWareFareReward);
	}

	/// <summary>Asks once per login for the camp data, after the base info is in.</summary>
	public void SendInitCamp()
	{
		hasInitCamp = true;
		CampProxy campProxy = Facade.RetrieveProxy(CampProxy.NAME) as CampProxy;
		if (campProxy != null)
		{
			campProxy.SendGetCampDatas();
		}
	}
	#endregion
}
