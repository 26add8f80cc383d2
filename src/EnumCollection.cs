/// <summary>
/// Groups shared enums and plain data structs: server module ids mixed with message ids, red-dot
/// tip ids, UI update ids, gem item states, skill operating modes, skill tip and hero stat records,
/// network events and socket error codes. The types do not reference each other. Several
/// UpdateSytemType values numerically repeat SERVER_MODULE_ID values. The message entries in
/// SERVER_MODULE_ID take their values from NET_ID_DEFINE.ID. Most ids are written in hex so related
/// ids share a prefix.
/// </summary>
public enum SERVER_MODULE_ID
{
    /// <summary>
    /// Module ids put a distinct value in the high byte and zero in the low byte, e.g. hero 0xB100.
    /// The few with a nonzero low byte, 0xCB01 and 0xF201, sit one above a sibling module id.
    /// </summary>
    ID_MODULE_HERO = 0xB100,
    ID_MODULE_ROLE = 0xB200,
    ID_MODULE_BATTLE = 0xB300,
    ID_MODULE_BAG = 0xB400,
    ID_MODULE_EQUIP = 0xB500,
    ID_MODULE_PET = 0xB600,
    ID_MODULE_MOUNT = 0xB700,
    ID_MODULE_FRAG = 0xB800,
    ID_MODULE_MAIL = 0xB900,
    ID_MODULE_CARBON = 0xBA00,
    ID_MODULE_FRIEND = 0xBB00,
    ID_MODULE_SKILL = 0xBC00,
    ID_MODULE_SHOP = 0xBD00,
    ID_MODULE_ARENA = 0xBE00,
    ID_MODULE_TRIALS = 0xBF00,
    ID_MODULE_DBDATA = 0xC000,
    ID_MODULE_GM = 0xC100,
    ID_MODULE_VIP = 0xC200,
    ID_MODULE_RECYCLE = 0xC300,
    ID_MODULE_CAMP = 0xC400,
    ID_MODULE_CAMP_TURN = 0xC500,
    ID_MODULE_CAMP_GRAIN = 0xC600,
    ID_MODULE_CAMP_MINE = 0xC700,
    ID_MODULE_CAMP_THROUGH = 0xC800,
    ID_MODULE_CAMP_BATTLE = 0xC900,
    ID_MODULE_RECRUIT = 0xCA00,
    ID_MODULE_LEAGUE = 0xCB00,
    ID_MODULE_LEAGUE_CARBON = 0xCB01,
    ID_MODULE_LEAGUE_BEAST = 0xCC00,
    ID_MODULE_ACITIVITY_BATTLE = 0xD500,
    ID_MODULE_LEAGUE_FIGHT = 0xDB00,
    ID_MODULE_TOPARENA = 0xDC00,
    ID_MODULE_STAR_FIGHT = 0xF000,
    /// <summary>
    /// Entries are not in numeric order: 0xFC00 here comes before 0xF200 on the next line, so code
    /// must not assume ascending values.
    /// </summary>
    ID_MODULE_TRAVEL_FIGHT = 0xFC00,
    ID_MODULE_LEAGUE_PVE_FIGHT = 0xF200,
    ID_MODULE_LEAGUE_BOSS_FIGHT = 0xF201,
    ID_MODULE_TEAM_BATTLE = 0xF800,
    ID_MODULE_INVADE_BATTLE = 0xFB00,
    /// <summary>
    /// Hex digit case does not change the value: 0xeb00 equals 0xEB00.
    /// </summary>
    ID_MODULE_TOP_MATCH = 0xeb00,
    ID_MODULE_WORLD_BOSS = 0xFa00,
    ID_MODULE_HOME_BATTLE = 0xfd00,	// Home战斗 
    // Message ids under the names CampProxy's interest list uses (NET_ID_DEFINE values).
    SC_NtfSelfCampScore_POINT = (int)NET_ID_DEFINE.ID.NtySelfScore,
    SC_NGAckCampTurnRoll = (int)NET_ID_DEFINE.ID.AckCampTurnRoll,
    SC_NGAckCampTurnOpen = (int)NET_ID_DEFINE.ID.NtyCampTurnRankOpen,
    SC_NGAckCampJoin = (int)NET_ID_DEFINE.ID.AckCampJoin,
    CS_NGReqRolesShowInfo = (int)NET_ID_DEFINE.ID.ReqRolesShowInfo,
    CS_NGAckRolesShowInfo = (int)NET_ID_DEFINE.ID.AckRolesShowInfo,
    CS_NGAckCampRolesNum = (int)NET_ID_DEFINE.ID.AckCampRolesNum,
    SC_NGAckCampActSelfRank2 = (int)NET_ID_DEFINE.ID.AckCampActSelfRank,
    /// <summary>
    /// This entry and the next share one value, as do the two LeaguePveList entries below.
    /// Enum.ToString on such a value may return either name, and a switch cannot list both names as
    /// separate case labels.
    /// </summary>
    SC_NGAckCampActsResult = (int)NET_ID_DEFINE.ID.AckCampActs,
    CS_NGNtyCampActs = (int)NET_ID_DEFINE.ID.AckCampActs,
    CS_NGAckCampCloseActs = (int)NET_ID_DEFINE.ID.AckCampCloseActs,
    CS_NGAckNtySelfTitle = (int)NET_ID_DEFINE.ID.AckSelfTitle,
    CS_NGAckCampFightSelf = (int)NET_ID_DEFINE.ID.AckCampFightSelf,
    CS_NGAckCampFightSelect = (int)NET_ID_DEFINE.ID.AckCampFightSelect,
    CS_NGAckCampFightTarget = (int)NET_ID_DEFINE.ID.AckCampFightTarget,
    CS_NtfCampFightRecord = (int)NET_ID_DEFINE.ID.NtyCampFightRecord,
    CS_NGAckCampFightRecord = (int)NET_ID_DEFINE.ID.AckCampFightRecord,
    CS_NGAckLeaguePveList = (int)NET_ID_DEFINE.ID.AckLeaguePveList,
    SC_NGAckLeaguePveList = (int)NET_ID_DEFINE.ID.AckLeaguePveList,
    SC_NGFightLeaguePve = (int)NET_ID_DEFINE.ID.AckFightLeaguePve,
    SC_NGAckCampActRoleRank = (int)NET_ID_DEFINE.ID.AckCampActRoleRank,
    SC_NGAckCampActCampRank = (int)NET_ID_DEFINE.ID.AckCampActCampRank,
    SC_NGAckCampStreakReward = (int)NET_ID_DEFINE.ID.NtyCampStreakRecord,
    NGAckCampScores = (int)NET_ID_DEFINE.ID.AckCampScores,
    NGAckCampTitles = (int)NET_ID_DEFINE.ID.AckCampTitles,
    // Messages the protocol does not define; ids kept clear of the message and notification ids.
    SC_GETROLE = 0x7D0001,
    CS_NGAckCampInfos = 0x7D0002,
    CS_NGAckRefuseInvite = 0x7D0003,
    SC_CountryCarryOutActSuccess = 0x7D0004,
    SC_CountryCarryOutActFail = 0x7D0005,
    CS_NGAckCampInvade = 0x7D0006,
    CS_NGNtyCampInvadeReward = 0x7D0007,
    CS_NGAckCampFightLeague = 0x7D0008,
    CS_NGAckCampFightPersonal = 0x7D0009,
    CS_NGAckCampSend = 0x7D000A,
    SC_NGAckCampTurnTimeout = 0x7D000B,
}
/// <summary>
/// Tip ids run without a gap from 0xCB00 to 0xCB17, 24 values. Each of the four _UI entries sits
/// one below its plain entry, e.g. FIRSTCHARGE_UI 0xCB10 and FIRSTCHARGE 0xCB11.
/// </summary>
public enum ServerSytemType
{
    MODULE_TIPS_LEAGUE = 0xCB00,//军团红点提示
    MODULE_TIPS_ONLINEREWARD = 0xCB01,
    MODULE_TIPS_PVEBOSS = 0xCB02,
    MODULE_TIPS_VIPSYS = 0xCB03,
    MODULE_TIPS_RECRUITE = 0xCB04,
    MODULE_TIPS_TREASURE = 0xCB05,
    MODULE_TIPS_MALL = 0xCB06,
    MODULE_TIPS_GETSTAR = 0xCB07,
    MODULE_TIPS_ACTIVITY = 0xCB08,
    MODULE_TIPS_FRIEND = 0xCB09,
    MODULE_TIPS_GRAIN = 0xCB0A,
    MODULE_TIPS_CHARGE = 0xCB0B,
    MODULE_TIPS_TASK = 0xCB0C,
    MODULE_TIPS_MAIL = 0xCB0D,
    MODULE_TIPS_ARENA = 0xCB0E,
    MODULE_TIPS_SIGNUP = 0xCB0F,
    MODULE_TIPS_FIRSTCHARGE_UI = 0xCB10,
    MODULE_TIPS_FIRSTCHARGE = 0xCB11,
    MODULE_TIPS_DAYFIRSTCHARGE_UI = 0xCB12,
    MODULE_TIPS_DAYFIRSTCHARGE = 0xCB13,
    MODULE_TIPS_DAYSECONDCHARGE_UI = 0xCB14,
    MODULE_TIPS_DAYSECONDCHARGE = 0xCB15,
    MODULE_TIPS_GIFT_UI = 0xCB16,
    MODULE_TIPS_GIFT = 0xCB17,
}
/// <summary>
/// None is 0, so a default or unset UIGemItemType reads as None.
/// </summary>
public enum UIGemItemType
{
    None = 0,
    Lock = 1,
    Show = 2,
}
/// <summary>
/// Top-level update ids reuse SERVER_MODULE_ID values, e.g. UP_HERO 0xB100 equals ID_MODULE_HERO
/// and UP_EQUIP 0xB500 equals ID_MODULE_EQUIP. Related entries add low bits to that base, as with
/// UP_EQUIP_FORGE 0xB501.
/// </summary>
public enum UpdateSytemType
{
    UP_HERO = 0xB100,//更新英雄
    /// <summary>
    /// Hero update ids stay inside 0xB1xx: evolution is 0xB110, skill through recruit run 0xB120 to
    /// 0xB127, and embattle is 0xB130.
    /// </summary>
    UP_HERO_EVOLUTION = 0xB110,//更新英雄进化
    UP_HERO_SKILL = 0xB120,//更新英雄技能
    UP_HERO_STAR = 0xB121,//更新英雄星级
    UP_HERO_LEVEL = 0xB122,//更新英雄等级
    UI_HERO_TALENT = 0xB123,//更新英雄天赋
    UI_HERO_OFFICE = 0xB124,//更新英雄官职
    UI_HERO_ARMS = 0xB125,//更新英雄兵法
    UI_HERO_TREASURE = 0xB126,//更新英雄宝物
    UI_HERO_RECRUIT = 0xB127,//更新招募的英雄
    UP_EMBATTLE = 0xB130,//更新编阵
    UP_EQUIP = 0xB500,//更新装备
    UP_EQUIP_FORGE = 0xB501,//更新装备锻造
    UP_SKILL = 0xBC00,//更新技能
    UP_BAG = 0xB400,//更新背包
    UP_TASK = 0xCE00,//更新任务列表
    UP_BOUND = 0xCE01,//更新任务红点提示
    UP_NEWEQUIP = 0xdd00,//更装备
    UP_NEWEQUIP_INTENSIFY = 0xdd01,//更装备强化
    UP_NEWEQUIP_STAR = 0xdd02,//更装备升星
    UP_NEWEQUIP_EQUIP = 0xdd03,//更新穿装备
    UP_NEWEQUIP_GEM = 0xdd04,//更新宝石镶嵌
    UP_NEWEQUIP_BOX = 0xdd05,//更新宝石镶嵌
    UP_RECYCLE = 0xC300,//更回收
    UP_SHOP = 0xBD00,//商店
    UP_PVP = 0xBE00,//竞技场
    UP_RECRUIT = 0xCA00,//招兵
    UP_PVE = 0xBA00,//副本
    UP_TTAIL = 0xBF00,//试炼塔
    UP_GUILD = 0xCB00,//公会
    UP_GUILD_ACCEPT = 0xCB01,//公会接收信息
    UP_GUILD_INVADE = 0xCB02,//公会入侵面板
    UP_CAMP = 0xC400,//阵营战
    UP_MOUNT = 0xB700,//坐骑
    UP_MAIL = 0xB900,//邮件
    UP_DAILYTASK = 0xCE10,//每日活跃
    UP_PROMOTIONS = 0xD700,//心境
    UP_VIP = 0xC200,//VIP
    /// <summary>
    /// From here down to UI_HOME the values run from 0xC201 to 0xC219 without a gap, directly above
    /// UP_VIP 0xC200.
    /// </summary>
    UP_HAOLI = 0xC201,//福利
    UP_SIGN = 0xC202,//签到
    UI_FIRSTCHARGR = 0XC203,//首充界面
    UI_FIRSTCHARGRDAY = 0XC204,//天天首充
    UI_WARE_FARE = 0XC205,//超值商店
    UI_ACTIVITY = 0XC206,//限时活动
    UI_TOPARENA = 0XC207,//跨服竞技场
    UI_ACTIVERECRUIT = 0xC208,
    UI_BACKREWARD = 0xC209,
    UI_SEVENTASK = 0xC20A,
    UI_FRIEND = 0XC20B,//好友
    UI_RELICS = 0xC20C,//遗迹
    UI_TalentChooseCard = 0xC20D,//天赋链
    UI_TreasureDrawCard = 0xC20E,//宝物抽卡
    UI_GETSTAR = 0xC20F,//抢夺星星
    UI_TRAVEL = 0xC210,//游历
    UI_EMBATTLE_PROMPT = 0xC211,//编阵提示
    UI_TEAMBATTLE = 0xC212,//组队副本
    UI_APPOINT = 0xC213,//征召
    UI_HEROSOUL = 0xC214,//英雄之魂
    UI_TOPMATCH = 0xC215,//巅峰对决
    UI_WORLDBOSS = 0XC216,//世界
    UI_MINE = 0XC217,//矿脉
    UI_ASEVENTASK = 0XC218,//每日科技红点
    UI_HOME = 0XC219        //阵眼
}
/// <summary>
/// Max gets the value 4, one past RePlay, so it counts the four modes from Auto and can bound a
/// loop or array. None at -1 lies outside that range, and default(SkillOperatorMode) is Auto, not
/// None.
/// </summary>
public enum SkillOperatorMode:int{
    None = -1,
    Auto=0,             //自动战斗
    Manual=1,           //手动战斗
    PVP=2,              //玩家对战
    RePlay=3,           //录像回放
    Max,
}
/// <summary>
/// As a struct, a SkillTip is copied on assignment, and its string fields stay null until they are
/// set.
/// </summary>
public struct SkillTip
{
    public string type;
    public string tip;
    public string icon;
    public string name;
    public string consume;
    public int tid;
}
public struct ShowSkillData
{
    public string icon;     //技能icon图片
    public int tid;         //技能编号
    public string name;     //技能名称
    public string details;  //攻击目标
    public string consume;  //损耗：5%生命
    public string tips;     //技能信息
    public string tipsValue;//技能系数
}
/// <summary>
/// Grade and the five stats hp, patk, pdef, matk and mdef each pair a base field with an add field.
/// Star is a byte, so it holds 0 to 255.
/// </summary>
public struct heroExceedData
{
    public int lv;
    public int grade;
    public int addGrade;
    public int hpBase;
    public int addHpBase;
    public int patkBase;
    public int addPatkBase;
    public int pdefBase;
    public int addPdefBase;
    public int matkBase;
    public int addMatkBase;
    public int mdefBase;
    public int addMdefBase;
    public string astrictLv;
    public int liftSkill;
    public int rawSkill;
    public int giftID;
    public ulong uid;
    public byte star;
}


public enum eNetEvent
{
    EVENT_CONNECT = 0,     // socket 第一次连接初始化之前
    EVENT_RECV = 1,      // 有新数据接收来自于socket 线程
    EVENT_CLOSE = 2,     // 断开连接之前
    EVENT_ERROR = 3,      // 异常情况
    // 对于游戏服务器的连接
    EVENT_CONNECT_GS = 4,      // 游戏服务器的连接已经成功建立
    EVENT_RECV_GS = 5,      // 从游戏服务器接收数据 向游戏发送数据

    EVENT_CLOSE_GS = 6,      // 游戏服务器连接已经断开
    EVENT_ERROR_GS = 7,       // 游戏服务器网络连接异常
    /// <summary>
    /// The two connect-failure events come last, at 8 and 9, one apart in the same order as CONNECT
    /// and CONNECT_GS.
    /// </summary>
    EVENT_CONNECT_FAIL = 8,	//BS网络连接失败（未连接过）
    EVENT_CONNECT_GS_FAIL = 9,	//GM网络连接失败（未连接过）
}
// *** 这部分要保持和 core/comm/eSocketError.h 里的定义一致
enum eSelfDefSocketError
{
    /// <summary>
    /// All three codes are negative, from -3 to -1, so the enum's default value 0 matches no named
    /// member.
    /// </summary>
    RECV_OVERFLOW = -3,			// 游戏服务器网络数据接收缓存区溢出
    SEND_OVERFLOW = -2,		    // 游戏服务器网络数据发送缓存区溢出
    PACKET_ERROR = -1,			// 网络数据组包不正确
}
