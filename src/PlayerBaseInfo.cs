/*
 * Holds one snapshot of the player's base stats and currencies, filled by the constructor from the
 * login init message NGNtyLoginInitInfo. Most fields are copied across, with explicit casts
 * narrowing the protocol values to int. The experience cap for the current level is looked up in
 * DBStore. A name equal to the user id's text is swapped for a localized default. Fields the
 * constructor never assigns, such as talentCoin and guardPower, keep their 0 defaults, and the
 * parameterless constructor leaves every field at its default.
 */
using System;
using UnityEngine;
using SanGuo.Protocol;
using SanGuo.DB;

public class PlayerBaseInfo
{
    public uint mainRoleID = 0;
    public uint playerPicID = 0;
	public string name = string.Empty;
	
	public int level = 0;
	public int curLevelExp = 0;
	
	/// <summary>
	/// Experience needed to finish the current level, taken from the RoleExp row for level; it is 0
	/// when no row exists.
	/// </summary>
	public int curLevelExpMax = 0;
	public int vipExp = 0;
	
	public int vipLevel = 0;
	public int power = 0;                // 体力
	public int powerMax = 0;			// 体力上限
	
	public int stamina = 0;			   // 精力
	public int staminaMax = 0;			// 精力上限
	public int silver = 0;				// 银币
	
	public int diamond = 0;				// 钻石
	public int jade = 0;				// 碎钻
	public int gong = 0;				// 功勋
	public int honour = 0;				// 荣誉值
	
	public int soul = 0;				// 玩家元魂
	
	public int exploit = 0;			    // 破阵功勋值
	public int nationContribute = 0;	// 国家贡献度
	public int dwEquipBenediction = 0;  // 装备祝福值
	
	public int talentCoin = 0;			// 天工币
	public int heroCount = 0;			// 武将个数	
	public byte campCount = 0;			// 营地个数
	public byte campTotalCount = 0;		// 开启的营地个数
	public uint battlePower = 0;		// 角色综合战力
	public uint guardPower = 0;		    // 阵中最大守卫战力
	/// <summary>
	/// Both recover timestamps are set from the same recoverStartTime at login.
	/// </summary>
	public uint lastPowerUpdateTime = 0;// 精力和体力的更新时间.
	public uint lastStaminaUpdateTime = 0;	
	public uint powerRecoverGap = 0;        // 回复一体力时间.
	public uint staminaRecoverGap = 0;
    public int resurrection = 0;        // 阵法复活券
    public uint userID = 0;             // 玩家ID

    /// <summary>
    /// True only when the server name equals the decimal text of userID, in which case name holds
    /// the localized default instead.
    /// </summary>
    public bool isOrgimalName = false;       // 是否是初始名字，如果是的话就需要改称本地的取名猛将的了
    public int leagueID = 0;
    public int campID = 0;
    public int campScore = 0;
    public int campGrainCar = 0;
    public int guildFlagLevel = 0;
    public uint fodder = 0;             // 饲料
	public int dwHeroCoin = 0;			// 许愿池
    // 购买次数记录
    public byte powerBuyCount = 0;
    public byte staminaBuyCount = 0;
    public byte goldBuyCount = 0;

	public PlayerBaseInfo(NGNtyLoginInitInfo info)
    {
        name                        = info.name;
		mainRoleID			= info.mainRoleID;
        playerPicID = info.playerPicID;//头像
		level				= info.level;

		curLevelExp			= (int)info.exp;
		vipLevel			= info.vipLevel;

		power				= (int)info.power;
		powerMax			= (int)info.powerMax;

		stamina				= (int)info.stamina;
		staminaMax			= (int)info.staminaMax;


		silver				= (int)info.silver;
		diamond				= (int)info.diamond;

		jade				= (int)info.jade;
		gong				= (int)info.gong;

		honour				= (int)info.honour;

		vipExp				= (int)info.vipExp;

		heroCount			= info.heroCount;
		campCount			= info.campCount;

		campTotalCount		= info.campTotalCount;
		// Not read from the login data, so it stays 0 after construction.
		battlePower			= 0;

		dwHeroCoin			= (int)info.dwHeroCoin;

        // Needs level assigned above, since the lookup uses this.level.
        RoleExp roleExp = DBStore.instance.getRoleExp(this.level);
		if(roleExp != null)
		{
			curLevelExpMax = roleExp.ExpNeed;
		}
		else
		{
			curLevelExpMax = 0;
		}
		
		lastPowerUpdateTime = info.stRecoverTime.recoverStartTime;
		lastStaminaUpdateTime = info.stRecoverTime.recoverStartTime;

		powerRecoverGap = info.stRecoverTime.apRecoverGap;
        staminaRecoverGap = info.stRecoverTime.staminaRecoverGap;

        userID = info.userID;
        // Compares against the decimal form of userID, e.g. userID 12345 matches the name "12345";
        // userID must be assigned first.
        if (name.Equals(userID.ToString()))
        {
            isOrgimalName = true;
            name = Game.GetLanguageByKey("LoginUI0019");
        }
		
		soul			    = (int)info.soul;
		exploit				= (int)info.exploit;

        resurrection        = info.resurrection;

        fodder = info.fodder;            //饲料


        nationContribute    = (int)info.nationContribute;
        dwEquipBenediction  = (int)info.dwEquipBenediction;


        leagueID = (int)info.leagueID;
        campID = (int)info.campID;
        campScore = (int)info.campScore;
        campGrainCar = (int)info.campGrainCar;
        guildFlagLevel = (int)info.guildFlagLevel;

        powerBuyCount = info.powerBuyCount;
        staminaBuyCount = info.staminaBuyCount;
        goldBuyCount = info.goldBuyCount;
    }

    /// <summary>
    /// Leaves every field at its initializer value and makes no DB lookup.
    /// </summary>
    public PlayerBaseInfo()
    {

    }
};
