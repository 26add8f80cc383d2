/*
 * Message ids under the names the proxies use. A member naming a message takes that message's
 * NET_ID_DEFINE.ID value (a request, or the answer NetManager's request/answer table pairs with it),
 * so one message has one id whatever name a file uses. Members that name no message are
 * notifications the client sends itself; they take ids from 0x7F0001 up, clear of the message ids.
 */
namespace SanGuo.Protocol
{
    /// <summary>
    /// Arena and role-form ids. C# inlines every const here into the code that reads it, so after
    /// NET_ID_DEFINE.ID is renumbered, any assembly built against the old values keeps sending and
    /// matching the old numbers until it is rebuilt. Only REQ_ROLES_FORM_INFO and
    /// REQ_ARENA_FIGHT_HIGHER take Req members of the enum. Every other member takes an Ack or Nty
    /// member, so the prefix of each name here does match the enum member it holds.
    /// </summary>
    public static class GSCmdDefine
    {
        /// <summary>
        /// ReqRolesFormInfo and ReqRoleFormsInfo, used by GlobalSendNotification and others further
        /// down, are two separate enum members. A handler keyed on one of them never receives
        /// messages sent under the other, even though the names differ by only one letter's
        /// position.
        /// </summary>
        public const int REQ_ROLES_FORM_INFO = (int)NET_ID_DEFINE.ID.ReqRolesFormInfo;
        /// <summary>
        /// AckRolesFormInfo is shared by five names in this file: this one,
        /// NetServiceDefine.NGAckRolesFormInfo, NGMsgID.NG_OP_ROLES_FORM_INFO_SEND,
        /// PROTOCAL.SMSG_RECV_ACK_ROLES_FORM_INFO and EnumNotifyID.NG_ACK_ROLES_FORM_INFO. All five
        /// are the same number, so a listener registered under any one of them fires for an answer
        /// that another proxy asked for.
        /// </summary>
        public const int ACK_ROLES_FORM_INFO = (int)NET_ID_DEFINE.ID.AckRolesFormInfo;
        public const int ACK_ARENA_BATTLE = (int)NET_ID_DEFINE.ID.AckArenaBattle;
        public const int ACK_ARENA_SIGLE_RECORD_REPORT = (int)NET_ID_DEFINE.ID.AckArenaSingleRecordReport;
        /// <summary>
        /// This takes AckZoneRanks, not an arena-specific member, and so equals
        /// ProtoIDs.SC_ARENA_RANKS. The request that pairs with it is named only as
        /// ProtoIDs.CS_ARENA_RANKS (ReqZoneRanks); this class has no request constant for it.
        /// </summary>
        public const int ACK_ARENA_RANKS = (int)NET_ID_DEFINE.ID.AckZoneRanks;
        public const int ACK_ARENA_INFO = (int)NET_ID_DEFINE.ID.AckArenaInfo;
        public const int ACK_ARENA_REPORTS = (int)NET_ID_DEFINE.ID.AckArenaReports;
        public const int REQ_ARENA_FIGHT_HIGHER = (int)NET_ID_DEFINE.ID.ReqArenaFightHighTartget;
        public const int ACK_ARENA_FIGHT_HIGHER = (int)NET_ID_DEFINE.ID.AckArenaFightHighTartget;
        public const int ACK_REQ_PAY_FIGHT = (int)NET_ID_DEFINE.ID.AckPayFighttimes;
        /// <summary>
        /// Nty_TopRank_Reward holds a Nty member and has no request constant in this class. Code
        /// that waits for it cannot tie it to a call made through GSCmdDefine.
        /// </summary>
        public const int Nty_TopRank_Reward = (int)NET_ID_DEFINE.ID.NtyArenaTopRankReward;
    }

    /// <summary>
    /// Mine ids in two groups, NG-prefixed and GST-prefixed, each laid out as Req/Ack pairs on
    /// adjacent lines. The two groups take different enum members, for example ReqMineUnlock
    /// against ReqUnlockMine. Handlers for one group therefore never see messages for the other,
    /// even where the names suggest the same operation.
    /// </summary>
    public static class ProtoIndexs
    {
        public const int NGReqMineList = (int)NET_ID_DEFINE.ID.ReqMineList;
        public const int NGAckMineList = (int)NET_ID_DEFINE.ID.AckMineList;
        public const int NGReqMineUnlock = (int)NET_ID_DEFINE.ID.ReqMineUnlock;
        public const int NGAckMineUnlock = (int)NET_ID_DEFINE.ID.AckMineUnlock;
        public const int NGReqMineHarvest = (int)NET_ID_DEFINE.ID.ReqMineHarvest;
        public const int NGAckMineHarvest = (int)NET_ID_DEFINE.ID.AckMineHarvest;
        public const int NGReqMineLevelUp = (int)NET_ID_DEFINE.ID.ReqMineLevelUp;
        public const int NGAckMineLevelUp = (int)NET_ID_DEFINE.ID.AckMineLevelUp;
        public const int NGReqMineSpeedUp = (int)NET_ID_DEFINE.ID.ReqMineSpeedUp;
        public const int NGAckMineSpeedUp = (int)NET_ID_DEFINE.ID.AckMineSpeedUp;
        /// <summary>
        /// From here on, each GST pair takes enum members whose names put the words in a different
        /// order from the NG pairs above, such as ReqMineInfo and ReqMineList. Check the enum
        /// member on the right, not the constant's name, when matching a request to its answer.
        /// </summary>
        public const int GSTReqMineInfo = (int)NET_ID_DEFINE.ID.ReqMineInfo;
        public const int GSTAckMineInfo = (int)NET_ID_DEFINE.ID.AckMineInfo;
        public const int GSTReqUnlockMine = (int)NET_ID_DEFINE.ID.ReqUnlockMine;
        public const int GSTAckUnlockMine = (int)NET_ID_DEFINE.ID.AckUnlockMine;
        public const int GSTReqMineReward = (int)NET_ID_DEFINE.ID.ReqMineReward;
        public const int GSTAckMineReward = (int)NET_ID_DEFINE.ID.AckMineReward;
        public const int GSTReqChangeType = (int)NET_ID_DEFINE.ID.ReqChangeType;
        public const int GSTAckChangeType = (int)NET_ID_DEFINE.ID.AckChangeType;
        public const int GSTReqSpeedMine = (int)NET_ID_DEFINE.ID.ReqSpeedMine;
        public const int GSTAckSpeedMine = (int)NET_ID_DEFINE.ID.AckSpeedMine;
        /// <summary>
        /// The four constants ending in CampRes from here down to GSTAckMatchMineCampRes take Mine
        /// members: ReqMineDefRecord, AckMineDefRecord, ReqMatchMine and AckMatchMine. The Battle,
        /// Commit and Ground pairs after them take CampRes members. The shared suffix does not mean
        /// a shared enum family.
        /// </summary>
        public const int GSTReqMineDefRecordCampRes = (int)NET_ID_DEFINE.ID.ReqMineDefRecord;
        public const int GSTAckMineDefRecordCampRes = (int)NET_ID_DEFINE.ID.AckMineDefRecord;
        public const int GSTReqMatchMineCampRes = (int)NET_ID_DEFINE.ID.ReqMatchMine;
        public const int GSTAckMatchMineCampRes = (int)NET_ID_DEFINE.ID.AckMatchMine;
        public const int GSTReqBattleCampRes = (int)NET_ID_DEFINE.ID.ReqBattleCampRes;
        public const int GSTAckBattleCampRes = (int)NET_ID_DEFINE.ID.AckBattleCampRes;
        public const int GSTReqCommitCampRes = (int)NET_ID_DEFINE.ID.ReqCommitCampRes;
        public const int GSTAckCommitCampRes = (int)NET_ID_DEFINE.ID.AckCommitCampRes;
        public const int GSTReqGroundCampRes = (int)NET_ID_DEFINE.ID.ReqGroundCampRes;
        public const int GSTAckGroundCampRes = (int)NET_ID_DEFINE.ID.AckGroundCampRes;
        /// <summary>
        /// This is the lowest of the client-side notification ids in the file. Every such value
        /// from 0x7F0001 to 0x7F001A appears on exactly one line here, except 0x7F000D, which no
        /// line here uses. The highest in use is 0x7F001A. Unlike GSTAckMatchMineCampRes just
        /// above, this one is not a server answer, so a handler keyed on either one never receives
        /// the other.
        /// </summary>
        public const int GSTAckMatchMineCampResLess = 0x7F0001; // client-side notification
    }

    /// <summary>
    /// Ids for role display, zone ranks, selling, league lists, equipment recycling and rank lists.
    /// CS_ names take Req members and SC_ names take Ack members, with two exceptions: CS_REQ_SELL,
    /// and SELL_HEROS, which has neither prefix.
    /// </summary>
    public static class ProtoIDs
    {
        public const int CS_RANK_USER = (int)NET_ID_DEFINE.ID.ReqRolesShowInfo;
        /// <summary>
        /// AckRolesShowInfo is shared by six names in this file: this one,
        /// NetServiceDefine.NGAckRolesShowInfo, MSG.GS_ROLE_SHOW_INFO, PRO.NGAckRolesShowInfo,
        /// MESSAGE_ID.NTF_ID_ROLES_SHOW_INFO and PB.sys.CsCode.MSG_NG_ACK_ROLE_SHOW_INFO_LIST.
        /// Every listener on any of these sees every such answer.
        /// </summary>
        public const int SC_RANK_USER = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
        public const int CS_ARENA_RANKS = (int)NET_ID_DEFINE.ID.ReqZoneRanks;
        public const int SC_ARENA_RANKS = (int)NET_ID_DEFINE.ID.AckZoneRanks;
        /// <summary>
        /// SC_SHOP_SELL takes AckSellItem. CS_REQ_SELL and SELL_HEROS below take ReqSellHero and
        /// AckSellHero, which is a different pair of enum members. So an item sale and a hero sale
        /// arrive under different ids, even though the two names sit next to each other.
        /// </summary>
        public const int SC_SHOP_SELL = (int)NET_ID_DEFINE.ID.AckSellItem;
        public const int CS_REQ_SELL = (int)NET_ID_DEFINE.ID.ReqSellHero;
        public const int SELL_HEROS = (int)NET_ID_DEFINE.ID.AckSellHero;
        /// <summary>
        /// CS_REAP_LIST and SC_REAP_LIST take ReqLeagueList and AckLeagueList. These are the same
        /// numbers as PROTOCAL.CMSG_LEAGUE_LIST and PROTOCAL.SMSG_LEAGUE_LIST_ACK.
        /// </summary>
        public const int CS_REAP_LIST = (int)NET_ID_DEFINE.ID.ReqLeagueList;
        public const int SC_REAP_LIST = (int)NET_ID_DEFINE.ID.AckLeagueList;
        public const int CS_EQUIP_RECYCLE = (int)NET_ID_DEFINE.ID.ReqEquipRecycle;
        public const int SC_EQUIP_RECYCLE = (int)NET_ID_DEFINE.ID.AckEquipRecycle;
        public const int CS_RANK_LIST = (int)NET_ID_DEFINE.ID.ReqRankList;
        public const int SC_RANK_LIST = (int)NET_ID_DEFINE.ID.AckRankList;
    }

    /// <summary>
    /// Equipment ids, mostly as MSG_REQ_ and MSG_ACK_ pairs on adjacent lines. The value of
    /// SC_EQUIP_RECYCLE in ProtoIDs is a separate message from anything here. MSG_ACK_EQUIPLIST
    /// equals UI_MSG_TAG.NGAckEquipList, so both names fire on one equipment-list answer.
    /// </summary>
    public static class ProtoConstant
    {
        public const int MSG_REQ_EQUIPLIST = (int)NET_ID_DEFINE.ID.ReqEquipList;
        public const int MSG_ACK_EQUIPLIST = (int)NET_ID_DEFINE.ID.AckEquipList;
        /// <summary>
        /// The CHANGEEQUIP pair takes the EquipListOneOrMore members. MSG_ACK_DELEQUIP further down
        /// takes AckDelEquipOneOrMore, which is a separate member with its own id.
        /// </summary>
        public const int MSG_REQ_CHANGEEQUIP = (int)NET_ID_DEFINE.ID.ReqEquipListOneOrMore;
        public const int MSG_ACK_CHANGEEQUIP = (int)NET_ID_DEFINE.ID.AckEquipListOneOrMore;
        public const int MSG_REQ_EQUIPSTRENGTH = (int)NET_ID_DEFINE.ID.ReqEquipStrength;
        public const int MSG_ACK_EQUIPSTRENGTH = (int)NET_ID_DEFINE.ID.AckEquipStrength;
        public const int MSG_REQ_EQUIPSTAR = (int)NET_ID_DEFINE.ID.ReqEquipStar;
        public const int MSG_ACK_EQUIPSTAR = (int)NET_ID_DEFINE.ID.AckEquipStar;
        public const int MSG_REQ_EQUIPWASH = (int)NET_ID_DEFINE.ID.ReqEquipWash;
        public const int MSG_ACK_EQUIPWASH = (int)NET_ID_DEFINE.ID.AckEquipWash;
        public const int MSG_REQ_EQUIPSAVEWASHPROPERTY = (int)NET_ID_DEFINE.ID.ReqEquipSaveWashProperty;
        public const int MSG_ACK_EQUIPSAVEWASHPROPERTY = (int)NET_ID_DEFINE.ID.AckEquipSaveWashProperty;
        public const int MSG_REQ_EQUIPCOMPOUND = (int)NET_ID_DEFINE.ID.ReqEquipCompound;
        public const int MSG_ACK_EQUIPCOMPOUND = (int)NET_ID_DEFINE.ID.AckEquipCompound;
        /// <summary>
        /// No request constant in this class takes a DelEquip member. Code that waits for
        /// MSG_ACK_DELEQUIP therefore cannot find its trigger through ProtoConstant.
        /// </summary>
        public const int MSG_ACK_DELEQUIP = (int)NET_ID_DEFINE.ID.AckDelEquipOneOrMore;
        public const int MSG_REQ_EQUIPINHERIT = (int)NET_ID_DEFINE.ID.ReqEquipInherit;
        public const int MSG_ACK_EQUIPINHERIT = (int)NET_ID_DEFINE.ID.AckEquipInherit;
        public const int MSG_REQ_WEAREQUIP = (int)NET_ID_DEFINE.ID.ReqWearEquip;
        public const int MSG_ACK_WEAREQUIP = (int)NET_ID_DEFINE.ID.AckWearEquip;
        public const int MSG_REQ_AUTOWASH = (int)NET_ID_DEFINE.ID.ReqEquipAutoWash;
        public const int MSG_ACK_AUTOWASH = (int)NET_ID_DEFINE.ID.AckEquipAutoWash;
        /// <summary>
        /// This answer's request is named only as MIDGS.MIDEquip.ReqEquipAutoStrengthen
        /// (ReqEquipAutoStrength). A sender and a listener for automatic strengthening must
        /// therefore reference two different classes.
        /// </summary>
        public const int MSG_ACK_EQUIP_AUTOSTRENGTH = (int)NET_ID_DEFINE.ID.AckEquipAutoStrength;
        /// <summary>
        /// Despite the REP prefix, this takes ReqTakeOffTheHeroEquip, a request. Its answer is
        /// MSG_ACK_TAKE_OFF_EQUIP on the next line.
        /// </summary>
        public const int MSG_REP_TAKE_OFF_EQUIP = (int)NET_ID_DEFINE.ID.ReqTakeOffTheHeroEquip;
        public const int MSG_ACK_TAKE_OFF_EQUIP = (int)NET_ID_DEFINE.ID.AckTakeOffTheHeroEquip;
        public const int MSG_REQ_WEAR_HERO_ALLEQUIP = (int)NET_ID_DEFINE.ID.ReqWearHeroAllEquip;
        public const int MSG_ACK_WEAR_HERO_ALLEQUIP = (int)NET_ID_DEFINE.ID.AckWearHeroAllEquip;
    }

    /// <summary>
    /// Camp-through ids as five request and answer pairs on adjacent lines: info, start, once-more,
    /// reset and clearance. The ONCE_MORE and CLEARANCE pairs take enum members whose names
    /// (OnceMoreNum, GetClearanceReward) do not contain CampThrough.
    /// </summary>
    public static class ProtoCode
    {
        public const int MSG_REQ_CAMP_THROUGH_INFO = (int)NET_ID_DEFINE.ID.ReqCampThroughInfo;
        public const int MSG_ACK_CAMP_THROUGH_INFO = (int)NET_ID_DEFINE.ID.AckCampThroughInfo;
        public const int MSG_REQ_START_CAMPTHROUGH = (int)NET_ID_DEFINE.ID.ReqStartCampThrough;
        public const int MSG_ACK_START_CAMPTHROUGH = (int)NET_ID_DEFINE.ID.AckStartCampThrough;
        public const int MSG_REQ_CAMPTHROUGH_ONCE_MORE = (int)NET_ID_DEFINE.ID.ReqOnceMoreNum;
        public const int MSG_ACK_CAMPTHROUGH_ONCE_MORE = (int)NET_ID_DEFINE.ID.AckOnceMoreNum;
        public const int MSG_REQ_CAMPTHROUGH_RESET = (int)NET_ID_DEFINE.ID.ReqResetCampThrough;
        public const int MSG_ACK_CAMPTHROUGH_RESET = (int)NET_ID_DEFINE.ID.AckResetCampThrough;
        public const int MSG_REQ_CAMPTHROUGH_CLEARANCE = (int)NET_ID_DEFINE.ID.ReqGetClearanceReward;
        public const int MSG_ACK_CAMPTHROUGH_CLEARANCE = (int)NET_ID_DEFINE.ID.AckGetClearanceReward;
    }

    /// <summary>
    /// Role display and form answers, plus camp-activity rank and grain ids. The NG prefix is used
    /// for both requests and answers here, so only the enum member on the right tells the
    /// direction.
    /// </summary>
    public static class NetServiceDefine
    {
        public const int NGAckRolesShowInfo = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
        public const int NGAckRolesFormInfo = (int)NET_ID_DEFINE.ID.AckRolesFormInfo;
        /// <summary>
        /// The four camp-rank constants from here to NGAckCampActRoleRank repeat the same enum
        /// members as PRO.NGReqCampActCampRank through PRO.NGAckCampActRoleRank. Each of these two
        /// classes yields the same four numbers.
        /// </summary>
        public const int NGReqCampActCampRank = (int)NET_ID_DEFINE.ID.ReqCampActCampRank;
        public const int NGAckCampActCampRank = (int)NET_ID_DEFINE.ID.AckCampActCampRank;
        public const int NGReqCampActRoleRank = (int)NET_ID_DEFINE.ID.ReqCampActRoleRank;
        public const int NGAckCampActRoleRank = (int)NET_ID_DEFINE.ID.AckCampActRoleRank;
        public const int NGReqCampGrainInfo = (int)NET_ID_DEFINE.ID.ReqCampGrainInfo;
        public const int NGAckCampGrainInfo = (int)NET_ID_DEFINE.ID.AckCampGrainInfo;
        public const int NGReqCampGrainStart = (int)NET_ID_DEFINE.ID.ReqCampGrainStart;
        public const int NGAckCampGrainStart = (int)NET_ID_DEFINE.ID.AckCampGrainStart;
        public const int NGReqCampGrainSelfCar = (int)NET_ID_DEFINE.ID.ReqCampGrainSelfCar;
        public const int NGAckCampGrainSelfCar = (int)NET_ID_DEFINE.ID.AckCampGrainSelfCar;
        public const int NGReqCampGrainRob = (int)NET_ID_DEFINE.ID.ReqCampGrainRob;
        public const int NGAckCampGrainRob = (int)NET_ID_DEFINE.ID.AckCampGrainRob;
        public const int NGReqBuyCampGrainRobCount = (int)NET_ID_DEFINE.ID.ReqBuyCampGrainRobCount;
        public const int NGAckBuyCampGrainRobCount = (int)NET_ID_DEFINE.ID.AckBuyCampGrainRobCount;
    }

    /// <summary>
    /// Holds one client-side notification id and no server message ids.
    /// </summary>
    public static class NetMsgSessionID
    {
        public const int GCS_OP_ROLES_FORM_INFO_AboutChat = 0x7F0002; // client-side notification
    }

    /// <summary>
    /// Answer ids for the initial lists. Four of them equal constants elsewhere:
    /// NGAckGetCimeliaList equals MSG.MSG_HERO_GET_CIMELIA_LIST_ACK, NGAckHeroList equals
    /// UIEvent.NGAckHeroList, NGAckChapterList equals EVENT_NET_DATA.MSG_ACK_CHAPTER_LIST, and
    /// NGAckEquipList equals ProtoConstant.MSG_ACK_EQUIPLIST.
    /// </summary>
    public static class UI_MSG_TAG
    {
        /// <summary>
        /// NGAckUserWealthInfo takes GSNtyLoginInitInfo and NGAckRelicsBaseInfo takes
        /// AckRelicsInfo. In both cases the constant's name and the enum member's name differ, so
        /// search by the enum member when tracing who sends or handles these.
        /// </summary>
        public const int NGAckUserWealthInfo = (int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo;
        public const int NGAckGetCimeliaList = (int)NET_ID_DEFINE.ID.AckGetCimeliaList;
        public const int NGAckHeroList = (int)NET_ID_DEFINE.ID.AckHeroList;
        public const int NGAckChapterList = (int)NET_ID_DEFINE.ID.AckChapterList;
        public const int NGAckEquipList = (int)NET_ID_DEFINE.ID.AckEquipList;
        public const int NGAckRelicsBaseInfo = (int)NET_ID_DEFINE.ID.AckRelicsInfo;
        public const int NGAckOfficeInfo = (int)NET_ID_DEFINE.ID.AckOfficeInfo;
    }

    /// <summary>
    /// Mail and lottery ids as _REQ and _RESP pairs; MldMail_ListReq is the request for
    /// MldMail_IDList_RESP. The last two members are client-side notifications, not server
    /// messages.
    /// </summary>
    public static class MSG_ID
    {
        public const int MldMail_ListReq = (int)NET_ID_DEFINE.ID.ReqMailList;
        public const int MldMail_IDList_RESP = (int)NET_ID_DEFINE.ID.AckMailList;
        public const int MldMail_Info_REQ = (int)NET_ID_DEFINE.ID.ReqMailInfo;
        public const int MldMail_Info_RESP = (int)NET_ID_DEFINE.ID.AckMailInfo;
        public const int MldMail_Send_REQ = (int)NET_ID_DEFINE.ID.ReqSendMail;
        public const int MldMail_Send_RESP = (int)NET_ID_DEFINE.ID.AckSendMail;
        public const int MldMail_Operate_REQ = (int)NET_ID_DEFINE.ID.ReqOperateMail;
        public const int MldMail_Operate_RESP = (int)NET_ID_DEFINE.ID.AckOperateMail;
        /// <summary>
        /// This takes GSNtyUpdateMail. Although the name ends in _RESP like the answers above, no
        /// request constant in this class maps to it.
        /// </summary>
        public const int MldMail_NtfUpdate_RESP = (int)NET_ID_DEFINE.ID.GSNtyUpdateMail;
        public const int Lottery_Info_REQ = (int)NET_ID_DEFINE.ID.ReqGetLotteryInfo;
        public const int Lottery_Info_RESP = (int)NET_ID_DEFINE.ID.AckGetLotteryInfo;
        public const int Lottery_Get_REQ = (int)NET_ID_DEFINE.ID.ReqRequestLottery;
        public const int Lottery_Get_RESP = (int)NET_ID_DEFINE.ID.AckRequestLottery;
        public const int LoginLottery_Info_REQ = (int)NET_ID_DEFINE.ID.ReqGetLoginLotteryInfo;
        public const int LoginLottery_Info_RESP = (int)NET_ID_DEFINE.ID.AckGetLoginLotteryInfo;
        public const int LoginLottery_Get_REQ = (int)NET_ID_DEFINE.ID.ReqRequestLoginLottery;
        public const int LoginLottery_Get_RESP = (int)NET_ID_DEFINE.ID.AckRequestLoginLottery;
        /// <summary>
        /// LoginLottery_OPEN and MajorPostStateChange_REQ are client-side notifications. Sending
        /// MajorPostStateChange_REQ to the server as a request, on the strength of its _REQ suffix,
        /// would send an id that belongs to no message.
        /// </summary>
        public const int LoginLottery_OPEN = 0x7F0003; // client-side notification
        public const int MajorPostStateChange_REQ = 0x7F0004; // client-side notification
    }

    /// <summary>
    /// Cimelia, recruit and magical-box ids. Cimelia ids are _REQ and _ACK pairs. The TEQUIP pairs
    /// mark the request with _REQ and leave the answer without a suffix; for example,
    /// TEQUIP_MAGICALBOX takes AckMagicalBox.
    /// </summary>
    public static class MSG
    {
        public const int MSG_HERO_GET_CIMELIA_LIST_REQ = (int)NET_ID_DEFINE.ID.ReqGetCimeliaList;
        public const int MSG_HERO_GET_CIMELIA_LIST_ACK = (int)NET_ID_DEFINE.ID.AckGetCimeliaList;
        public const int MSG_HERO_WEAR_CIMELIA_REQ = (int)NET_ID_DEFINE.ID.ReqWearCimelia;
        public const int MSG_HERO_WEAR_CIMELIA_ACK = (int)NET_ID_DEFINE.ID.AckWearCimelia;
        public const int MSG_HERO_CIMELIA_UP_REQ = (int)NET_ID_DEFINE.ID.ReqCimeliaUpgrade;
        public const int MSG_HERO_CIMELIA_UP_ACK = (int)NET_ID_DEFINE.ID.AckCimeliaUpgrade;
        public const int MSG_HERO_CIMELIA_FUSION_REQ = (int)NET_ID_DEFINE.ID.ReqCimeliaFusion;
        public const int MSG_HERO_CIMELIA_FUSION_ACK = (int)NET_ID_DEFINE.ID.AckCimeliaFusion;
        public const int MSG_HERO_CIMELIA_OPENBOOK_REQ = (int)NET_ID_DEFINE.ID.ReqCimeliaOpenBox;
        public const int MSG_HERO_CIMELIA_OPENBOOK_ACK = (int)NET_ID_DEFINE.ID.AckCimeliaOpenBox;
        /// <summary>
        /// This takes NtyNewCimelia. No request constant here maps to it.
        /// </summary>
        public const int MSG_HERO_GET_CIMELIA_NTY = (int)NET_ID_DEFINE.ID.NtyNewCimelia;
        public const int MSG_HERO_CIMELIA_REPLACE_REQ = (int)NET_ID_DEFINE.ID.ReqCimeliaReplace;
        public const int MSG_HERO_CIMELIA_REPLACE_ACK = (int)NET_ID_DEFINE.ID.AckCimeliaReplace;
        /// <summary>
        /// These three hero-recruit ids, from HERO_RECRUIT_INFO to HERO_RECRUIT_EVENT, take Ack
        /// members only. No constant in this class holds their requests.
        /// </summary>
        public const int GS_ROLE_SHOW_INFO = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
        public const int HERO_RECRUIT_INFO = (int)NET_ID_DEFINE.ID.AckGetRecruitInfo;
        public const int HERO_RECRUIT = (int)NET_ID_DEFINE.ID.AckRecruit;
        public const int HERO_RECRUIT_EVENT = (int)NET_ID_DEFINE.ID.AckEventRecruit;
        /// <summary>
        /// The GT_RECRUIT ids take ID_GST-prefixed enum members. GT_RECRUIT_REQ takes
        /// ID_GSTReqLegendRecruit, while GT_RECRUIT_GETBOX_RESP takes
        /// ID_GSTAckLegendRecruitDropBox. The member names on the right are the ones to match
        /// against NET_ID_DEFINE.ID.
        /// </summary>
        public const int GT_RECRUIT_INFO_REQ = (int)NET_ID_DEFINE.ID.ID_GSTReqLegendRecruitInfo;
        public const int GT_RECRUIT_INFO = (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruitInfo;
        public const int GT_RECRUIT_REQ = (int)NET_ID_DEFINE.ID.ID_GSTReqLegendRecruit;
        public const int GT_RECRUIT_GETBOX_RESP = (int)NET_ID_DEFINE.ID.ID_GSTAckLegendRecruitDropBox;
        public const int TEQUIP_MAGICALBOX_INFO_REQ = (int)NET_ID_DEFINE.ID.ReqMagicalBoxInfo;
        public const int TEQUIP_MAGICALBOX_INFO = (int)NET_ID_DEFINE.ID.AckMagicalBoxInfo;
        public const int TEQUIP_MAGICALBOX_REQ = (int)NET_ID_DEFINE.ID.ReqMagicalBox;
        public const int TEQUIP_MAGICALBOX = (int)NET_ID_DEFINE.ID.AckMagicalBox;
    }

    /// <summary>
    /// Holds one alias of AckRolesFormInfo, the same number as GSCmdDefine.ACK_ROLES_FORM_INFO.
    /// Despite SEND in its name, it is an answer id.
    /// </summary>
    public static class NGMsgID
    {
        public const int NG_OP_ROLES_FORM_INFO_SEND = (int)NET_ID_DEFINE.ID.AckRolesFormInfo;
    }

    /// <summary>
    /// Promotion, charge and praise ids. In this class a name that starts with Req takes a Req
    /// member. Every Msg-prefixed name takes an Ack member, even names such as MsgReqGetAccLogin,
    /// with one exception: MsgReqRoleFormsInfo on the first line, which takes ReqRoleFormsInfo.
    /// </summary>
    public static class GlobalSendNotification
    {
        /// <summary>
        /// MsgReqRoleFormsInfo and MsgRoleFormsInfo take ReqRoleFormsInfo and AckRoleFormsInfo.
        /// These are the same two numbers as RoleFormsInfoProto, GMsgID.NG_REQ_FORMS_INFO and
        /// GMsgID.NG_ACK_REQ_FORMS_INFO, and ProtocolVar's first two members.
        /// </summary>
        public const int MsgReqRoleFormsInfo = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo;
        public const int MsgRoleFormsInfo = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo;
        /// <summary>
        /// ReqGetAccLogin and MsgReqGetAccLogin take the AccCharge members. ReqGetPackageCharge and
        /// its Msg partner take the LimitChargeList members; the answer member there is
        /// AckLimitChargeLis, as it stands in the enum.
        /// </summary>
        public const int ReqGetAccLogin = (int)NET_ID_DEFINE.ID.ReqAccCharge;
        public const int MsgReqGetAccLogin = (int)NET_ID_DEFINE.ID.AckAccCharge;
        public const int ReqActAccGift = (int)NET_ID_DEFINE.ID.ReqAccGift;
        public const int MsgReqActAccGift = (int)NET_ID_DEFINE.ID.AckAccGift;
        public const int ReqGetPackageCharge = (int)NET_ID_DEFINE.ID.ReqLimitChargeList;
        public const int MsgReqGetPackageCharge = (int)NET_ID_DEFINE.ID.AckLimitChargeLis;
        public const int ReqGetChargeAward = (int)NET_ID_DEFINE.ID.ReqLimitChargeAward;
        public const int MsgReqGetChargeAward = (int)NET_ID_DEFINE.ID.AckLimitChargeAward;
        public const int ReqActDailyRecharge = (int)NET_ID_DEFINE.ID.ReqDailyPaySumList;
        public const int MsgReqActDailyRecharge = (int)NET_ID_DEFINE.ID.AckDailyPaySumList;
        public const int ReqExChangeRecord = (int)NET_ID_DEFINE.ID.ReqExchangeRecord;
        /// <summary>
        /// The pairs in this block are not all on adjacent lines. MsgReqActDailyRewardAward, placed
        /// here between the exchange-record ids, answers the DailyPaySumReward member that
        /// ReqActDailyRewardAward takes further down. Match pairs by enum member, not by position.
        /// </summary>
        public const int MsgReqActDailyRewardAward = (int)NET_ID_DEFINE.ID.AckDailyPaySumReward;
        public const int MsgReqExChangeRecord = (int)NET_ID_DEFINE.ID.AckExchangeRecord;
        public const int ReqExChangeItem = (int)NET_ID_DEFINE.ID.ReqExchangeItem;
        public const int MsgReqExChangeItem = (int)NET_ID_DEFINE.ID.AckExchangeItem;
        public const int ReqActDailyRewardAward = (int)NET_ID_DEFINE.ID.ReqDailyPaySumReward;
        public const int ReqGMTActiveList = (int)NET_ID_DEFINE.ID.ReqGMTActiveList;
        public const int MsgReqGMTActiveList = (int)NET_ID_DEFINE.ID.AckGMTActiveList;
        public const int ReqGetDailyLogin = (int)NET_ID_DEFINE.ID.ReqGetDailyLogin;
        public const int MsgAckGetDailyLogin = (int)NET_ID_DEFINE.ID.AckGetDailyLogin;
        public const int ReqGetDailyLoginGift = (int)NET_ID_DEFINE.ID.ReqGetDailyLoginGift;
        public const int MsgAckGetDailyLoginGift = (int)NET_ID_DEFINE.ID.AckGetDailyLoginGift;
        public const int ReqGetCostSum = (int)NET_ID_DEFINE.ID.ReqGetCostSum;
        public const int MsgAckGetCostSum = (int)NET_ID_DEFINE.ID.AckGetCostSum;
        public const int ReqGetCostSumGift = (int)NET_ID_DEFINE.ID.ReqGetCostSumGift;
        public const int MsgReqGetCostSumGift = (int)NET_ID_DEFINE.ID.AckGetCostSumGift;
        public const int ReqGetRecruit = (int)NET_ID_DEFINE.ID.ReqGetRecruit;
        public const int MsgReqGetRecruit = (int)NET_ID_DEFINE.ID.AckGetRecruit;
        public const int ReqGetRecruitGift = (int)NET_ID_DEFINE.ID.ReqGetRecruitGift;
        public const int MsgReqGetRecruitGift = (int)NET_ID_DEFINE.ID.AckGetRecruitGift;
        /// <summary>
        /// ReqGetSingleRechargeData and ReqGetSingleRechargeAward take the SingleDayCostSum
        /// members, not Recharge members. Search the enum under those names.
        /// </summary>
        public const int ReqGetSingleRechargeData = (int)NET_ID_DEFINE.ID.ReqSingleDayCostSum;
        public const int MsgReqGetSingleRechargeData = (int)NET_ID_DEFINE.ID.AckSingleDayCostSum;
        public const int ReqGetSingleRechargeAward = (int)NET_ID_DEFINE.ID.ReqSingleDayCostSumGift;
        public const int MsgReqGetSingleRechargeAward = (int)NET_ID_DEFINE.ID.AckSingleDayCostSumGift;
        public const int ReqEquipBuyBaseInfo = (int)NET_ID_DEFINE.ID.ReqEquipBuyBaseInfo;
        public const int MsgEquipBuyBaseInfo = (int)NET_ID_DEFINE.ID.AckEquipBuyBaseInfo;
        public const int ReqEquipAward = (int)NET_ID_DEFINE.ID.ReqEquipAward;
        public const int MsgEquipAward = (int)NET_ID_DEFINE.ID.AckEquipAward;
        public const int ReqEquipBuyRankInfo = (int)NET_ID_DEFINE.ID.ReqEquipBuyRankInfo;
        public const int MsgEquipBuyRankInfo = (int)NET_ID_DEFINE.ID.AckEquipBuyRankInfo;
        public const int ReqEquipBuyRankAward = (int)NET_ID_DEFINE.ID.ReqEquipBuyRankAward;
        public const int MsgEquipBuyRankAward = (int)NET_ID_DEFINE.ID.AckEquipBuyRankAward;
        public const int ReqPaySumDaysInfo = (int)NET_ID_DEFINE.ID.ReqPaySumDaysInfo;
        public const int MsgAckPaySumDaysInfo = (int)NET_ID_DEFINE.ID.AckPaySumDaysInfo;
        /// <summary>
        /// ReqCharRankInfo and MsgCharRankInfo take the GetChargeRankInfo members; the consume-rank
        /// pair on the next two lines follows the same pattern.
        /// </summary>
        public const int ReqCharRankInfo = (int)NET_ID_DEFINE.ID.ReqGetChargeRankInfo;
        public const int MsgCharRankInfo = (int)NET_ID_DEFINE.ID.AckGetChargeRankInfo;
        public const int ReqConsumeRankInfo = (int)NET_ID_DEFINE.ID.ReqGetConsumeRankInfo;
        public const int MsgConsumeRankInfo = (int)NET_ID_DEFINE.ID.AckGetConsumeRankInfo;
        public const int ReqGetPaySumDaysReward = (int)NET_ID_DEFINE.ID.ReqGetPaySumDaysReward;
        public const int MsgAckGetPaySumDaysReward = (int)NET_ID_DEFINE.ID.AckGetPaySumDaysReward;
        public const int ReqPraiseCommentReport = (int)NET_ID_DEFINE.ID.ReqPraiseCommentReport;
        public const int MsgAckPraiseCommentReport = (int)NET_ID_DEFINE.ID.AckPraiseCommentReport;
        public const int ReqPraiseCommentReward = (int)NET_ID_DEFINE.ID.ReqPraiseCommentReward;
        public const int MsgAckPraiseCommentReward = (int)NET_ID_DEFINE.ID.AckPraiseCommentReward;
        public const int ReqPraiseCommentInfo = (int)NET_ID_DEFINE.ID.ReqPraiseCommentInfo;
        public const int MsgAckPraiseCommentInfo = (int)NET_ID_DEFINE.ID.AckPraiseCommentInfo;

        /// <summary>
        /// Status of a promotion reward entry; KLQ: ready to be claimed.
        /// </summary>
        public enum TaskState
        {
            /// <summary>
            /// KLQ is explicitly 1, so default(TaskState), and any zero-initialised field or array
            /// slot of this type, equals no named member and never compares equal to KLQ. Casting
            /// an int from a message to TaskState succeeds for any value, so a state other than 1
            /// passes through the cast unchanged.
            /// </summary>
            KLQ = 1,
        }
    }

    /// <summary>
    /// Camp activity, camp titles, camp scores, camp turns, camp fights and league PvE ids.
    /// Prefixes do not mark direction reliably here. NGNtyCampActs takes an Ack member,
    /// NGReqCampTrunOpenInfo takes a Nty member, and the SC_ names take either Ack or Nty members.
    /// </summary>
    public static class PRO
    {
        /// <summary>
        /// This equals ProtoIDs.SC_RANK_USER and the four other AckRolesShowInfo aliases.
        /// Registering it alongside any of those registers the same number twice.
        /// </summary>
        public const int NGAckRolesShowInfo = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
        public const int SC_NGAckNtySelfTitle = (int)NET_ID_DEFINE.ID.AckSelfTitle;
        public const int NGNtyCampActs = (int)NET_ID_DEFINE.ID.AckCampActs;
        public const int NGReqCampJoin = (int)NET_ID_DEFINE.ID.ReqCampJoin;
        public const int NGAckCampJoin = (int)NET_ID_DEFINE.ID.AckCampJoin;
        public const int NGReqCampActCampRank = (int)NET_ID_DEFINE.ID.ReqCampActCampRank;
        public const int NGAckCampActCampRank = (int)NET_ID_DEFINE.ID.AckCampActCampRank;
        public const int NGReqCampActRoleRank = (int)NET_ID_DEFINE.ID.ReqCampActRoleRank;
        public const int NGAckCampActRoleRank = (int)NET_ID_DEFINE.ID.AckCampActRoleRank;
        public const int NGReqCampActSelfRank = (int)NET_ID_DEFINE.ID.ReqCampActSelfRank;
        public const int NGAckCampActSelfRank = (int)NET_ID_DEFINE.ID.AckCampActSelfRank;
        public const int NGReqCampRolesNum = (int)NET_ID_DEFINE.ID.ReqCampRolesNum;
        public const int SC_NGAckCampRolesNum = (int)NET_ID_DEFINE.ID.AckCampRolesNum;
        public const int NGReqCampTitles = (int)NET_ID_DEFINE.ID.ReqCampTitles;
        public const int NGAckCampTitles = (int)NET_ID_DEFINE.ID.AckCampTitles;
        public const int NGReqCampScores = (int)NET_ID_DEFINE.ID.ReqCampScores;
        public const int NGAckCampScores = (int)NET_ID_DEFINE.ID.AckCampScores;
        /// <summary>
        /// GSTNtySelfScore and NtyCampFightRecord take Nty members with no matching request in this
        /// class.
        /// </summary>
        public const int GSTNtySelfScore = (int)NET_ID_DEFINE.ID.NtySelfScore;
        public const int NGAckCampCloseActs = (int)NET_ID_DEFINE.ID.AckCampCloseActs;
        public const int NGReqCampTurnItems = (int)NET_ID_DEFINE.ID.ReqCampTurnItems;
        public const int NGAckCampTurnItems = (int)NET_ID_DEFINE.ID.AckCampTurnItems;
        public const int NGReqCampTurnEvent = (int)NET_ID_DEFINE.ID.ReqCampTurnEvent;
        public const int NGAckCampTurnEvent = (int)NET_ID_DEFINE.ID.AckCampTurnEvent;
        public const int NGReqCampTurnRoll = (int)NET_ID_DEFINE.ID.ReqCampTurnRoll;
        public const int NGAckCampTurnRoll = (int)NET_ID_DEFINE.ID.AckCampTurnRoll;
        /// <summary>
        /// Despite its Req name, NGReqCampTrunOpenInfo takes NtyCampTurnRankOpen. It identifies a
        /// notification, not something sent to the server.
        /// </summary>
        public const int NGReqCampTrunOpenInfo = (int)NET_ID_DEFINE.ID.NtyCampTurnRankOpen;
        public const int NGReqCampFightSelf = (int)NET_ID_DEFINE.ID.ReqCampFightSelf;
        public const int NGAckCampFightSelf = (int)NET_ID_DEFINE.ID.AckCampFightSelf;
        public const int NGReqCampFightSelect = (int)NET_ID_DEFINE.ID.ReqCampFightSelect;
        public const int NGAckCampFightSelect = (int)NET_ID_DEFINE.ID.AckCampFightSelect;
        public const int NGReqCampFightTarget = (int)NET_ID_DEFINE.ID.ReqCampFightTarget;
        public const int NGAckCampFightTarget = (int)NET_ID_DEFINE.ID.AckCampFightTarget;
        public const int NGReqCampFightRecord = (int)NET_ID_DEFINE.ID.ReqCampFightRecord;
        public const int NGAckCampFightRecord = (int)NET_ID_DEFINE.ID.AckCampFightRecord;
        public const int NtyCampFightRecord = (int)NET_ID_DEFINE.ID.NtyCampFightRecord;
        /// <summary>
        /// SC_NGAckCampStreakReward takes NtyCampStreakRecord. Its name says Reward while the enum
        /// member says Record, so search by the member when tracing it.
        /// </summary>
        public const int SC_NGAckCampStreakReward = (int)NET_ID_DEFINE.ID.NtyCampStreakRecord;
        public const int NGReqLeaguePveList = (int)NET_ID_DEFINE.ID.ReqLeaguePveList;
        public const int SC_NGAckLeaguePveList = (int)NET_ID_DEFINE.ID.AckLeaguePveList;
        public const int NGReqOpenLeaguePve = (int)NET_ID_DEFINE.ID.ReqOpenLeaguePve;
        public const int NGAckOpenLeaguePve = (int)NET_ID_DEFINE.ID.AckOpenLeaguePve;
        public const int NGReqFightLeaguePve = (int)NET_ID_DEFINE.ID.ReqFightLeaguePve;
        public const int NGAckFightLeaguePve = (int)NET_ID_DEFINE.ID.AckFightLeaguePve;
        /// <summary>
        /// This is a client-side notification, unlike every other Req-named constant in PRO, which
        /// takes a server message member.
        /// </summary>
        public const int NGReqCampSignInfo = 0x7F0005; // client-side notification
    }

    /// <summary>
    /// League ids. CMSG_ names take Req members, or LFReq in one case. SMSG_ names take Ack or
    /// LFAck members, except the three client-side SMSG_ ids at the end. SNTY_ names are
    /// notifications: one is a server id and one is client-side.
    /// </summary>
    public static class PROTOCAL
    {
        /// <summary>
        /// This repeats the AckRolesFormInfo value held by GSCmdDefine.ACK_ROLES_FORM_INFO and
        /// three other names.
        /// </summary>
        public const int SMSG_RECV_ACK_ROLES_FORM_INFO = (int)NET_ID_DEFINE.ID.AckRolesFormInfo;
        public const int CMSG_LEAGUE_LIST = (int)NET_ID_DEFINE.ID.ReqLeagueList;
        public const int SMSG_LEAGUE_LIST_ACK = (int)NET_ID_DEFINE.ID.AckLeagueList;
        public const int CMSG_CREATE_LEAGUE = (int)NET_ID_DEFINE.ID.ReqCreateLeague;
        public const int SMSG_CREATE_LEAGUE_ACK = (int)NET_ID_DEFINE.ID.AckCreateLeague;
        public const int CMSG_PROLEAGUE_LIST = (int)NET_ID_DEFINE.ID.ReqProLeagueList;
        public const int SMSG_PROLEAGUE_LIST_ACK = (int)NET_ID_DEFINE.ID.AckProLeagueList;
        public const int CMSG_FIND_LEAGUE = (int)NET_ID_DEFINE.ID.ReqFindLeague;
        public const int SMSG_FIND_LEAGUE_ACK = (int)NET_ID_DEFINE.ID.AckFindLeague;
        public const int CMSG_LEAGUE_INFO = (int)NET_ID_DEFINE.ID.ReqLeagueInfo;
        public const int SMSG_LEAGUE_INFO_ACK = (int)NET_ID_DEFINE.ID.AckLeagueInfo;
        public const int CMSG_LOBBYINFO = (int)NET_ID_DEFINE.ID.ReqLeagueLobbyInfo;
        public const int SMSG_LOBBYINFO_ACK = (int)NET_ID_DEFINE.ID.AckLeagueLobbyInfo;
        public const int CMSG_LEAGUE_MEMBER_LIST = (int)NET_ID_DEFINE.ID.ReqLeagueMemberList;
        public const int SMSG_MEMBER_LIST_ACK = (int)NET_ID_DEFINE.ID.AckLeagueMemberList;
        public const int CMSG_LEAGUE_APPLY_LIST = (int)NET_ID_DEFINE.ID.ReqLeagueApplyList;
        public const int SMSG_APPLY_LIST_ACK = (int)NET_ID_DEFINE.ID.AckLeagueApplyList;
        public const int CMSG_LEAGUE_LOG_LIST = (int)NET_ID_DEFINE.ID.ReqLeagueLogList;
        public const int SMSG_LOG_LIST_ACK = (int)NET_ID_DEFINE.ID.AckLeagueLogList;
        public const int CMSG_APPLY_LIST = (int)NET_ID_DEFINE.ID.ReqUserLeagueApplyList;
        public const int SMSG_APPLY_ACK = (int)NET_ID_DEFINE.ID.AckUserLeagueApplyList;
        public const int CMSG_LEAGUE_MEMBER_OP = (int)NET_ID_DEFINE.ID.ReqLeagueMemberOP;
        public const int SMSG_MEMBER_OP_ACK = (int)NET_ID_DEFINE.ID.AckLeagueMemberOP;
        public const int CMSG_LEADER_OP = (int)NET_ID_DEFINE.ID.ReqLeagueLeaderOP;
        public const int SMSG_LEADER_OP_ACK = (int)NET_ID_DEFINE.ID.AckLeagueLeaderOP;
        public const int CMSG_LEAGUE_DONATE = (int)NET_ID_DEFINE.ID.ReqLeagueDonate;
        public const int SMSG_LEAGUE_DONATE_ACK = (int)NET_ID_DEFINE.ID.AckLeagueDonate;
        /// <summary>
        /// SMSG_LEAGUE_SETBROAD_ACK takes AckLeagueSetBroad, and no CMSG constant here takes a
        /// matching request member.
        /// </summary>
        public const int SMSG_LEAGUE_SETBROAD_ACK = (int)NET_ID_DEFINE.ID.AckLeagueSetBroad;
        public const int CMSG_SET_FLAG = (int)NET_ID_DEFINE.ID.ReqChangeLeagueFlag;
        public const int SMSG_SET_FLAG_ACK = (int)NET_ID_DEFINE.ID.AckChangeLeagueFlag;
        public const int CMSG_LEAGUE_CHANGE_NAME = (int)NET_ID_DEFINE.ID.ReqChangeLeagueName;
        public const int SMSG_LEAGUE_CHANGE_NAME_ACK = (int)NET_ID_DEFINE.ID.AckChangeLeagueName;
        /// <summary>
        /// CMSG_WATCH_STATUS takes ReqWatchOnlineStatus. The id named on the next line takes
        /// GSTNotifyOnlineStatus, a notification member rather than an Ack.
        /// </summary>
        public const int CMSG_WATCH_STATUS = (int)NET_ID_DEFINE.ID.ReqWatchOnlineStatus;
        public const int SNTY_LEGAUE_ON_STATUS_NTY = (int)NET_ID_DEFINE.ID.GSTNotifyOnlineStatus;
        /// <summary>
        /// The has-reward pair takes the LF-prefixed members LFReqHasAward and LFAckHasAward,
        /// unlike the plain Req/Ack members in the rest of this class.
        /// </summary>
        public const int CMSG_LEAGUE_HAS_REWARD = (int)NET_ID_DEFINE.ID.LFReqHasAward;
        public const int SMSG_LGUE_HASAWARD_ACK = (int)NET_ID_DEFINE.ID.LFAckHasAward;
        /// <summary>
        /// The five ids from here down are client-side notifications. Three of them carry the SMSG_
        /// prefix used above for server answers, so the prefix alone does not show that an id came
        /// from the server. SNTY_LEGAUE_HAS_REWARD_NTY is a different number from
        /// SMSG_LGUE_HASAWARD_ACK.
        /// </summary>
        public const int SMSG_ARENA_APPONENT_FORM_INFO_ACK = 0x7F0006; // client-side notification
        public const int SMSG_LEAGUE_CLEARMGST_ACK = 0x7F0007; // client-side notification
        public const int SMSG_LOBBYINFOCHATGUID_ACK = 0x7F0008; // client-side notification
        public const int SMSG_REQ_AREN_OPPONENT_FORM_INFO = 0x7F0009; // client-side notification
        public const int SNTY_LEGAUE_HAS_REWARD_NTY = 0x7F000A; // client-side notification
    }

    /// <summary>
    /// Form-saving, role-forms and new camp-battle ids. NGG_ names take Req members and
    /// NTY_..._RESULT names take Ack or Nty members. NGSaveForm takes AckHeroSaveCamp, an answer
    /// id.
    /// </summary>
    public static class PRO_GSPROTOCAL
    {
        public const int NGSaveForm = (int)NET_ID_DEFINE.ID.AckHeroSaveCamp;
        /// <summary>
        /// NGG_GET_STAR_RICH_RANKING and its result take ReqRoleFormsInfo and AckRoleFormsInfo.
        /// These are the same numbers as RoleFormsInfoProto's two members, so ranking and forms
        /// handlers keyed on these names receive each other's messages.
        /// </summary>
        public const int NGG_GET_STAR_RICH_RANKING = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo;
        public const int NTY_GET_STAR_RICH_RANKING_RESULT = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo;
        public const int NGG_CAMP_NEW_BATTLE_INIT_DATA = (int)NET_ID_DEFINE.ID.ReqCampNewBattleInitData;
        public const int NTY_CAMP_NEW_BATTLE_INIT_DATA_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleInitData;
        public const int NGG_CAMP_NEW_BATTLE_STARTFIND = (int)NET_ID_DEFINE.ID.ReqCampNewBattleStartFind;
        public const int NTY_CAMP_NEW_BATTLE_STARTFIND_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleStartFind;
        public const int NGG_CAMP_NEW_BATTLE_ONE_GROUP_DATA = (int)NET_ID_DEFINE.ID.ReqCampNewBattleOneGroupData;
        public const int NTY_CAMP_NEW_BATTLE_ONE_GROUP_DATA_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleOneGroupData;
        /// <summary>
        /// NGG_CAMP_NEW_BATTLE_CHANGE_SIGN has no NTY result constant in this class, unlike the
        /// requests around it.
        /// </summary>
        public const int NGG_CAMP_NEW_BATTLE_CHANGE_SIGN = (int)NET_ID_DEFINE.ID.ReqCampNewBattleChangeSign;
        public const int NGG_CAMP_NEW_BATTLE_HIT = (int)NET_ID_DEFINE.ID.ReqCampNewBattleHit;
        public const int NTY_CAMP_NEW_BATTLE_HIT_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleHit;
        public const int NGG_CAMP_NEW_BATTLE_ONE_POINT_DATA = (int)NET_ID_DEFINE.ID.ReqCampNewBattleOnePointData;
        public const int NTY_CAMP_NEW_BATTLE_ONE_POINT_DATA_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleOnePointData;
        public const int NGG_CAMP_NEW_BATTLE_NATIONAL_TASK = (int)NET_ID_DEFINE.ID.ReqCampNewBattleNationalTask;
        public const int NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleNationalTask;
        public const int NGG_CAMP_NEW_BATTLE_NATIONAL_TASK_GET_GIFT = (int)NET_ID_DEFINE.ID.ReqCampNewBattleNationalTaskGetGift;
        public const int NTY_CAMP_NEW_BATTLE_NATIONAL_TASK_GET_GIFT_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleNationalTaskGetGift;
        public const int NGG_CAMP_NEW_BATTLE_PUTPHANTOM = (int)NET_ID_DEFINE.ID.ReqCampNewBattlePutPhantom;
        public const int NTY_CAMP_NEW_BATTLE_PUTPHANTOM_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattlePutPhantom;
        public const int NGG_CAMP_NEW_BATTLE_PROVOCATION = (int)NET_ID_DEFINE.ID.ReqCampNewBattleProvocation;
        public const int NTY_CAMP_NEW_BATTLE_PROVOCATION_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleProvocation;
        public const int NGG_CAMP_NEW_BATTLE_RANK = (int)NET_ID_DEFINE.ID.ReqCampNewBattleRank;
        public const int NTY_CAMP_NEW_BATTLE_RANK_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleRank;
        public const int NGG_CAMP_NEW_BATTLE_SELF_TASK_GET = (int)NET_ID_DEFINE.ID.ReqCampNewBattleSelfTaskGet;
        public const int NTY_CAMP_NEW_BATTLE_SELF_TASK_GET_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleSelfTaskGet;
        public const int NGG_CAMP_NEW_BATTLE_SELF_TASK_DATA = (int)NET_ID_DEFINE.ID.ReqCampNewBattleSelfTaskData;
        public const int NTY_CAMP_NEW_BATTLE_SELF_TASK_DATA_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleSelfTaskData;
        public const int NGG_CAMP_NEW_BATTLE_SELF_TASK_GET_GIFT = (int)NET_ID_DEFINE.ID.ReqCampNewBattleSelfTaskGetGift;
        public const int NTY_CAMP_NEW_BATTLE_SELF_TASK_GET_GIFT_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleSelfTaskGetGift;
        public const int NGG_CAMP_NEW_BATTLE_FULL_HP = (int)NET_ID_DEFINE.ID.ReqCampNewBattleFullHp;
        public const int NTY_CAMP_NEW_BATTLE_FULL_HP_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleFullHp;
        public const int NGG_CAMP_NEW_BATTLE_GHOST_INFO = (int)NET_ID_DEFINE.ID.ReqCampNewBattleGhostInfo;
        public const int NTY_CAMP_NEW_BATTLE_GHOST_INFO_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleGhostInfo;
        public const int NGG_CAMP_NEW_BATTLE_DELETE_GHOST = (int)NET_ID_DEFINE.ID.ReqCampNewBattleDeleteGhost;
        public const int NTY_CAMP_NEW_BATTLE_DELETE_GHOST_RESULT = (int)NET_ID_DEFINE.ID.AckCampNewBattleDeleteGhost;
        /// <summary>
        /// This result takes NtyCampNewBattleTaskOver and has no NGG request in this class.
        /// </summary>
        public const int NTY_CAMP_NEW_BATTLE_TASK_OVER_RESULT = (int)NET_ID_DEFINE.ID.NtyCampNewBattleTaskOver;
    }

    /// <summary>
    /// PvE battle, chapter, trials, league PvE, key-buff and activity-battle ids. Most entries are
    /// MSG_REQ_ and MSG_ACK_ pairs. Mixed among them are two client-side _NEW ids and one
    /// client-side camp-mine id, and only the hex literal marks these.
    /// </summary>
    public static class EVENT_NET_DATA
    {
        /// <summary>
        /// MSG_BATTLE_START takes AckBattlePVE, the answer to MSG_REQ_BATTLE_PVE.
        /// MSG_ACK_PVE_SWEEP_DROP likewise takes AckPVESweep.
        /// </summary>
        public const int MSG_REQ_BATTLE_PVE = (int)NET_ID_DEFINE.ID.ReqBattlePVE;
        public const int MSG_BATTLE_START = (int)NET_ID_DEFINE.ID.AckBattlePVE;
        public const int MSG_REQ_PVE_SWEEP = (int)NET_ID_DEFINE.ID.ReqPVESweep;
        public const int MSG_ACK_PVE_SWEEP_DROP = (int)NET_ID_DEFINE.ID.AckPVESweep;
        public const int MSG_REQ_CARBON_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.ReqCarbonBattleGround;
        public const int MSG_ACK_CARBON_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.AckCarbonBattleGround;
        public const int MSG_REQ_CARBON_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.ReqCarbonBattleSubmit;
        public const int MSG_ACK_CARBON_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.AckCarbonBattleSubmit;
        public const int MSG_REQ_OPEN_CHAPTER_BOX = (int)NET_ID_DEFINE.ID.ReqChapterBox;
        public const int MSG_ACK_OPEN_CHAPTER_BOX = (int)NET_ID_DEFINE.ID.AckChapterBox;
        public const int MSG_REQ_CHAPTER_LIST = (int)NET_ID_DEFINE.ID.ReqChapterList;
        public const int MSG_ACK_CHAPTER_LIST = (int)NET_ID_DEFINE.ID.AckChapterList;
        public const int MSG_NTY_CHAPTER_BOX = (int)NET_ID_DEFINE.ID.NtyChapterBox;
        public const int MSG_REQ_RESET_PVE_FIGHT_COUNT = (int)NET_ID_DEFINE.ID.ReqResetPVEFightCount;
        public const int MSG_ACK_RESET_PVE_FIGHT_COUNT = (int)NET_ID_DEFINE.ID.AckResetPVEFightCount;
        /// <summary>
        /// MSG_NTY_TRIALS_CUR_CAMP_INFO takes TrialsNtyCurCampInfo, and
        /// MSG_ACK_TRIALS_BATTLE_SUBMIT equals EnumNotifyID.NG_ACK_TRIALS_BATTLE_SUBMIT.
        /// </summary>
        public const int MSG_NTY_TRIALS_CUR_CAMP_INFO = (int)NET_ID_DEFINE.ID.TrialsNtyCurCampInfo;
        public const int MSG_ACK_TRIALS_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.AckTrialsBattleSubmit;
        public const int MSG_REQ_ON_LEAGUE_PVE_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.ReqOnLeaguePveBattleGround;
        public const int MSG_ACK_ON_LEAGUE_PVE_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.AckOnLeaguePveBattleGround;
        public const int MSG_REQ_ON_LEAGUE_PVE_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.ReqOnLeaguePveBattleSubmit;
        public const int MSG_ACK_ON_LEAGUE_PVE_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.AckOnLeaguePveBattleSubmit;
        /// <summary>
        /// Both MSG_REQ_SAVE_KEY_BUFF and MSG_REQ_GET_KEY_BUFF are requests. Only AckGetBuffByKey
        /// is named as an answer. All three numbers equal MsgID.MsgIDReqRecordBuffCG,
        /// MsgIDReqGetKeyBuffCG and MsgIDReqGetBuffByKeySC.
        /// </summary>
        public const int MSG_REQ_SAVE_KEY_BUFF = (int)NET_ID_DEFINE.ID.ReqRecordBuffByKey;
        public const int MSG_REQ_GET_KEY_BUFF = (int)NET_ID_DEFINE.ID.ReqGetBuffByKey;
        public const int MSG_ACK_KEY_BUFF = (int)NET_ID_DEFINE.ID.AckGetBuffByKey;
        public const int MSG_NTY_STAMINA_REWARD = (int)NET_ID_DEFINE.ID.NtyStaminaReward;
        public const int MSG_REQ_ACITIVITY_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.ReqAcitivityBattleGround;
        public const int MSG_ACK_ACITIVITY_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.AckAcitivityBattleGround;
        public const int MSG_REQ_ACITIVITY_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.ReqAcitivityBattleSubmit;
        public const int MSG_ACK_ACITIVITY_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.AckAcitivityBattleSubmit;
        /// <summary>
        /// MSG_REQ_BATTLE_ERR_REPORT has no answer constant in this class.
        /// </summary>
        public const int MSG_REQ_BATTLE_ERR_REPORT = (int)NET_ID_DEFINE.ID.ReqBattleErrReport;
        /// <summary>
        /// These two _NEW ids are client-side, so they never equal the server ids
        /// MSG_ACK_ACITIVITY_BATTLE_GROUND and MSG_ACK_ACITIVITY_BATTLE_SUBMIT above. Each needs
        /// its own handler.
        /// </summary>
        public const int MSG_ACK_ACITIVITY_BATTLE_GROUND_NEW = 0x7F000B; // client-side notification
        public const int MSG_ACK_ACITIVITY_BATTLE_SUBMIT_NEW = 0x7F000C; // client-side notification
        /// <summary>
        /// MSG_BATTLE_READY sits among client-side ids but takes NotifyBattleDrop, a server message
        /// member.
        /// </summary>
        public const int MSG_BATTLE_READY = (int)NET_ID_DEFINE.ID.NotifyBattleDrop;
        /// <summary>
        /// This takes 0x7F000E; no line in this file uses 0x7F000D, the value between this id and
        /// the previous client-side one.
        /// </summary>
        public const int MSG_NTY_CAMP_MINE_CUR_CAMP_INFO = 0x7F000E; // client-side notification
    }

    /// <summary>
    /// Login, keep-alive, equipment upgrade, key-buff, device report and share ids. Names ending in
    /// CS or CG take Req members and names ending in SC take Ack members, even when the name also
    /// contains Req, as in MsgIDReqShareInfoSC. The remaining names carry no such marker.
    /// </summary>
    public static class MsgID
    {
        public const int MsgIDLogoutGameCS = (int)NET_ID_DEFINE.ID.ReqMsgLogoutGame;
        public const int MsgIDReqKeepAliveCS = (int)NET_ID_DEFINE.ID.ReqMsgKeepAlive;
        public const int MsgIDReLoginGameCS = (int)NET_ID_DEFINE.ID.ReqReloginGame;
        public const int MsgIDLoginGameCS = (int)NET_ID_DEFINE.ID.ReqLoginGame;
        public const int MsgIDReqCreateRoleCS = (int)NET_ID_DEFINE.ID.ReqCreateRole;
        /// <summary>
        /// MsgIDNotifyKeepAlive takes AckMsgKeepAlive, the answer to MsgIDReqKeepAliveCS.
        /// </summary>
        public const int MsgIDNotifyKeepAlive = (int)NET_ID_DEFINE.ID.AckMsgKeepAlive;
        public const int MsgIDReLoginGameSC = (int)NET_ID_DEFINE.ID.AckReloginGame;
        /// <summary>
        /// MsgIDReqForceLogin takes AckLoginGame, an answer, and equals
        /// LobbyClientSendProtecalEnums.LOGINGAME.
        /// </summary>
        public const int MsgIDReqForceLogin = (int)NET_ID_DEFINE.ID.AckLoginGame;
        /// <summary>
        /// The two lobby requests here have their answers in LobbyServerSendProtocol:
        /// AckMsgLoginLobby and AckMsgRegisterAccount.
        /// </summary>
        public const int MsgIDReqLoginLobbyCL = (int)NET_ID_DEFINE.ID.ReqMsgLoginLobby;
        public const int MsgIDReqRegisterAccountCL = (int)NET_ID_DEFINE.ID.ReqMsgRegisterAccount;
        /// <summary>
        /// MsgIDLogoutGame takes NtyMsgLogoutGame. It is a separate number from MsgIDLogoutGameCS,
        /// the request on the first line.
        /// </summary>
        public const int MsgIDLogoutGame = (int)NET_ID_DEFINE.ID.NtyMsgLogoutGame;
        public const int MsgIDReqEquipUpLevelCS = (int)NET_ID_DEFINE.ID.ReqEquipUpLevel;
        public const int MsgIDAckEquipUpLevelSC = (int)NET_ID_DEFINE.ID.AckEquipUpLevel;
        public const int MsgIDReqEquipUpgradeCS = (int)NET_ID_DEFINE.ID.ReqEquipUpgrade;
        public const int MsgIDAckEquipUpgradeSC = (int)NET_ID_DEFINE.ID.AckEquipUpgrade;
        public const int MsgIDReqEquipQuenchCS = (int)NET_ID_DEFINE.ID.ReqEquipQuench;
        public const int MsgIDAckEquipQuenchSC = (int)NET_ID_DEFINE.ID.AckEquipQuench;
        public const int MsgIDReqEquipGemInsertCS = (int)NET_ID_DEFINE.ID.ReqEquipGemInsert;
        public const int MsgIDAckEquipGemInsertSC = (int)NET_ID_DEFINE.ID.AckEquipGemInsert;
        public const int MsgIDReqEquipGemUpgradeCS = (int)NET_ID_DEFINE.ID.ReqEquipGemUpgrade;
        public const int MsgIDAckEquipGemUpgradeSC = (int)NET_ID_DEFINE.ID.AckEquipGemUpgrade;
        /// <summary>
        /// MsgIDDitchPackage takes ServerRecordDitchInfo, a member without a Req, Ack or Nty
        /// prefix.
        /// </summary>
        public const int MsgIDDitchPackage = (int)NET_ID_DEFINE.ID.ServerRecordDitchInfo;
        /// <summary>
        /// The key-buff ids repeat EVENT_NET_DATA's MSG_REQ_SAVE_KEY_BUFF, MSG_REQ_GET_KEY_BUFF and
        /// MSG_ACK_KEY_BUFF.
        /// </summary>
        public const int MsgIDReqRecordBuffCG = (int)NET_ID_DEFINE.ID.ReqRecordBuffByKey;
        public const int MsgIDReqGetKeyBuffCG = (int)NET_ID_DEFINE.ID.ReqGetBuffByKey;
        public const int MsgIDReqGetBuffByKeySC = (int)NET_ID_DEFINE.ID.AckGetBuffByKey;
        /// <summary>
        /// The device-info and guild-point reports have no SC answer constant in this class.
        /// </summary>
        public const int MsgIDReqReportDeviceInfoCS = (int)NET_ID_DEFINE.ID.ReqReportDeviceInfo;
        public const int MsgIDReqReportGuildPointCS = (int)NET_ID_DEFINE.ID.ReqReportGuildPoint;
        public const int MsgIDReqShareInfoCS = (int)NET_ID_DEFINE.ID.ReqShareInfo;
        public const int MsgIDReqShareInfoSC = (int)NET_ID_DEFINE.ID.AckShareInfo;
        public const int MsgIDReqShareReportCS = (int)NET_ID_DEFINE.ID.ReqShareReport;
        public const int MsgIDReqShareReportSC = (int)NET_ID_DEFINE.ID.AckShareReport;
        public const int MsgIDReqShareRewardCS = (int)NET_ID_DEFINE.ID.ReqShareReward;
        public const int MsgIDReqShareRewardSC = (int)NET_ID_DEFINE.ID.AckShareReward;
    }

    /// <summary>
    /// League lobby and league-fight (LF) ids. REQ_ID_ names take Req or LFReq members, and NTF_ID_
    /// or NNTF_ID_ names take Ack or LFAck members. The one client-side id is at the end.
    /// </summary>
    public static class MESSAGE_ID
    {
        public const int NTF_ID_ROLES_SHOW_INFO = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
        public const int REQ_ID_LEAGUE_LOBBY_INFO_OTHER = (int)NET_ID_DEFINE.ID.ReqLeagueLobbyInfoOther;
        public const int NTF_ID_LEAGUE_LOBBY_INFO_OTHER = (int)NET_ID_DEFINE.ID.AckLeagueLobbyInfoOther;
        public const int REQ_ID_LF_SELF_INFO = (int)NET_ID_DEFINE.ID.LFReqSelfInfo;
        public const int NTF_ID_LF_SELF_INFO = (int)NET_ID_DEFINE.ID.LFAckSelfInfo;
        public const int REQ_ID_LF_CITY_INFO = (int)NET_ID_DEFINE.ID.LFReqCityInfo;
        public const int NTF_ID_LF_CITY_INFO = (int)NET_ID_DEFINE.ID.LFAckCityInfo;
        public const int REQ_ID_LF_USERLIST = (int)NET_ID_DEFINE.ID.LFReqUserList;
        public const int NTF_ID_LF_USERLIST = (int)NET_ID_DEFINE.ID.LFAckUserList;
        public const int REQ_ID_LF_INNER_CITY_INFO = (int)NET_ID_DEFINE.ID.LFReqInnerCityInfo;
        public const int NTF_ID_LF_INNER_CITY_INFO = (int)NET_ID_DEFINE.ID.LFAckInnerCityInfo;
        /// <summary>
        /// NNTF_ID_LF_USER_DEAD takes LFAckUserDead and has no REQ_ID_ partner. NTF_ID_LF_REVIVE
        /// and NTF_ID_LF_CITY_CHANGE below are in the same position.
        /// </summary>
        public const int NNTF_ID_LF_USER_DEAD = (int)NET_ID_DEFINE.ID.LFAckUserDead;
        public const int REQ_ID_LF_USER_STATUE_INFO = (int)NET_ID_DEFINE.ID.LFReqUserStatueInfo;
        public const int NNTF_ID_LF_USER_STATUE_INFO = (int)NET_ID_DEFINE.ID.LFAckUserStatueInfo;
        public const int REQ_ID_LF_FIGHT_TARGET = (int)NET_ID_DEFINE.ID.LFReqFightTarget;
        public const int NTF_ID_LF_FIGHT_TARGET = (int)NET_ID_DEFINE.ID.LFAckFightTarget;
        public const int NTF_ID_LF_CITY_CHANGE = (int)NET_ID_DEFINE.ID.LFAckCityChange;
        public const int REQ_ID_LF_FIGHT_HISTORY = (int)NET_ID_DEFINE.ID.LFReqFightHistory;
        /// <summary>
        /// NNTF_ID_LF_FIGHT_HISTORY and NTF_ID_LF_FIGHT_HISTORY are the same constant,
        /// LFAckFightHistory. A switch cannot list both as case labels, because C# rejects
        /// duplicate case values.
        /// </summary>
        public const int NNTF_ID_LF_FIGHT_HISTORY = (int)NET_ID_DEFINE.ID.LFAckFightHistory;
        public const int NTF_ID_LF_FIGHT_HISTORY = (int)NET_ID_DEFINE.ID.LFAckFightHistory;
        public const int REQ_ID_LEAGUE_STORE = (int)NET_ID_DEFINE.ID.LFReqLeagueStore;
        public const int NTF_ID_LEAGUE_STORE = (int)NET_ID_DEFINE.ID.LFAckLeagueStore;
        public const int REQ_ID_LEAGUE_STORE_DISTRIBUTE = (int)NET_ID_DEFINE.ID.LFReqLeagueStoreDistribute;
        public const int NTF_ID_LEAGUE_STORE_DISTRIBUTE = (int)NET_ID_DEFINE.ID.LFAckLeagueStoreDistribute;
        public const int REQ_ID_LEAGUE_FIGHT_RANK = (int)NET_ID_DEFINE.ID.LFReqLeagueFightRank;
        public const int NTF_ID_LEAGUE_FIGHT_RANK = (int)NET_ID_DEFINE.ID.LFAckLeagueFightRank;
        public const int REQ_ID_LF_LEAVE_CITY = (int)NET_ID_DEFINE.ID.LFReqLeaveCity;
        public const int NTF_ID_LF_LEAVE_CITY = (int)NET_ID_DEFINE.ID.LFAckLeaveCity;
        /// <summary>
        /// NTF_ID_LF_REVIVE takes LFAckUserAlive. REQ_ID_LF_BUY_ALIVE on the next line has its own
        /// answer, NTF_ID_LF_BUY_ALIVE.
        /// </summary>
        public const int NTF_ID_LF_REVIVE = (int)NET_ID_DEFINE.ID.LFAckUserAlive;
        public const int REQ_ID_LF_BUY_ALIVE = (int)NET_ID_DEFINE.ID.LFReqBuyAlive;
        public const int NTF_ID_LF_BUY_ALIVE = (int)NET_ID_DEFINE.ID.LFAckBuyAlive;
        public const int REQ_ID_LF_AWARD_DEFEND = (int)NET_ID_DEFINE.ID.LFReqAwardDefend;
        public const int NTF_ID_LF_AWARD_DEFEND = (int)NET_ID_DEFINE.ID.LFAckAwardDefend;
        /// <summary>
        /// This is the client-side id for league leader info; no server message shares it.
        /// </summary>
        public const int NTF_ID_LF_LEAGUE_LEADER_INFO = 0x7F000F; // client-side notification
    }

    /// <summary>
    /// Invasion ids as REQ_ and ACK_ pairs on adjacent lines. Several names differ from their enum
    /// members: BATTLE_GET_GROUND takes InvadeGetGround, HERER_DEAD takes InvadeHeroDead, and
    /// ENEMY_EVENT_INFO takes InvadeEventInfo.
    /// </summary>
    public static class InvadeProto
    {
        public const int REQ_INVADE_STATUS = (int)NET_ID_DEFINE.ID.ReqInvadeStatus;
        public const int ACK_INVADE_STATUS = (int)NET_ID_DEFINE.ID.AckInvadeStatus;
        public const int REQ_INVADE_OPEN = (int)NET_ID_DEFINE.ID.ReqInvadeOpen;
        public const int ACK_INVADE_OPEN = (int)NET_ID_DEFINE.ID.AckInvadeOpen;
        public const int REQ_INVADE_BASIC_INFO = (int)NET_ID_DEFINE.ID.ReqInvadeBasicInfo;
        public const int ACK_INVADE_BASIC_INFO = (int)NET_ID_DEFINE.ID.AckInvadeBasicInfo;
        public const int REQ_INVADE_BATTLE_GET_GROUND = (int)NET_ID_DEFINE.ID.ReqInvadeGetGround;
        public const int ACK_INVADE_BATTLE_GET_GROUND = (int)NET_ID_DEFINE.ID.AckInvadeGetGround;
        public const int REQ_INVADE_BATTLE_COMMIT_GROUND = (int)NET_ID_DEFINE.ID.ReqInvadeCommitGround;
        public const int ACK_INVADE_BATTLE_COMMIT_GROUND = (int)NET_ID_DEFINE.ID.AckInvadeCommitGround;
        public const int REQ_INVADE_WAVE_INFO = (int)NET_ID_DEFINE.ID.ReqInvadeWaveInfo;
        public const int ACK_INVADE_WAVE_INFO = (int)NET_ID_DEFINE.ID.AckInvadeWaveInfo;
        public const int REQ_INVADE_BATTLE_PREBATTLE = (int)NET_ID_DEFINE.ID.ReqInvadePreBattle;
        public const int ACK_INVADE_BATTLE_PREBATTLE = (int)NET_ID_DEFINE.ID.AckInvadePreBattle;
        public const int REQ_INVADE_FRIEND_AND_RANK = (int)NET_ID_DEFINE.ID.ReqInvadeFriendAndRank;
        public const int ACK_INVADE_FRIEND_AND_RANK = (int)NET_ID_DEFINE.ID.AckInvadeFriendAndRank;
        public const int REQ_INVADE_BATTLE_BUY_ALIVE = (int)NET_ID_DEFINE.ID.ReqInvadeBuyAlive;
        public const int ACK_INVADE_BATTLE_BUY_ALIVE = (int)NET_ID_DEFINE.ID.AckInvadeBuyAlive;
        public const int REQ_INVADE_LEAVE = (int)NET_ID_DEFINE.ID.ReqInvadeLeave;
        public const int ACK_INVADE_LEAVE = (int)NET_ID_DEFINE.ID.AckInvadeLeave;
        public const int REQ_INVADE_ENEMY_EVENT_INFO = (int)NET_ID_DEFINE.ID.ReqInvadeEventInfo;
        public const int ACK_INVADE_ENEMY_EVENT_INFO = (int)NET_ID_DEFINE.ID.AckInvadeEventInfo;
        /// <summary>
        /// ACK_INVADE_WAVE_BOOM and ACK_INVADE_FINISH have no REQ_ constant. They are the only
        /// answers in this class without a request partner.
        /// </summary>
        public const int ACK_INVADE_WAVE_BOOM = (int)NET_ID_DEFINE.ID.AckInvadeWaveBoom;
        public const int ACK_INVADE_FINISH = (int)NET_ID_DEFINE.ID.AckInvadeFinish;
        public const int REQ_INVADE_HERER_DEAD = (int)NET_ID_DEFINE.ID.ReqInvadeHeroDead;
        public const int ACK_INVADE_HERER_DEAD = (int)NET_ID_DEFINE.ID.AckInvadeHeroDead;
        public const int REQ_INVADE_GET_FIGHT_AWARD = (int)NET_ID_DEFINE.ID.ReqInvadeGetFightAward;
        public const int ACK_INVADE_GET_FIGHT_AWARD = (int)NET_ID_DEFINE.ID.AckInvadeGetFightAward;
        public const int REQ_INVADE_GET_FIGHT_AWARD_STATUS = (int)NET_ID_DEFINE.ID.ReqInvadeFightAwardStatus;
        public const int ACK_INVADE_GET_FIGHT_AWARD_STATUS = (int)NET_ID_DEFINE.ID.AckInvadeFightAwardStatus;
    }

    /// <summary>
    /// Trials ids, mostly NG_REQ_ and NG_ACK_ pairs, plus two client-side ids at the end.
    /// NG_ACK_TRIALS_BATTLE_SUBMIT equals EVENT_NET_DATA.MSG_ACK_TRIALS_BATTLE_SUBMIT.
    /// </summary>
    public static class EnumNotifyID
    {
        public const int NG_ACK_ROLES_FORM_INFO = (int)NET_ID_DEFINE.ID.AckRolesFormInfo;
        public const int NG_REQ_TRIALS = (int)NET_ID_DEFINE.ID.ReqTrials;
        public const int NG_ACK_TRIALS = (int)NET_ID_DEFINE.ID.AckTrials;
        public const int NG_REQ_TRIALS_ITEM_DETAIL = (int)NET_ID_DEFINE.ID.ReqTrialsItemDetail;
        public const int NG_ACK_TRIALS_ITEM_DETAIL = (int)NET_ID_DEFINE.ID.AckTrialsItemDetail;
        public const int NG_REQ_TRIALS_STORE_DATA = (int)NET_ID_DEFINE.ID.ReqTrialsStoreData;
        public const int NG_ACK_TRIALS_STORE_DATA = (int)NET_ID_DEFINE.ID.AckTrialsStoreData;
        public const int NG_REQ_TRIAL_SET_CAMP = (int)NET_ID_DEFINE.ID.ReqTrialsSetCamp;
        public const int NG_ACK_TRIAL_SET_CAMP = (int)NET_ID_DEFINE.ID.AckTrialsSetCamp;
        /// <summary>
        /// NG_REQ_TRIALS_RESET takes ReqTrialsRest and NG_REQ_TRIALS_BUY_RELIVE takes ReqBuyRelive.
        /// Neither has an NG_ACK_ constant in this class.
        /// </summary>
        public const int NG_REQ_TRIALS_RESET = (int)NET_ID_DEFINE.ID.ReqTrialsRest;
        public const int NG_REQ_GET_TRIALS_CAMP_HISTORY_LIST = (int)NET_ID_DEFINE.ID.ReqGetTrialsCampHistoryList;
        /// <summary>
        /// The answer member is AckGetTRialsCampHistoryList as it stands in the enum. Its capitals
        /// differ from the request member ReqGetTrialsCampHistoryList, and C# names are
        /// case-sensitive.
        /// </summary>
        public const int NG_ACK_GET_TRIALS_CAMP_HISTORY_LIST = (int)NET_ID_DEFINE.ID.AckGetTRialsCampHistoryList;
        /// <summary>
        /// The open-box pair takes ReqOpenBox and AckOpenBox, members without a Trials prefix. Any
        /// other name that takes these members shares the same ids.
        /// </summary>
        public const int NG_REQ_TRIAL_OPEN_BOX = (int)NET_ID_DEFINE.ID.ReqOpenBox;
        public const int NG_ACK_TRIAL_OPEN_BOX = (int)NET_ID_DEFINE.ID.AckOpenBox;
        public const int NG_REQ_TRIALS_BUY_RELIVE = (int)NET_ID_DEFINE.ID.ReqBuyRelive;
        public const int NG_REQ_TRIALS_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.ReqTrialsBattleGround;
        public const int NG_ACK_TRIALS_BATTLE_GROUND = (int)NET_ID_DEFINE.ID.AckTrialsBattleGround;
        public const int NG_REQ_TRIALS_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.ReqTrialsBattleSubmit;
        public const int NG_ACK_TRIALS_BATTLE_SUBMIT = (int)NET_ID_DEFINE.ID.AckTrialsBattleSubmit;
        public const int NG_REQ_TRIALS_RELIVE_HERO = (int)NET_ID_DEFINE.ID.ReqTrialsReliveHero;
        public const int NG_ACK_TRIALS_RELIVE_HERO = (int)NET_ID_DEFINE.ID.AckTrialsReliveHero;
        public const int NG_REQ_TRIALS_SWEET = (int)NET_ID_DEFINE.ID.ReqTrialsSweet;
        public const int NG_ACK_TRIALS_SWEET = (int)NET_ID_DEFINE.ID.AckTrialsSweet;
        /// <summary>
        /// LOOT_ERRNOT_MSG and NG_ACK_TRIALS_BATTLE_RESULT are client-side.
        /// NG_ACK_TRIALS_BATTLE_RESULT is a different number from the server answer
        /// NG_ACK_TRIALS_BATTLE_SUBMIT.
        /// </summary>
        public const int LOOT_ERRNOT_MSG = 0x7F0010; // client-side notification
        public const int NG_ACK_TRIALS_BATTLE_RESULT = 0x7F0011; // client-side notification
    }

    /// <summary>
    /// Role-form, sign-up, race, group, fight-report and betting ids. CLT2PK_REQ names take Req
    /// members and W2S_CLT2PK_ACK names take Ack members, with the exception on the second line.
    /// </summary>
    public static class ProtocolVar
    {
        public const int PROTOCOL_ID_GET_ROLE_FORMS_INFO_INIT = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo;
        /// <summary>
        /// Despite REQ in its name, PROTOCOL_ID_CLT2PK_REQ_FORMS_INIT takes AckRoleFormsInfo, an
        /// answer. It is the partner of PROTOCOL_ID_GET_ROLE_FORMS_INFO_INIT above.
        /// </summary>
        public const int PROTOCOL_ID_CLT2PK_REQ_FORMS_INIT = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo;
        public const int PROTOCOL_ID_CLT2PK_REQ_PROGRESS = (int)NET_ID_DEFINE.ID.ReqProgress;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_PROGRESS = (int)NET_ID_DEFINE.ID.AckProgress;
        /// <summary>
        /// The sign-up pair takes ReqSingUp and AckSingUp as they stand in the enum. The DOBET and
        /// HEROBET pair below takes ReqBetDo and AckBetDo.
        /// </summary>
        public const int PROTOCOL_ID_CLT2PK_REQ_SIGNUP = (int)NET_ID_DEFINE.ID.ReqSingUp;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_SIGNUP = (int)NET_ID_DEFINE.ID.AckSingUp;
        public const int PROTOCOL_ID_CLT2PK_REQ_RACE1_SUMMARY = (int)NET_ID_DEFINE.ID.ReqRace1Summary;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_SUMMARY = (int)NET_ID_DEFINE.ID.AckRace1Summary;
        public const int PROTOCOL_ID_CLT2PK_REQ_LASTINFO = (int)NET_ID_DEFINE.ID.ReqLastInfo;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_LASTINFO = (int)NET_ID_DEFINE.ID.AckLastInfo;
        public const int PROTOCOL_ID_CLT2PK_REQ_RACE1_RANK = (int)NET_ID_DEFINE.ID.ReqRace1Rank;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_RACE1_RANK = (int)NET_ID_DEFINE.ID.AckRace1Rank;
        public const int PROTOCOL_ID_CLT2PK_REQ_GROUP_INFO = (int)NET_ID_DEFINE.ID.ReqGroupInfo;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_INFO = (int)NET_ID_DEFINE.ID.AckGroupInfo;
        public const int PROTOCOL_ID_CLT2PK_REQ_GROUP_USER_LOG = (int)NET_ID_DEFINE.ID.ReqUserLog;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_GROUP_USER_LOG = (int)NET_ID_DEFINE.ID.AckUserLog;
        public const int PROTOCOL_ID_CLT2PK_REQ_FIGHT_REPORT = (int)NET_ID_DEFINE.ID.ReqFightReport;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_FIGHT_REPORT = (int)NET_ID_DEFINE.ID.AckFightReport;
        public const int PROTOCOL_ID_CLT2PK_REQ_DOBET = (int)NET_ID_DEFINE.ID.ReqBetDo;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_HEROBET = (int)NET_ID_DEFINE.ID.AckBetDo;
        public const int PROTOCOL_ID_CLT2PK_REQ_BETINFO = (int)NET_ID_DEFINE.ID.ReqBetInfo;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_BETINFO = (int)NET_ID_DEFINE.ID.AckBetInfo;
        public const int PROTOCOL_ID_CLT2PK_REQ_BETCHANGE = (int)NET_ID_DEFINE.ID.ReqBetChange;
        public const int PROTOCOL_ID_W2S_CLT2PK_ACK_BETCHANGE = (int)NET_ID_DEFINE.ID.AckBetChange;
    }

    /// <summary>
    /// Role-forms, snow quiz, exp-shop and extract-gift ids. NG_REQ_ and GMSG_AS_ names take
    /// requests; NG_ACK_ and GMSG_SA_ names take answers.
    /// </summary>
    public static class GMsgID
    {
        public const int NG_REQ_FORMS_INFO = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo;
        public const int NG_ACK_REQ_FORMS_INFO = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo;
        public const int NG_REQ_SNOW_BASE_INFO = (int)NET_ID_DEFINE.ID.ReqSnowBaseInfo;
        public const int NG_ACK_SNOW_BASE_INFO = (int)NET_ID_DEFINE.ID.AckSnowBaseInfo;
        public const int NG_REQ_SNOW_START_QUESTION = (int)NET_ID_DEFINE.ID.ReqSnowStartQuestion;
        public const int NG_ACK_SNOW_START_QUESTION = (int)NET_ID_DEFINE.ID.AckSnowStartQuestion;
        public const int NG_REQ_SNOW_ANW_QUESTION = (int)NET_ID_DEFINE.ID.ReqSnowAwsQuestion;
        public const int NG_ACK_SNOW_ANW_QUESTION = (int)NET_ID_DEFINE.ID.AckSnowAwsQuestion;
        public const int NG_REQ_SNOW_REPORT_QUES = (int)NET_ID_DEFINE.ID.ReqSnowReportQues;
        /// <summary>
        /// NG_ACK_SNOW_START takes AckSnowReportQues, the answer to NG_REQ_SNOW_REPORT_QUES. It is
        /// not the answer to NG_REQ_SNOW_START_QUESTION, which is NG_ACK_SNOW_START_QUESTION.
        /// </summary>
        public const int NG_ACK_SNOW_START = (int)NET_ID_DEFINE.ID.AckSnowReportQues;
        public const int NG_REQ_SNOW_GET_RANK = (int)NET_ID_DEFINE.ID.ReqSnowRank;
        public const int NG_ACK_SNOW_GET_RANK = (int)NET_ID_DEFINE.ID.AckSnowRank;
        public const int NG_REQ_SNOW_EXPSHOP_INFO = (int)NET_ID_DEFINE.ID.ReqExpShopInfo;
        public const int NG_ACK_SNOW_EXPSHOP_INFO = (int)NET_ID_DEFINE.ID.AckExpShopInfo;
        public const int NG_REQ_EXPSHOPING = (int)NET_ID_DEFINE.ID.ReqExpShoping;
        public const int NG_ACK_EXPSHOPING = (int)NET_ID_DEFINE.ID.AckExpShoping;
        /// <summary>
        /// The extract-gift ids take ID_GST-prefixed members: base info, selection and reset, each
        /// as an AS request followed by an SA answer.
        /// </summary>
        public const int GMSG_AS_EXTGiftINFO = (int)NET_ID_DEFINE.ID.ID_GSTReqExtractGiftBaseInfo;
        public const int GMSG_SA_EXTGiftINFO = (int)NET_ID_DEFINE.ID.ID_GSTAckExtractGiftBaseInfo;
        public const int GMSG_AS_REQEXTGIFTSEL = (int)NET_ID_DEFINE.ID.ID_GSTReqExtractGift;
        public const int GMSG_SA_REQEXTGIFTSEL = (int)NET_ID_DEFINE.ID.ID_GSTAckExtractGift;
        public const int GMSG_AS_REQEXTGIFTRESET = (int)NET_ID_DEFINE.ID.ID_GSTReqExtractGiftRst;
        public const int GMSG_SA_REQEXTGIFTRESET = (int)NET_ID_DEFINE.ID.ID_GSTAckExtractGiftRst;
        /// <summary>
        /// This is the client-side id for refreshing main-scene activity information; the server
        /// sends nothing under it.
        /// </summary>
        public const int REFRESH_MAINSCENE_ACTIVE_IMFORMATION = 0x7F0012; // client-side notification
    }

    /// <summary>
    /// Requests for PvE rooms, matching, grounds, awards and summaries. Each has a partner in RES
    /// with the same suffix after REQ_ or RES_.
    /// </summary>
    public static class REQ
    {
        public const int REQ_GS_PVE_ROOM_CREATE = (int)NET_ID_DEFINE.ID.ReqRoomCreate;
        public const int REQ_GS_PVE_ROOM_LIST = (int)NET_ID_DEFINE.ID.ReqRoomList;
        public const int REQ_GS_PVE_ROOM_JOIN = (int)NET_ID_DEFINE.ID.ReqRoomJoin;
        public const int REQ_GS_PVE_ROOM_READY = (int)NET_ID_DEFINE.ID.ReqRoomReady;
        public const int REQ_GS_PVE_MATCH_INFO = (int)NET_ID_DEFINE.ID.ReqMatchInfo;
        public const int REQ_GS_PVE_ROOM_KICK = (int)NET_ID_DEFINE.ID.ReqKickMember;
        public const int REQ_GS_PVE_ROOM_INFO = (int)NET_ID_DEFINE.ID.ReqRoomInfo;
        public const int REQ_GS_PVE_ROOM_LEAVE = (int)NET_ID_DEFINE.ID.ReqRoomLeave;
        public const int REQ_GS_PVE_GET_GROUND = (int)NET_ID_DEFINE.ID.ReqGetGround;
        public const int REQ_GS_PVE_COMMIT_GROUND = (int)NET_ID_DEFINE.ID.ReqCommitGround;
        public const int REQ_GS_PVE_RESET = (int)NET_ID_DEFINE.ID.ReqReset;
        public const int REQ_GS_PVE_BASEINFO_INFO = (int)NET_ID_DEFINE.ID.ReqBasicInfo;
        public const int REQ_GS_PVE_MONSTER_DETAIL = (int)NET_ID_DEFINE.ID.ReqMonsterDetail;
        public const int REQ_GS_PVE_AWARD = (int)NET_ID_DEFINE.ID.ReqGetAward;
        public const int REQ_GS_PVE_ROOM_SUMMARY = (int)NET_ID_DEFINE.ID.ReqRoomSummary;
        public const int REQ_GS_PVE_GIVEUP_AWARD = (int)NET_ID_DEFINE.ID.ReqGiveUpAward;
    }

    /// <summary>
    /// Answers matching REQ by suffix, plus five with no REQ partner: LOCK_TARGET, RELEASE_TARGET,
    /// FIRST_AWARD, POSS_BOSS and CHALLENGE_DEL.
    /// </summary>
    public static class RES
    {
        public const int RES_GS_PVE_ROOM_CREATE = (int)NET_ID_DEFINE.ID.AckRoomCreate;
        public const int RES_GS_PVE_ROOM_LIST = (int)NET_ID_DEFINE.ID.AckRoomList;
        public const int RES_GS_PVE_ROOM_JOIN = (int)NET_ID_DEFINE.ID.AckRoomJoin;
        public const int RES_GS_PVE_ROOM_READY = (int)NET_ID_DEFINE.ID.AckRoomReady;
        public const int RES_GS_PVE_MATCH_INFO = (int)NET_ID_DEFINE.ID.AckMatchInfo;
        public const int RES_GS_PVE_ROOM_KICK = (int)NET_ID_DEFINE.ID.AckKickMember;
        public const int RES_GS_PVE_ROOM_INFO = (int)NET_ID_DEFINE.ID.AckRoomInfo;
        public const int RES_GS_PVE_ROOM_LEAVE = (int)NET_ID_DEFINE.ID.AckRoomLeave;
        public const int RES_GS_PVE_GET_GROUND = (int)NET_ID_DEFINE.ID.AckGetGround;
        public const int RES_GS_PVE_COMMIT_GROUND = (int)NET_ID_DEFINE.ID.AckCommitGround;
        public const int RES_GS_PVE_RESET = (int)NET_ID_DEFINE.ID.AckReset;
        public const int RES_GS_PVE_LOCK_TARGET = (int)NET_ID_DEFINE.ID.AckLockTarget;
        public const int RES_GS_PVE_RELEASE_TARGET = (int)NET_ID_DEFINE.ID.AckReleaseTarget;
        public const int RES_GS_PVE_BASEINFO_INFO = (int)NET_ID_DEFINE.ID.AckBasicInfo;
        public const int RES_GS_PVE_MONSTER_DETAIL = (int)NET_ID_DEFINE.ID.AckMonsterDetail;
        public const int RES_GS_PVE_AWARD = (int)NET_ID_DEFINE.ID.AckGetAward;
        public const int RES_GS_PVE_FIRST_AWARD = (int)NET_ID_DEFINE.ID.AckFirstAward;
        /// <summary>
        /// RES_GS_PVE_POSS_BOSS takes AckPassBoss and RES_GS_PVE_CHALLENGE_DEL takes
        /// AckAdvanceRoomDel. Search by these members when tracing them.
        /// </summary>
        public const int RES_GS_PVE_POSS_BOSS = (int)NET_ID_DEFINE.ID.AckPassBoss;
        public const int RES_GS_PVE_ROOM_SUMMARY = (int)NET_ID_DEFINE.ID.AckRoomSummary;
        public const int RES_GS_PVE_GIVEUP_AWARD = (int)NET_ID_DEFINE.ID.AckGiveUpAward;
        public const int RES_GS_PVE_CHALLENGE_DEL = (int)NET_ID_DEFINE.ID.AckAdvanceRoomDel;
    }

    /// <summary>
    /// Activity-list and active-shop ids. The two list constants take Ack members with no request
    /// here. The shop ids are Req/Ack pairs whose names differ only by Req at the start.
    /// </summary>
    public static class ProtocolIdentifier
    {
        public const int CMD_GetActivityList = (int)NET_ID_DEFINE.ID.AckGetActivityList;
        public const int CMD_GetActiveFightStartList = (int)NET_ID_DEFINE.ID.AckGetActiveFightStarList;
        public const int CMD_ReqActiveShopInfo = (int)NET_ID_DEFINE.ID.ReqActiveShopInfo;
        public const int CMD_ActiveShopInfo = (int)NET_ID_DEFINE.ID.AckActiveShopInfo;
        public const int CMD_ReqActiveShopping = (int)NET_ID_DEFINE.ID.ReqActiveShopping;
        public const int CMD_ActiveShopping = (int)NET_ID_DEFINE.ID.AckActiveShopping;
    }

    /// <summary>
    /// The request and answer for role-forms info lists. These are the same two numbers named in
    /// GlobalSendNotification, PRO_GSPROTOCAL, ProtocolVar and GMsgID.
    /// </summary>
    public static class RoleFormsInfoProto
    {
        public const int REQ_ROLE_FORMS_INFO_LIST = (int)NET_ID_DEFINE.ID.ReqRoleFormsInfo;
        public const int ACK_ROLE_FORMS_INFO_LIST = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo;
    }

    /// <summary>
    /// MSGHEAD_CREATEAVATOR_ID takes AckCreateRole, the answer to MsgID.MsgIDReqCreateRoleCS. The
    /// check-role-name id that follows is client-side despite REQ in its name.
    /// </summary>
    public static class GameClientSendProtecalEnums
    {
        public const int MSGHEAD_CREATEAVATOR_ID = (int)NET_ID_DEFINE.ID.AckCreateRole;
        public const int CLSENDPROTOCAL_REQ_CHECKROLENAME_ID = 0x7F0013; // client-side notification
    }

    /// <summary>
    /// Answers to the lobby login and account-registration requests named in MsgID.
    /// </summary>
    public static class LobbyServerSendProtocol
    {
        public const int CLLOBBY_SENDPROTECOL_LOGIN_ID = (int)NET_ID_DEFINE.ID.AckMsgLoginLobby;
        public const int CLLOBBY_SENDPROTECOL_REGIST_ID = (int)NET_ID_DEFINE.ID.AckMsgRegisterAccount;
    }

    /// <summary>
    /// LOGINGAME takes AckLoginGame, the same number as MsgID.MsgIDReqForceLogin. MSGHEAD_ANTI is
    /// client-side.
    /// </summary>
    public static class LobbyClientSendProtecalEnums
    {
        public const int LOGINGAME = (int)NET_ID_DEFINE.ID.AckLoginGame;
        public const int MSGHEAD_ANTI = 0x7F0014; // client-side notification
    }

    /// <summary>
    /// REQ_SERVERLIST and REQ_SERVERLIST_FAILD are plain literals, not taken from NET_ID_DEFINE.ID.
    /// They stay fixed when the enum is renumbered, and whether either equals an enum value depends
    /// only on NET_ID_DEFINE.ID. REQ_LOGIN_NOTICE is a client-side id.
    /// </summary>
    public static class ProtocolIdentifiers
    {
        public const int REQ_SERVERLIST = 4096;
        public const int REQ_SERVERLIST_FAILD = 4097;
        public const int REQ_LOGIN_NOTICE = 0x7F0015; // client-side notification
    }

    /// <summary>
    /// Chat, blacklist and system-notify ids, all taking Ack or ID_GSTNotify members. No request
    /// ids appear here; names containing REQ or GET, such as LGTELLCHATUC_OP_REQ_ADD_BLACK, still
    /// take Ack members.
    /// </summary>
    public static class SendMsgID
    {
        public const int LGTELLCHAT_OP_GET_CHATPRIVATE = (int)NET_ID_DEFINE.ID.AckChatLog;
        public const int LGTELLCHATUC_OP_GET_CHATUC_ROLEINFO = (int)NET_ID_DEFINE.ID.AckChatInfo;
        public const int LGTELLCHATUC_OP_REQ_ADD_BLACK = (int)NET_ID_DEFINE.ID.AckAddBlack;
        public const int LGTELLCHATUC_OP_REQ_DEL_BLACK = (int)NET_ID_DEFINE.ID.AckDelBlack;
        public const int GSTINFORM_OP_NOTIFY_CHAT = (int)NET_ID_DEFINE.ID.ID_GSTNotifyChat;
        public const int LGTELLCHATUC_OP_REQ_CHAT = (int)NET_ID_DEFINE.ID.AckChat;
        public const int LGTELLCHATUC_OP_GET_BLACK_LIST = (int)NET_ID_DEFINE.ID.AckBlackList;
        public const int GSTINFORM_OP_NOTIFY_SYSTEM_INFO = (int)NET_ID_DEFINE.ID.ID_GSTNotifySystem;
        public const int GSTINFORM_OP_NOTIFY_ST_MSG = (int)NET_ID_DEFINE.ID.ID_GSTNotifyMsg;
        /// <summary>
        /// NGTELLCHATUC_OP_GET_CHAT_LEGION takes AckLeagueChatLog, a separate member from
        /// AckChatLog used by LGTELLCHAT_OP_GET_CHATPRIVATE.
        /// </summary>
        public const int NGTELLCHATUC_OP_GET_CHAT_LEGION = (int)NET_ID_DEFINE.ID.AckLeagueChatLog;
    }

    /// <summary>
    /// Hero, fashion, gift, bag and fragment answer ids, plus five client-side ids at the end. Most
    /// requests are in MIDGS.MIDHero, matched by enum member; for example, NGAckFashionICon answers
    /// MIDHero.ReqFashionData through the FashionIdList members.
    /// </summary>
    public static class UIEvent
    {
        public const int NGAckHeroList = (int)NET_ID_DEFINE.ID.AckHeroList;
        public const int NGAckHeroLevelUp = (int)NET_ID_DEFINE.ID.AckHeroLevelUp;
        /// <summary>
        /// NGAckAddHero and NGAckDelHero take GSTNotifyAddHero and GSTNotifyDelHero, notification
        /// members with no request in MIDGS.
        /// </summary>
        public const int NGAckAddHero = (int)NET_ID_DEFINE.ID.GSTNotifyAddHero;
        public const int NGAckDelHero = (int)NET_ID_DEFINE.ID.GSTNotifyDelHero;
        public const int NGAckHeroStarUp = (int)NET_ID_DEFINE.ID.AckHeroStarUp;
        public const int NGAckFightSoulLevelUp = (int)NET_ID_DEFINE.ID.AckHeroFightSoulUpLevel;
        public const int NGAckFashionBuyInfo = (int)NET_ID_DEFINE.ID.AckHeroFashionInfo;
        public const int NGAckBuyHeroFashion = (int)NET_ID_DEFINE.ID.AckBuyHeroFashion;
        public const int NGAckWearHeroFashion = (int)NET_ID_DEFINE.ID.AckWearHeroFashion;
        public const int NGAckFashionICon = (int)NET_ID_DEFINE.ID.AckFashionIdList;
        public const int NGAckGiftLevelUp = (int)NET_ID_DEFINE.ID.AckGiftLevelUp;
        public const int NGAckHeroEvolve = (int)NET_ID_DEFINE.ID.AckHeroEvolve;
        public const int NGAckGiftAutoLevelUp = (int)NET_ID_DEFINE.ID.AckGiftAutoLevelUp;
        public const int NGAckTalentLevelUp = (int)NET_ID_DEFINE.ID.AckTalentLevelUp;
        public const int NGAckHeroAwake = (int)NET_ID_DEFINE.ID.AckHeroAwake;
        public const int NGAckHeroRebirth = (int)NET_ID_DEFINE.ID.AckHeroRebirth;
        public const int NGAckHeroArmsLevelUp = (int)NET_ID_DEFINE.ID.AckHeroArmsLevelUp;
        public const int NGAckHeroArmsSkillSel = (int)NET_ID_DEFINE.ID.AckHeroArmsSkillSel;
        public const int NGAckBagList = (int)NET_ID_DEFINE.ID.AckBagItems;
        /// <summary>
        /// UIEvent.ReqAckChangeFragConvert takes AckChangeFragConvert.
        /// MIDGS.MIDCommon.ReqAckChangeFragConvert has the same member name but takes
        /// ReqChangeFragConvert, so the two must be referenced with their class names.
        /// </summary>
        public const int ReqAckChangeFragConvert = (int)NET_ID_DEFINE.ID.AckChangeFragConvert;
        /// <summary>
        /// The five ids from here are client-side, so no server message reaches handlers keyed on
        /// them.
        /// </summary>
        public const int NGAckArtifactloadList = 0x7F0016; // client-side notification
        public const int NGAckFragRelicsNty = 0x7F0017; // client-side notification
        public const int NGAckStarChangeNty = 0x7F0018; // client-side notification
        public const int NGRspScourEquip = 0x7F0019; // client-side notification
        public const int UPDATE_TYPE_BUTTON = 0x7F001A; // client-side notification
    }

    /// <summary>
    /// Friend and employ ids as enum members rather than int constants. Passing one where an int id
    /// is expected, or comparing it with an int id, needs an explicit cast, because C# does not
    /// convert enum values to int implicitly. Each member still takes its value from
    /// NET_ID_DEFINE.ID.
    /// </summary>
    public enum CommandID
    {
        CMD_MSG_FRIEND_REQ_DATA = (int)NET_ID_DEFINE.ID.ReqFriendData,
        CMD_MSG_FRIEND_ACK_DATA = (int)NET_ID_DEFINE.ID.AckFriendData,
        CMD_MSG_FRIEND_REQ_GETREFS = (int)NET_ID_DEFINE.ID.ReqFriendGetrefs,
        CMD_MSG_FRIEND_ACK_GETREFS = (int)NET_ID_DEFINE.ID.AckFriendGetrefs,
        CMD_MSG_FRIEND_REQ_PAYREFS = (int)NET_ID_DEFINE.ID.ReqFriendPayrefs,
        CMD_MSG_FRIEND_ACK_PAYREFS = (int)NET_ID_DEFINE.ID.AckFriendPayrefs,
        CMD_MSG_FRIEND_REQ_INVITE = (int)NET_ID_DEFINE.ID.ReqFriendInvite,
        CMD_MSG_FRIEND_ACK_INVITE = (int)NET_ID_DEFINE.ID.AckFriendInvite,
        CMD_MSG_FRIEND_REQ_REPLY = (int)NET_ID_DEFINE.ID.ReqFriendReply,
        CMD_MSG_FRIEND_ACK_REPLY = (int)NET_ID_DEFINE.ID.AckFriendReply,
        CMD_MSG_FRIEND_REQ_DELETE = (int)NET_ID_DEFINE.ID.ReqFriendDelete,
        CMD_MSG_FRIEND_ACK_DELETE = (int)NET_ID_DEFINE.ID.AckFriendDelete,
        CMD_MSG_FRIEND_REQ_LOAD = (int)NET_ID_DEFINE.ID.ReqFriendLoad,
        /// <summary>
        /// CMD_MSG_FRIEND_NTY_LOAD takes AckFriendLoad, the answer to CMD_MSG_FRIEND_REQ_LOAD,
        /// although its name says NTY. The NTY members below take the Ntf-suffixed members instead.
        /// </summary>
        CMD_MSG_FRIEND_NTY_LOAD = (int)NET_ID_DEFINE.ID.AckFriendLoad,
        CMD_MSG_FRIEND_REQ_RECVS = (int)NET_ID_DEFINE.ID.ReqFriendRecvs,
        CMD_MSG_FRIEND_ACK_RECVS = (int)NET_ID_DEFINE.ID.AckFriendRecvs,
        CMD_MSG_FRIEND_REQ_SEARCH = (int)NET_ID_DEFINE.ID.ReqFriendSearch,
        CMD_MSG_FRIEND_ACK_SEARCH = (int)NET_ID_DEFINE.ID.AckFriendSearch,
        CMD_MSG_FRIEND_NTY_INVITE = (int)NET_ID_DEFINE.ID.FriendInviteNtf,
        CMD_MSG_FRIEND_NTY_NEW = (int)NET_ID_DEFINE.ID.FriendNewNtf,
        CMD_MSG_FRIEND_NTY_REFUSE = (int)NET_ID_DEFINE.ID.FriendRefuseNtf,
        CMD_MSG_FRIEND_NTY_STATUS = (int)NET_ID_DEFINE.ID.FriendStatusNtf,
        CMD_MSG_FRIEND_NTY_DELETE = (int)NET_ID_DEFINE.ID.FriendDeleteNtf,
        CMD_MSG_FRIEND_NTY_DATA = (int)NET_ID_DEFINE.ID.FriendDataNtf,
        CMD_MSG_FRIEND_NTY_REFS = (int)NET_ID_DEFINE.ID.FriendRefsNtf,
        CMD_MSG_FRIEND_NTY_RESET = (int)NET_ID_DEFINE.ID.FriendResetNtf,
        CMD_MSG_EMPLOY_REQ_DATA = (int)NET_ID_DEFINE.ID.ReqEmployData,
        CMD_MSG_EMPLOY_ACK_DATA = (int)NET_ID_DEFINE.ID.AckEmployData,
        CMD_MSG_EMPLOY_REQ_CHANGE = (int)NET_ID_DEFINE.ID.ReqEmployChange,
        CMD_MSG_EMPLOY_ACK_CHANGE = (int)NET_ID_DEFINE.ID.AckEmployChange,
        CMD_MSG_EMPLOY_REQ_OBSERVE = (int)NET_ID_DEFINE.ID.ReqEmployObserve,
        CMD_MSG_EMPLOY_ACK_OBSERVE = (int)NET_ID_DEFINE.ID.AckEmployObserve,
        CMD_MSG_EMPLOY_REQ_FORM = (int)NET_ID_DEFINE.ID.ReqEmployForm,
        CMD_MSG_EMPLOY_ACK_FORM = (int)NET_ID_DEFINE.ID.AckEmployForm,
        /// <summary>
        /// CMD_MSG_EMPLOY_NTY_LOAD takes NtyEmployResetAck, which has no EMPLOY_REQ partner here.
        /// </summary>
        CMD_MSG_EMPLOY_NTY_LOAD = (int)NET_ID_DEFINE.ID.NtyEmployResetAck,
    }

    /// <summary>
    /// Request ids grouped by feature in nested static classes, read as MIDGS.MIDHero.ReqHeroList
    /// and so on. Their answers live in UIEvent and ProtoConstant.
    /// </summary>
    public static class MIDGS
    {
        /// <summary>
        /// Each request here maps to the UIEvent answer built on the same enum stem. For example,
        /// ReqFightSoulLevelUp takes ReqHeroFightSoulUpLevel and UIEvent.NGAckFightSoulLevelUp
        /// takes AckHeroFightSoulUpLevel.
        /// </summary>
        public static class MIDHero
        {
            public const int ReqHeroList = (int)NET_ID_DEFINE.ID.ReqHeroList;
            public const int ReqHeroLevelUp = (int)NET_ID_DEFINE.ID.ReqHeroLevelUp;
            public const int ReqHeroStarUp = (int)NET_ID_DEFINE.ID.ReqHeroStarUp;
            public const int ReqFightSoulLevelUp = (int)NET_ID_DEFINE.ID.ReqHeroFightSoulUpLevel;
            public const int ReqFashionBuyInfo = (int)NET_ID_DEFINE.ID.ReqHeroFashionInfo;
            public const int ReqBuyFashion = (int)NET_ID_DEFINE.ID.ReqBuyHeroFashion;
            public const int ReqWearFashion = (int)NET_ID_DEFINE.ID.ReqWearHeroFashion;
            public const int ReqFashionData = (int)NET_ID_DEFINE.ID.ReqFashionIdList;
            public const int ReqGiftLevelUp = (int)NET_ID_DEFINE.ID.ReqGiftLevelUp;
            public const int ReqHeroEvolve = (int)NET_ID_DEFINE.ID.ReqHeroEvolve;
            public const int ReqGiftAutoLevelUp = (int)NET_ID_DEFINE.ID.ReqGiftAutoLevelUp;
            public const int ReqTalentLevelUp = (int)NET_ID_DEFINE.ID.ReqTalentLevelUp;
            public const int ReqHeroAwake = (int)NET_ID_DEFINE.ID.ReqHeroAwake;
            public const int ReqHeroRebirth = (int)NET_ID_DEFINE.ID.ReqHeroRebirth;
            public const int ReqHeroArmsLevelUp = (int)NET_ID_DEFINE.ID.ReqHeroArmsLevelUp;
            public const int ReqHeroArmsSkillSel = (int)NET_ID_DEFINE.ID.ReqHeroArmsSkillSel;
        }

        public static class MIDCommon
        {
            /// <summary>
            /// This has the same member name as UIEvent.ReqAckChangeFragConvert but holds the
            /// request id, ReqChangeFragConvert.
            /// </summary>
            public const int ReqAckChangeFragConvert = (int)NET_ID_DEFINE.ID.ReqChangeFragConvert;
        }

        public static class MIDEquip
        {
            /// <summary>
            /// This is the request for ProtoConstant.MSG_ACK_EQUIP_AUTOSTRENGTH.
            /// </summary>
            public const int ReqEquipAutoStrengthen = (int)NET_ID_DEFINE.ID.ReqEquipAutoStrength;
        }
    }

    /// <summary>
    /// Nested static classes, read as PB.sys.CsCode and PB.sys.System, that give top-arena and role
    /// answer ids under a dotted path.
    /// </summary>
    public static class PB
    {
        public static class sys
        {
            /// <summary>
            /// Top-arena answers and two role aliases. MSG_NG_ACK_ROLE_SHOW_INFO_LIST equals the
            /// other AckRolesShowInfo names, and MSG_NG_ACK_ROLE_FORMS_INFO equals the other
            /// AckRoleFormsInfo names.
            /// </summary>
            public static class CsCode
            {
                public const int MSG_NG_ACK_ROLE_SHOW_INFO_LIST = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
                public const int MSG_NG_ACK_ROLE_FORMS_INFO = (int)NET_ID_DEFINE.ID.AckRoleFormsInfo;
                public const int MSG_NG_ACK_TOP_ARENA_SELF_INFO = (int)NET_ID_DEFINE.ID.TopArenaAckSelfInfo;
                public const int MSG_NG_ACK_TOP_ARENA_TEAM_INFO = (int)NET_ID_DEFINE.ID.TopArenaAckTeamInfo;
                public const int MSG_NG_ACK_TOP_ARENA_SAVE_TEAM_INFO = (int)NET_ID_DEFINE.ID.TopArenaAckSaveTeamInfo;
                public const int MSG_NG_ACK_TOP_ARENA_TARGET = (int)NET_ID_DEFINE.ID.TopArenaAckTarget;
                public const int MSG_NG_ACK_TOP_ARENA_FIGHT_TARGET = (int)NET_ID_DEFINE.ID.TopArenaAckFightTarget;
                public const int MSG_NG_ACK_TOP_ARENA_RAMK = (int)NET_ID_DEFINE.ID.TopArenaAckRank;
                public const int MSG_NG_ACK_TOP_ARENA_FIGHT_LOG = (int)NET_ID_DEFINE.ID.TopArenaAckFightLog;
                public const int MSG_NG_ACK_TOP_ARENA_SAVE_SELF_NOTIFY = (int)NET_ID_DEFINE.ID.TopArenaAckSaveSelfNotify;
                public const int MSG_NG_ACK_TOP_ARENA_FIGHT_REPORT = (int)NET_ID_DEFINE.ID.TopArenaAckFightReport;
                public const int MSG_NG_ACK_TOP_ARENA_HEROCION = (int)NET_ID_DEFINE.ID.TopArenaAckHeroCoin;
                /// <summary>
                /// This takes AckTopArenaBuyFightCount, whose name puts TopArena after Ack, unlike
                /// the TopArenaAck members above.
                /// </summary>
                public const int MSG_NG_ACK_TOP_ARENA_BUY_COUNT = (int)NET_ID_DEFINE.ID.AckTopArenaBuyFightCount;
            }

            /// <summary>
            /// Inside PB.sys and the classes nested in it, the simple name System resolves to this
            /// class, not to the .NET System namespace. Code placed there must write global::System
            /// to reach types such as System.String.
            /// </summary>
            public static class System
            {
                /// <summary>
                /// TOP_ARENA takes eMsgType.NETMSG_COMMON, a member of a different enum from every
                /// other id in this file. Its value therefore follows eMsgType, and it is not an
                /// entry in the NET_ID_DEFINE.ID id space.
                /// </summary>
                public const int TOP_ARENA = (int)eMsgType.NETMSG_COMMON;
            }
        }
    }
}
