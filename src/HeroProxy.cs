/*
 * Holds the client copy of the player's heroes and turns server replies into changes to it.
 * Network replies reach HandleMSG, are decoded with CommonFunc.ReadMSGByStream, and update
 * mHeroDataDic (owned RecruitHero objects keyed by uuid) and mDRecruitHeroDic (heroes not yet
 * owned, keyed by fragment id). Most changes then call EmbattlePower, which totals attack and
 * defense power on PlayerProxy and then SetHeroPromot, which refreshes the hero red dot. A second,
 * older store, mHeroBaseInfo with mHeroFragmentItem, feeds the per-hero flag recalculation and the
 * upgrade counters. The static Send methods only build and send requests; local state changes only
 * when the matching reply comes back.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using SanGuo.DB;

/// <summary>
/// A NetProxy: it declares its message interests through ListMSGInterests and receives matching
/// notifications in HandleMSG; other proxies are fetched from the shared Facade by their NAME, as
/// this class does with PlayerProxy and EmbattleProxy.
/// </summary>
public class HeroProxy : NetProxy
{
    /// <summary>
    /// Proxy的名字
    /// </summary>
    public static new string NAME = "HeroProxy";

    // The hero lists that ModuleJumpManager opens the hero windows on.
    public enum HeroListContaienrType { E_ALL_HERO = 0, E_USED_HERO = 1 }
    // Notification ids the hero windows listen on: the answers this proxy and TreasureProxy pass on,
    // and two the client raises itself (ids clear of the message ids).
    public const int HERO_AWAKE_TALENT = UIEvent.NGAckTalentLevelUp;
    public const int HERO_FIGHTSOUL_UP = UIEvent.NGAckFightSoulLevelUp;
    public const int HERO_TREASURE_UP = MSG.MSG_HERO_CIMELIA_UP_ACK;
    public const int HERO_TREASURE_CLICK = 0x7E0A01;
    public const int HERO_TREASURE_UNONPEN = 0x7E0A02;

    // var
    private bool mIsInfoUpdata = false;                                         // 信息是否更新
    /// <summary>
    /// Keyed by hero id. AlterGrade, AlterStar and AlterHeroSoul index it directly, so they need
    /// the id to be present. RefreshHeroList, HeroUpgrade and EquipUpgrade walk every entry.
    /// </summary>
    private Dictionary<ulong, HeroBaseInfo> mHeroBaseInfo;                      // 武将信息全部存储
    /// <summary>
    /// Hero fragment bag entries keyed by fragment item tid; isRecruit marks whether the hero that
    /// the fragment makes is already owned, and HeroOperation counts only entries where it is
    /// false.
    /// </summary>
    private Dictionary<uint, PlayerBagProxy.HeroPackItem> mHeroFragmentItem;
    /// <summary>
    /// Hero tids touched by the latest add-hero or star-up reply. Each of those handlers clears the
    /// list before it fills it, so it never carries ids from an earlier reply.
    /// </summary>
    private List<int> fetterList;

    #region 武将首页培养模块更新指导
    /// <summary>
    /// Ordered list of the modules shown on the hero cultivation page; the open or closed state of
    /// each one is kept separately in CultivateModuleBL.
    /// </summary>
    public static List<UpdateSytemType> CultivateModule = new List<UpdateSytemType> 
    { 
        //武将养成
        UpdateSytemType.UP_HERO,                    //武将升级
        UpdateSytemType.UP_NEWEQUIP,                //神兵升级
        UpdateSytemType.UP_EQUIP,                   //装备升级
        UpdateSytemType.UI_HERO_OFFICE,             //武将官衔
        UpdateSytemType.UI_HERO_TALENT,             //武将天赋
        UpdateSytemType.UI_RELICS,                  //武将神兵
    };
    #endregion
    #region 培养模块开放系统控制

    /// <summary>
    /// Open flag per cultivation module. It also has UI_HERO_TREASURE and UI_HOME, which are not in
    /// CultivateModule, so a lookup by a CultivateModule entry always finds a key here.
    /// </summary>
    public static Dictionary<UpdateSytemType, bool> CultivateModuleBL = new Dictionary<UpdateSytemType, bool>
    {
        //武将养成
        {UpdateSytemType.UP_HERO,true },                    //武将升级
        {UpdateSytemType.UP_NEWEQUIP,false },                //神兵升级
        {UpdateSytemType.UP_EQUIP, true},                //装备升级
        {UpdateSytemType.UI_HERO_OFFICE, false},             //武将官衔
        {UpdateSytemType.UI_HERO_TALENT, true},             //武将天赋
        {UpdateSytemType.UI_RELICS, false},                  //武将神兵
        {UpdateSytemType.UI_HERO_TREASURE,false },      // 养成宝物
        {UpdateSytemType.UI_HOME,false },      // 家园
    };

    #endregion
    /// <summary>
    /// Set to 2 when a fragment convert reply succeeds; readers get it through Type after the
    /// ReqAckChangeFragConvert notification.
    /// </summary>
    private int type = 0;

    /// <summary>
    /// Backing store for ConsumeItem; this class only passes the reference through and does not
    /// fill it.
    /// </summary>
    private Dictionary<uint, uint> consumeItem;

    /// <summary>
    /// app获取消耗材料
    /// </summary>
    public Dictionary<uint, uint> ConsumeItem
    {
        get { return consumeItem; }
        set { consumeItem = value; }
    }

    /// <summary>
    /// 角色最大等级
    /// </summary>
    public int roleMaxLevel = 0;

    /// <summary>
    /// Number of heroes in mHeroBaseInfo whose starBl is true. HeroUpgrade rebuilds it, and
    /// HeroOperation adds the count of fragments that can be combined.
    /// </summary>
    private int heroOperation = 0;


    /// <summary>
    /// Number of equipment entries with an available action. EquipUpgrade rebuilds it from the
    /// flags that RefreshHeroList sets, so the count is only current after that refresh.
    /// </summary>
    private int equipOperation = 0;



    /// <summary>
    /// Last fashion purchase info reply. A later buy reply adds the newly bought fashion to its
    /// vecFashionHas in place, so the info reply must arrive before any buy reply.
    /// </summary>
    private NGAckFashionBuyInfo fashionBuyInfo;
    /// <summary>
    /// Heroes whose pos was non-zero in the last full hero list; DealAckHeroList rebuilds it and
    /// EmbattleBl subtracts its size from the formation slot count.
    /// </summary>
    private List<RecruitHero> embattleHero = new List<RecruitHero>();//上阵武将列表
    /// <summary>
    /// Set by the head icon reply to the owned hero uuids followed by the icon ids the server
    /// sends.
    /// </summary>
    private List<ulong> mPlayerHeadIcon;                                  // 玩家头像icon数据

    public List<IDCount> upSoulSkill = new List<IDCount>();     // 升级技能
    public List<int> FetterHeroList
    {
        get { return fetterList; }
        set { fetterList = value; }
    }

    #region 武将数据保存与网络存储

    /// <summary>
    /// Converts every owned hero into a THeroCard and collects them into a new NGAckHeroList. The
    /// result is never null; with no heroes its list is empty.
    /// </summary>
    public NGAckHeroList GetServerHeroList()
    {
        NGAckHeroList msg = new NGAckHeroList();
        // Takes a snapshot of the keys so that the loop indexes the dictionary by position without
        // enumerating it while cards are built.
        List<ulong> tids = new List<ulong>(mHeroDataDic.Keys);
        if (tids.Count > 0)
        {
            for (int i = 0; i < tids.Count; i++)
            {
                msg.heroList.Add(GetServerTHeroCard(mHeroDataDic[tids[i]]));
            }
        }
        return msg;
    }

    /// <summary>
    /// Serializes the current hero list into a cache item under ERCDT_RELEASE_HERO_LIST so that it
    /// can be written out as client cache data.
    /// </summary>
    public ClientWriteCacheDataItem SaveHeroServerList()
    {
        ClientWriteCacheDataItem item = new ClientWriteCacheDataItem();
        item.key = (uint)UIDefine.CACHE.ERCDT_RELEASE_HERO_LIST;
        NGAckHeroList msg = GetServerHeroList();
        if (msg != null)
        {
            MemoryStream ms = CommonFunc.GetMSGStream(msg);
            // Rewinds before reading so the copy starts at byte 0 whatever position GetMSGStream
            // left the stream in.
            ms.Seek(0, SeekOrigin.Begin);
            byte[] bty = new byte[ms.Length];
            ms.Read(bty, 0, bty.Length);
            // len is a ushort, so it matches the array length only while the serialized list is
            // under 65536 bytes.
            item.len = (ushort)bty.Length;
            item.data = bty;
        }
        return item;
    }


    /// <summary>
    /// Builds the wire card for one hero from its client state: talent and awakening levels,
    /// fashion, equipment, fetters, gifts, soul skill levels, and the ids and leader flag copied
    /// from ServerInfo.
    /// </summary>
    THeroCard GetServerTHeroCard(RecruitHero hero)
    {
        THeroCard card = new THeroCard();
        card.awakeLv = (uint)hero.HeroTalentData.AwakeLevel;
        card.dwFashionId = hero.GetFashionId;
        if (hero.HeroEquipList.Count > 0)
        {
            for (int i = 0; i < hero.HeroEquipList.Count; i++)
            {
                // Empty equipment slots are null in HeroEquipList and are left out rather than
                // sent as blank entries.
                if (hero.HeroEquipList[i] != null)
                {
                    card.equips.Add(GetServerEquipKv(hero.HeroEquipList[i]));
                }
            }
        }
        card.evolveid = hero.EvolutionID;
        card.exp = hero.SeverExp;
        List<int> fettersIDList = new List<int>(hero.HeroFettersDic.Keys);
        if (fettersIDList.Count > 0)
        {
            for (int i = 0; i < fettersIDList.Count; i++)
            {
                // Only fetters with at least one star are written; a fetter at star 0 is treated
                // as not unlocked and is omitted.
                if (hero.HeroFettersDic[fettersIDList[i]].FettersStar > 0)
                {
                    card.fetters.Add(ServerFetters(hero.HeroFettersDic[fettersIDList[i]]));
                }
            }
        }

        if (hero.HeroSkillList.Count > 0)
        {
            for (int i = 0; i < hero.HeroSkillList.Count; i++)
            {
                // Gifts at level 0 are omitted in the same way, so the card lists only learned
                // gifts.
                if (hero.HeroSkillList[i].Level > 0)
                {
                    card.gifts.Add(ServerGift(hero.HeroSkillList[i]));
                }
            }
        }

        card.is_leader = hero.ServerInfo.is_leader;
        // Level and position are narrowed to byte, so the values are sent unchanged only while
        // they are 255 or below.
        card.level = (byte)hero.Level;
        card.pos = (byte)hero.MainEmbattlePos;
        card.quenchCount = hero.ServerInfo.quenchCount;
        card.star = hero.Star;
        card.state = hero.MainEmbattleBL;
        card.talentExp = (uint)hero.HeroTalentData.CurrentTalentExp;
        card.talentLv = (uint)hero.HeroTalentData.TalentLevel;
        card.tid = hero.ServerInfo.tid;
        card.umapSkillLevel.AddRange(hero.GetSoulList);

        card.uuid = hero.ServerInfo.uuid;
        return card;
    }

    /// <summary>
    /// Copies one equipped item into an EquipKV: its tid, its level and quench entries taken from
    /// the server copy, the gem ids from GemList, and the slot position.
    /// </summary>
    EquipKV GetServerEquipKv(HeroEquip equip)
    {
        EquipKV kv = new EquipKV();
        kv.equipment = new Equipment();
        kv.equipment.tid = (uint)equip.Tid;
        kv.equipment.level = equip.ServerEquip.equipment.level;
        if (equip.ServerEquip.equipment.quenches.Count > 0)
        {
            for (int i = 0; i < equip.ServerEquip.equipment.quenches.Count; i++)
            {
                kv.equipment.quenches.Add(equip.ServerEquip.equipment.quenches[i]);
            }
        }
        if (equip.GemList.Count > 0)
        {
            for (int i = 0; i < equip.GemList.Count; i++)
            {
                // Each inlaid gem is sent only as its GemID; the stones list keeps the same order
                // as GemList.
                kv.equipment.stones.Add((uint)equip.GemList[i].GemID);
            }
        }
        kv.pos = (byte)equip.ServerEquip.pos;
        return kv;
    }

    /// <summary>
    /// Packs a fetter as id plus star count in the shared IDCCampRes pair.
    /// </summary>
    IDCCampRes ServerFetters(HeroFetters fetters)
    {
        IDCCampRes idc = new IDCCampRes();
        idc.id = (uint)fetters.FettersID;
        idc.count = (uint)fetters.FettersStar;
        return idc;
    }

    /// <summary>
    /// Packs a gift as id plus level in the same pair type used for fetters.
    /// </summary>
    IDCCampRes ServerGift(HeroSkill skill)
    {
        return new IDCCampRes() { id = (uint)skill.GiftID, count = (uint)skill.Level };
    }
    #endregion

    /// <summary>
    /// 上阵武将剩余空间
    /// </summary>
    /// <returns></returns>
    public int EmbattleBl()
    {
        int count = 0;
        int formcount = 0;
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        // Walks the formation table and keeps the FormNum of the last row whose RoleLevel the
        // player has reached, stopping at the first row above the player's level. This relies on
        // the table enumerating in rising RoleLevel order. Example: rows (1,2), (10,3), (20,4) and
        // player level 15 give formcount 3.
        foreach (KeyValuePair<int, Form> pair in DBStore.instance.FormDic())
        {
            if (player.level < pair.Value.RoleLevel)
            {
                break;
            }
            formcount = pair.Value.FormNum;
        }

        // Free slots are the allowed count minus heroes already placed. With 3 allowed and 2
        // placed this returns 1. It can be negative, for example when the player is below the
        // first row's level and formcount stays 0.
        return formcount - embattleHero.Count;
    }

    public NGAckFashionBuyInfo FashionBuyInfo
    {
        get { return fashionBuyInfo; }
    }

    public List<RecruitHero> EmbattleHero
    {
        get { return embattleHero; }
        set { embattleHero = value; }
    }

    /// <summary>
    /// Total hero actions for the red dot: the starBl count from the last HeroUpgrade plus every
    /// fragment that can be combined now, so call HeroUpgrade first for a current value.
    /// </summary>
    public int HeroOperation()
    {
        int combinableCount = 0;
        using (Dictionary<uint, PlayerBagProxy.HeroPackItem>.Enumerator enumerator = mHeroFragmentItem.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<uint, PlayerBagProxy.HeroPackItem> current = enumerator.Current;
                // A fragment counts only if its hero is not owned, the hero's Quality is 2 or
                // lower, and the held count is at least CombineCount. The count is widened to long
                // before it is compared.
                if (!current.Value.isRecruit && (current.Value.clientInfo.Quality <= 2 && (long)current.Value.serverInfo.count >= current.Value.itemInfo.CombineCount))
                    ++combinableCount;
            }
        }
        return heroOperation + combinableCount;
    }

    /// <summary>
    /// Resets and recounts heroOperation from the starBl flags; those flags are set in
    /// RefreshHeroList, so call this after it.
    /// </summary>
    public void HeroUpgrade()
    {
        this.heroOperation = 0;
        using (Dictionary<ulong, HeroBaseInfo>.Enumerator enumerator = this.mHeroBaseInfo.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<ulong, HeroBaseInfo> current = enumerator.Current;
                if (current.Value.starBl)
                    ++this.heroOperation;
            }
        }
    }

    /// <summary>
    /// Resets and recounts equipOperation from each equipment entry's flags. It uses two rules,
    /// chosen by the equipment part number.
    /// </summary>
    public void EquipUpgrade()
    {
        this.equipOperation = 0;
        using (Dictionary<ulong, HeroBaseInfo>.Enumerator enumerator1 = mHeroBaseInfo.GetEnumerator())
        {
            while (enumerator1.MoveNext())
            {
                KeyValuePair<ulong, HeroBaseInfo> current = enumerator1.Current;
                for (int index = 0; index < current.Value.equipBaseInfo.Count; ++index)
                {
                    // Parts above 4 count when the function is open for the hero (equipLook) and
                    // either a gem can be inlaid or god cast can be upgraded.
                    if (current.Value.equipBaseInfo[index].equipData.Part > 4)
                    {
                        if (current.Value.equipBaseInfo[index].equipLook)
                        {
                            if (current.Value.equipBaseInfo[index].gemInlayBl || current.Value.equipBaseInfo[index].godCastBl)
                                ++equipOperation;
                        }
                    }
                    else
                    {
                        // && binds tighter than ||, so this reads equipLook && ((quenchesBl &&
                        // quenchBl) || godCastBl); both quench flags must hold, or god cast alone
                        // is enough.
                        if (current.Value.equipBaseInfo[index].equipLook && (current.Value.equipBaseInfo[index].quenchesBl && current.Value.equipBaseInfo[index].quenchBl || current.Value.equipBaseInfo[index].godCastBl))
                            ++equipOperation;
                    }
                }
            }
        }
    }

    public int EquipOperation
    {
        get { return this.equipOperation; }
    }

    public override void OnRegister()
    {
        mHeroDataDic = new Dictionary<ulong, RecruitHero>();
        mDRecruitHeroDic = new Dictionary<uint, DRecruitHero>();
        mHeroBaseInfo = new Dictionary<ulong, HeroBaseInfo>();
        mHeroFragmentItem = new Dictionary<uint, PlayerBagProxy.HeroPackItem>();
        fetterList = new List<int>();
        mHeroSkillList = new List<IDCount>();
        base.OnRegister();
    }

    /// <summary>
    /// Loads the role level cap from the role base table. DealAckHeroList calls it each time a full
    /// hero list arrives.
    /// </summary>
    void Init()
    {
        RoleBase roleMaxLevelBase = DBStore.instance.getRoleBase((int)ROLE_BASE_DB.EDRB_ROLE_LEVEL);
        if (roleMaxLevelBase != null)
        {
            // If the table row is missing, roleMaxLevel keeps its previous value. If the text does
            // not parse, TryParse sets it to 0.
            int.TryParse(roleMaxLevelBase.Value, out roleMaxLevel);
        }
    }

    #region 武将的数据
    /// <summary>
    /// 武将信息数据
    /// </summary>
    public Dictionary<ulong, HeroBaseInfo> heroBaseInfo
    {
        get
        {
            return mHeroBaseInfo;
        }
    }
    /// <summary>
    /// 武将碎片数据
    /// </summary>
    public Dictionary<uint, PlayerBagProxy.HeroPackItem> heroFragmentItemDic
    {
        get
        {
            return mHeroFragmentItem;
        }
    }

    /// <summary>
    /// 已有的玩家头像列表数据'
    /// </summary>
    public List<ulong> PlayerHeadIcon
    {
        get
        {
            return mPlayerHeadIcon;
        }
    }

    /// <summary>
    /// 移除武将数据
    /// </summary>
    /// <param name="id"></param>
    public void RemoveHeroData(int id)
    {

    }
    /// <summary>
    ///  获取 阵容 武将血量 等数据
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public TTrialsAttr getHeroAttr(ulong id)
    {
        // An unknown id gives an attr with every field at its default of zero, not null, so
        // callers cannot tell a missing hero from a hero at zero.
        TTrialsAttr attr = new TTrialsAttr();
        if (HeroDataDic.ContainsKey(id))
        {
            // Current and original HP are both set from the hero's full HP, so the attr describes
            // a hero at full health.
            attr.nAnger = (uint)HeroDataDic[id].AllProperty[CommonDefine.HeroProperty.Anger];
            attr.nCurHp = (uint)HeroDataDic[id].AllProperty[CommonDefine.HeroProperty.HP];
            attr.nLevel = (ushort)HeroDataDic[id].Level;
            attr.nOriHp = (uint)HeroDataDic[id].AllProperty[CommonDefine.HeroProperty.HP];
            attr.npos = (byte)0;
            // The hero id is narrowed to uint for unHeroTid, and npos is always 0 here.
            attr.unHeroTid = (uint)id;
        }
        return attr;
    }

    /// <summary>
    /// 判断武将信息是否更新
    /// </summary>
    public bool isInfoUpdata
    {
        get
        {
            return mIsInfoUpdata;
        }
    }

    public int Type
    {
        get
        {
            return type;
        }
    }
    #endregion

    /// <summary>
    /// 判断 选中的武将是否在已有列表
    /// </summary>
    /// <param name="tid"></param>
    /// <returns></returns>
    public bool InHeroList(int tid)
    {
        // The int tid is widened to ulong to match the uuid keys, so this holds only where a
        // hero's tid and uuid are the same number.
        return HeroDataDic.ContainsKey((ulong)tid);
    }

    /// <summary>
    /// 刷新武将列表
    /// </summary>
    public void RefreshHeroList()
    {
        // Recomputes every flag in mHeroBaseInfo for heroes and their equipment, then applies the
        // player-level gates, then rebuilds both counters. The counters run last so they read the
        // new flags.
        foreach (KeyValuePair<ulong, HeroBaseInfo> pair in mHeroBaseInfo)
        {
            pair.Value.intensifyBl = pair.Value.ExceedHero(pair.Value.heroLevel, pair.Value.skinHeroGift, pair.Value.Star);     // 判断武将是否可以突破
            pair.Value.upgradeBl = pair.Value.UpgradeHero(pair.Value.heroLevel, pair.Value.heroData, (int)pair.Value.curLevelExpDiff);       // 判断武将是否可以升级
            pair.Value.starBl = pair.Value.HeroStarUpgrade(pair.Value.Star, (int)pair.Value.tid, pair.Value.heroLevel);     // 武将是否可以升星
            for (int i = 0; i < pair.Value.equipBaseInfo.Count; i++)
            {
                pair.Value.equipBaseInfo[i].quenchBl = pair.Value.equipBaseInfo[i].JudgeQuench(pair.Value.equipBaseInfo[i].tid, pair.Value.equipBaseInfo[i].quenches);           // 装备是否可以洗练
                pair.Value.equipBaseInfo[i].intensifyBl = pair.Value.equipBaseInfo[i].JudgeIntensify((int)pair.Value.equipBaseInfo[i].level, pair.Value.equipBaseInfo[i].tid, pair.Value.heroLevel);       // 装备是否可以强化
                pair.Value.equipBaseInfo[i].equipLook = pair.Value.equipBaseInfo[i].EquipLook(pair.Value.equipBaseInfo[i].pos);                    // 判断装备是否对英雄开启此功能
                pair.Value.equipBaseInfo[i].godCastBl = pair.Value.equipBaseInfo[i].JudgeGodCast((int)pair.Value.equipBaseInfo[i].level, pair.Value.heroLevel, pair.Value.equipBaseInfo[i].tid);                     // 判断神铸是否可以升级
                // 宝石升级判断
                {
                    // gemUpgrade is indexed in step with gem, so both lists must be the same
                    // length. A zero gem id marks an empty slot, which always gets false without
                    // calling JudgeGemUpgrade.
                    for (int j = 0; j < pair.Value.equipBaseInfo[i].gem.Count; j++)
                    {
                        if (pair.Value.equipBaseInfo[i].gem[j] != 0)
                        {
                            pair.Value.equipBaseInfo[i].gemUpgrade[j] = pair.Value.equipBaseInfo[i].JudgeGemUpgrade((int)pair.Value.equipBaseInfo[i].gem[j]);
                        }
                        else
                        {
                            pair.Value.equipBaseInfo[i].gemUpgrade[j] = false;
                        }
                    }
                }
                pair.Value.equipBaseInfo[i].gemInlayBl = pair.Value.equipBaseInfo[i].IfGemInlay(pair.Value.equipBaseInfo[i].gem, pair.Value.equipBaseInfo[i].tid);                  // 宝石是否可镶嵌
                pair.Value.equipBaseInfo[i].quenchesBl = pair.Value.equipBaseInfo[i].IfQuenches(pair.Value.equipBaseInfo[i].quenches, pair.Value.equipBaseInfo[i].tid);                 // 洗练是否可执行
                pair.Value.equipBaseInfo[i].gemUpgradeBl = pair.Value.equipBaseInfo[i].ifGemUpgrade(pair.Value.equipBaseInfo[i].gemUpgrade, pair.Value.equipBaseInfo[i].tid);                  // 宝石是否要升级

                // The level gates run after the Judge and If calls, so they override them. A
                // player below the god cast, quench or gem threshold (equip base rows 11, 12 and
                // 13) always gets those flags false, whatever the checks returned.
                PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

                if (player.level < DBStore.instance.getEquipBase(11).Value)
                {
                    pair.Value.equipBaseInfo[i].godCastBl = false;
                }
                if (player.level < DBStore.instance.getEquipBase(12).Value)
                {
                    pair.Value.equipBaseInfo[i].quenchesBl = false;
                    pair.Value.equipBaseInfo[i].quenchBl = false;
                }
                if (player.level < DBStore.instance.getEquipBase(13).Value)
                {
                    pair.Value.equipBaseInfo[i].gemInlayBl = false;
                    pair.Value.equipBaseInfo[i].gemUpgradeBl = false;
                }
                // SetPromptOpen runs inside the equipment loop, once per equipment entry, so a
                // hero with no equipment entries never gets it called here.
                pair.Value.SetPromptOpen();
            }
        }
        // Rebuilt after the loop so that heroOperation and equipOperation reflect the flags just
        // written.
        HeroUpgrade();
        EquipUpgrade();
    }

    // 服务器消息驱动数据的修改
    #region  服务器消息驱动数据的修改
    /// <summary>
    /// 武将突破
    /// </summary>
    /// <param name="id"></param>
    /// <param name="grade_id"></param>
    public void AlterGrade(ulong id, int grade_id)
    {
        // Applies a new grade to the mHeroBaseInfo entry. The indexer throws KeyNotFoundException
        // if the id is absent.
        HeroBaseInfo info = new HeroBaseInfo();
        info = mHeroBaseInfo[id];
        int oldskinID = (int)info.skin_Gift_ID; // 增加开启
        info.grade = (uint)grade_id;
        HeroGift heroGift = DBStore.instance.getHeroGift((int)info.gift_id);

        // The skin gift is reloaded from skin_Gift_ID before the basis stats are recomputed,
        // because CalculateHeroBasisData takes it as input.
        info.skinHeroGift = DBStore.instance.getHeroGift((int)info.skin_Gift_ID);

        info.heroProperty = CommonDefine.CalculateHeroBasisData(info.skinID, info.heroLevel, info.skinHeroGift, info.serverInfo.umapSkillLevel, (int)info.grade, info.Star);

        info.allProperty = info.CalculateHeroAllProperty(info.heroProperty, info.equipmentProperty, info.mountProperty, info.guildFlagProperty, info.artifactProperty);

        info.curLevelExpMax = info.CurLevelExpMax(info.heroData, info.heroLevel);
        // Clamps current exp to the new level cap, then derives the remaining exp. Example: cap
        // 500 and exp 620 give exp 500 and a diff of 0, so UpgradeHero below sees no exp left to
        // fill.
        info.heroCurLevelExp = (info.heroCurLevelExp > info.curLevelExpMax) ? info.curLevelExpMax : info.heroCurLevelExp;
        info.curLevelExpDiff = info.curLevelExpMax - info.heroCurLevelExp;
        info.DealHeroMaxfighting();
        info.upgradeBl = info.UpgradeHero(info.heroLevel, info.heroData, (int)info.curLevelExpDiff);
        info.intensifyBl = info.ExceedHero(info.heroLevel, info.skinHeroGift, info.Star);
        info.starBl = info.HeroStarUpgrade(info.Star, (int)info.tid, info.heroLevel);

        // Player battle power becomes the sum of maxfighting over heroes with mainState set,
        // including the value that DealHeroMaxfighting just updated for this hero.
        PlayerProxy play = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int totalPower = 0;
        foreach (KeyValuePair<ulong, HeroBaseInfo> pair in mHeroBaseInfo)
        {
            if (pair.Value.mainState)
            {
                totalPower += (int)pair.Value.maxfighting;
            }
        }
        play.playerBaseInfo.battlePower = (uint)totalPower;
        // Recycle values are recalculated last, after levels, grade and stats are all updated.
        info.CalculateRecycle(info);
    }
    /// <summary>
    /// 武将升级后所带来的 数据变化
    /// </summary>
    public void AlterStar(ulong id, byte star)
    {
        // Same flow as AlterGrade, but it sets the star and recomputes the flags before the stats;
        // the exp fields are left as they are.
        HeroBaseInfo info = new HeroBaseInfo();
        info = mHeroBaseInfo[id];
        info.Star = star;
        info.upgradeBl = info.UpgradeHero(info.heroLevel, info.heroData, (int)info.curLevelExpDiff);
        info.intensifyBl = info.ExceedHero(info.heroLevel, info.skinHeroGift, info.Star);
        info.starBl = info.HeroStarUpgrade(info.Star, (int)info.tid, info.heroLevel);
        info.heroProperty = CommonDefine.CalculateHeroBasisData(info.skinID, info.heroLevel, info.skinHeroGift, info.serverInfo.umapSkillLevel, (int)info.grade, info.Star);
        info.allProperty = info.CalculateHeroAllProperty(info.heroProperty, info.equipmentProperty, info.mountProperty, info.guildFlagProperty, info.artifactProperty);
        info.DealHeroMaxfighting();
        int totalPower = 0;
        foreach (KeyValuePair<ulong, HeroBaseInfo> pair in mHeroBaseInfo)
        {
            if (pair.Value.mainState)
            {
                totalPower += (int)pair.Value.maxfighting;
            }
        }
        PlayerProxy play = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        play.playerBaseInfo.battlePower = (uint)totalPower;
        info.CalculateRecycle(info);
    }

    /// <summary>
    /// 修改武将天赋技能
    /// </summary>
    /// <param name="id"></param>
    /// <param name="skillID"></param>
    /// <param name="SkillLevel"></param>
    public void AlterHeroSoul(ulong id, uint skillID, uint SkillLevel)
    {
        // Sets the level of each entry in serverInfo.umapSkillLevel whose id matches skillID. If
        // none matches, nothing is added, but stats, fighting power and battle power are still
        // recomputed.
        HeroBaseInfo info = new HeroBaseInfo();
        info = mHeroBaseInfo[id];
        for (int i = 0; i < info.serverInfo.umapSkillLevel.Count; i++)
        {
            if (info.serverInfo.umapSkillLevel[i].id == skillID)
            {
                info.serverInfo.umapSkillLevel[i].count = SkillLevel;
            }
        }
        info.heroProperty = CommonDefine.CalculateHeroBasisData(info.skinID, info.heroLevel, info.skinHeroGift, info.serverInfo.umapSkillLevel, (int)info.grade, info.Star);
        info.allProperty = info.CalculateHeroAllProperty(info.heroProperty, info.equipmentProperty, info.mountProperty, info.guildFlagProperty, info.artifactProperty);
        info.DealHeroMaxfighting();
        int totalPower = 0;
        foreach (KeyValuePair<ulong, HeroBaseInfo> pair in mHeroBaseInfo)
        {
            if (pair.Value.mainState)
            {
                totalPower += (int)pair.Value.maxfighting;
            }
        }
        PlayerProxy play = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        play.playerBaseInfo.battlePower = (uint)totalPower;
        info.CalculateRecycle(info);
    }

    /// <summary>
    /// 修改武将时装信息中的skinID
    /// </summary>
    /// <param name="heroID"></param>
    /// <param name="primaryKey"></param>
    public void AlterHeroFashion(uint heroID, uint primaryKey)
    {
        // The uint hero id widens to ulong for the lookup, and unknown heroes are ignored.
        if (mHeroDataDic.ContainsKey(heroID))
        {
            mHeroDataDic[heroID].SkinID = primaryKey;
        }
    }

    /// <summary>
    /// 升级武将
    /// </summary>
    public void SetHeroExp(ulong id, uint exp)
    {
        // Passes the hero's current level with the new exp to UpHeroLevel. Unknown ids are ignored
        // without logging.
        RecruitHero hero = new RecruitHero();
        if (HeroDataDic.ContainsKey(id))
        {
            hero = HeroDataDic[id];
            hero.UpHeroLevel(id, hero.Level, exp);
        }
    }
    /// <summary>
    /// 升级账户
    /// </summary>
    /// <param name="id"></param>
    /// <param name="exp"></param>
    public void SetAccountValue(ulong id, int lv, uint exp)
    {
        // Runs UpHeroLevel twice: first with the hero's stored level and exp, then through
        // AlterLevel with the given level, which also reruns EmbattlePower.
        SetHeroExp(id, exp);
        AlterLevel(id, lv, (int)exp);
    }
    #endregion

    #region 招募武将界面数据
    /// <summary>
    /// 英雄列表
    /// </summary>
    public Dictionary<ulong, RecruitHero> HeroDataDic
    {
        get
        {
            return mHeroDataDic;
        }
    }

    /// <summary>
    /// Server time taken when the retire request was sent; SendReqHeroRebirth sets it and
    /// GetRetireTime exposes it.
    /// </summary>
    private double retire;

    /// <summary>
    /// 获取武将退出时间
    /// </summary>
    public double GetRetireTime
    {
        get
        {
            return retire;
        }
    }

    /// <summary>
    /// The key is the hero's Frag id, as assigned in SetDRecruitHero; owned heroes never have an
    /// entry.
    /// </summary>
    private Dictionary<uint, DRecruitHero> mDRecruitHeroDic;                         //当前所拥有的全部未收集武将，及碎片数量 Key = CombineResult（碎片合成品的Id） 
    /// <summary>
    /// 已有武将数据
    /// </summary>
    public Dictionary<uint, DRecruitHero> DRecruitHeroDic
    {
        get { return mDRecruitHeroDic; }
    }


    private Dictionary<int, HeroFetters> mHeroFettersDic;     //武将羁绊

    /// <summary>
    /// 武将羁绊数据
    /// </summary>
    public Dictionary<int, HeroFetters> HeroFettersDic
    {
        get
        {
            return mHeroFettersDic;
        }
    }
    /// <summary>
    /// Gift levels captured before each upgrade in the latest gift reply. The gift handlers clear
    /// it before calling AlterHeroGiftLevel, so it holds one entry per gift in that reply.
    /// </summary>
    private List<IDCount> mHeroSkillList;
    public List<IDCount> HeroSkillList
    {
        get { return mHeroSkillList; }
    }

    /// <summary>
    /// Owned heroes keyed by uuid. The full hero list reply rebuilds it, and the add, delete and
    /// rebirth replies update it one hero at a time.
    /// </summary>
    private Dictionary<ulong, RecruitHero> mHeroDataDic;                           // 英雄列表

    /// <summary>
    /// 从未收集武将到已拥有武将
    /// </summary>
    public void SetDRecruitHero()
    {
        // Rebuilds the not-yet-owned hero map from the hero table. It must run after mHeroDataDic
        // is filled, because owned heroes are recognised by their key in that map and skipped.
        PlayerBagProxy bag = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        mDRecruitHeroDic = new Dictionary<uint, DRecruitHero>();
        mDRecruitHeroDic.Clear();
        Dictionary<int, Hero> herodic = DBStore.instance.HeroDic();
        foreach (KeyValuePair<int, Hero> pair in herodic)
        {
            DRecruitHero hero = new DRecruitHero(pair.Key);
            // Heroes with Display 0 are never listed as recruitable.
            if (pair.Value.Display == 0)
            {
                //不显示的武将
                continue;
            }
            // Owned heroes only have their star fetters refreshed and get no recruit entry.
            if (mHeroDataDic != null && mHeroDataDic.Count > 0 && mHeroDataDic.ContainsKey((ulong)pair.Key))
            {
                mHeroDataDic[(ulong)pair.Key].HeroStarFetters();
                continue;
            }
            // The fragment count comes from the bag. It is 0 when the bag has no fragment map yet
            // or the fragment is not held, and the fragment id is set either way.
            if (bag.heroFragmentItems != null)
            {
                if (bag.heroFragmentItems.ContainsKey((uint)pair.Value.Frag))
                {
                    hero.HeroDebris.id = pair.Value.Frag;
                    hero.HeroDebris.count = (int)bag.heroFragmentItems[(uint)pair.Value.Frag].serverInfo.count;
                }
                else
                {
                    hero.HeroDebris.id = pair.Value.Frag;
                    hero.HeroDebris.count = 0;
                }
            }
            else
            {
                hero.HeroDebris.id = pair.Value.Frag;
                hero.HeroDebris.count = 0;
            }


            // If two table heroes share a fragment id, the later one replaces the earlier, so each
            // fragment maps to one hero.
            if (mDRecruitHeroDic.ContainsKey((uint)hero.HeroDebris.id))
            {
                mDRecruitHeroDic[(uint)hero.HeroDebris.id] = hero;
            }
            else
            {
                mDRecruitHeroDic.Add((uint)hero.HeroDebris.id, hero);
            }
        }
    }


    /// <summary>
    /// 修改武将等级 
    /// </summary>
    /// <param name="id">武将id</param>
    /// <param name="lv">武将等级</param>
    /// <param name="exp">武将增加经验</param>
    public void AlterHeroLevel(ulong id, uint lv, uint exp)
    {
        // Level-up reply path. It logs and returns for unknown ids; otherwise it applies the level
        // and exp and then refreshes squad power and the red dot through EmbattlePower.
        RecruitHero recruit = new RecruitHero();
        if (!mHeroDataDic.ContainsKey(id))
        {
            Debug.LogError("武将ID错误");
            return;
        }
        recruit = mHeroDataDic[id];
        recruit.UpHeroLevel(id, lv, exp);
        EmbattlePower();
    }

    /// <summary>
    /// The uint id widens to ulong for the lookup. After the update, NGAckTalentLevelUp is sent
    /// with isUpView as the body.
    /// </summary>
    void TalentUpdate(uint id, uint level, uint exp)
    {
        RecruitHero recruit = new RecruitHero();
        if (!mHeroDataDic.ContainsKey(id))
        {
            Debug.LogError("武将ID错误>>>>" + id);
            return;
        }
        bool isUpView = false;
        recruit = mHeroDataDic[id];
        // Compared before TalentUpdate runs, because afterwards the stored level equals the new
        // one; true only when the reply raises the talent level, not for an exp-only gain.
        isUpView = (recruit.HeroTalentData.TalentLevel < level) ? true : false;
        recruit.TalentUpdate(level, exp);
        EmbattlePower();
        SendNotification(UIEvent.NGAckTalentLevelUp, isUpView);
    }

    /// <summary>
    /// 武将觉醒影响
    /// </summary>
    /// <param name="id"></param>
    /// <param name="level"></param>
    void HeroAwakeUpdate(uint id, uint level)
    {
        // Applies the awakening level, refreshes power, then swaps the awakening window for the
        // upgrade result window.
        RecruitHero recruit = new RecruitHero();
        if (!mHeroDataDic.ContainsKey(id))
        {
            Debug.LogError("武将ID错误>>>>" + id);
            return;
        }
        recruit = mHeroDataDic[id];
        recruit.HeroAwakeUpdate(level);

        EmbattlePower();

        // The awakening window closes first, then the result window opens on the top layer with
        // type Awake and the hero id in Value1.
        Game.GetUIManager().CloseWnd(HeroAwakeWnd.NAME, false);
        PlayerLvUpProxy.UpgradeData data = new PlayerLvUpProxy.UpgradeData();
        data.typeWnd = UI_UpgradeWnd.TypeWnd.Awake;
        data.Value1 = id;
        Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, data, EUILayer.MaxLayer);

    }

    /// <summary>
    /// 武将战魂升级
    /// </summary>
    void HeroSoulUpdata(NGAckFightSoulLevelUp data)
    {
        // The hero id is widened to ulong for the lookup; unknown ids are
        // logged and ignored.
        RecruitHero recruit = new RecruitHero();
        if (!mHeroDataDic.ContainsKey(data.dwHeroId))
        {
            Debug.LogError("武将ID错误>>>>" + data.dwHeroId);
            return;
        }
        recruit = mHeroDataDic[data.dwHeroId];
        recruit.HeroSoulLevelUp(data.dwSkillId, data.dwCurrentLevel);

        EmbattlePower();
    }

    /// <summary>
    /// Recomputes attack power from heroes flagged MainEmbattleBL and defense power from heroes in
    /// the six arena defense slots. A hero in both counts toward both. It then refreshes the red
    /// dot and sends the star change notification.
    /// </summary>
    public void EmbattlePower()
    {
        EmbattleProxy propEmbatle = Facade.RetrieveProxy(EmbattleProxy.NAME) as EmbattleProxy;          // 阵容数据                  
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;                // 玩家数据
        int meCount = 0;
        int otherCount = 0;

        // With no arena lineup the list stays empty and defense power ends at 0.
        List<ulong> fortIDList = new List<ulong>();                                                     // 防守阵容中的武将信息
        if (propEmbatle.ArenaEmbattle != null)
        {
            List<ulong> heroList = new List<ulong>();
            heroList.Add(propEmbatle.ArenaEmbattle.heros.id1);
            heroList.Add(propEmbatle.ArenaEmbattle.heros.id2);
            heroList.Add(propEmbatle.ArenaEmbattle.heros.id3);
            heroList.Add(propEmbatle.ArenaEmbattle.heros.id4);
            heroList.Add(propEmbatle.ArenaEmbattle.heros.id5);
            heroList.Add(propEmbatle.ArenaEmbattle.heros.id6);
            fortIDList = heroList;
        }
        foreach (KeyValuePair<ulong, RecruitHero> pair in HeroDataDic)
        {
            // Example: A with MaxFight 1000 placed in both, and B with 800 only in the arena, give
            // battlePower 1000 and guardPower 1800.
            if (fortIDList.Count > 0 && fortIDList.Contains(pair.Key))
            {
                otherCount += pair.Value.MaxFight;                                                      // 防守武将的属性计算
            }
            if (pair.Value.MainEmbattleBL)
            {
                meCount += pair.Value.MaxFight;                                                         // 进攻武将的属性计算
            }
        }

        playerProxy.playerBaseInfo.battlePower = (uint)meCount;                                         // 战攻
        playerProxy.playerBaseInfo.guardPower = (uint)otherCount;                                       // 战得

        // The red dot is refreshed after the powers are written, then UI listeners get the
        // notification.
        SetHeroPromot();
        SendNotification(UIEvent.NGAckStarChangeNty);
    }

    /// <summary>
    /// 修改武将星级
    /// </summary>
    /// <param name="id"></param>
    /// <param name="star"></param>
    public void AlterHeroStar(ulong id, byte star)
    {
        // Star-up reply path: applies the star through UpHeroStar and runs EmbattlePower. Unknown
        // ids are logged and ignored.
        RecruitHero recruit = new RecruitHero();
        if (!mHeroDataDic.ContainsKey(id))
        {
            Debug.LogError("武将ID错误");
            return;
        }
        recruit = mHeroDataDic[id];
        recruit.UpHeroStar(id, star);
        int meCount = 0;
        PlayerProxy playerProxy = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        playerProxy.playerBaseInfo.battlePower = (uint)meCount;
        EmbattlePower();
    }
    /// <summary>
    /// 武将进阶服务器消息驱动修改武将数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="grade_id"></param>
    public void AlterHeroEvolution(ulong id, int grade_id)
    {
        // Grade-up reply path: applies the grade, refreshes power, and opens the result window
        // after a 1 second wait.
        PlayerLvUpProxy.UpgradeData upData = new PlayerLvUpProxy.UpgradeData();
        RecruitHero recruit = new RecruitHero();
        if (!mHeroDataDic.ContainsKey(id))
        {
            Debug.LogError("武将ID错误");
            return;
        }
        recruit = mHeroDataDic[id];
        // Captured before EvolutionUpgrade changes it, so the result window gets the old grade in
        // Value2 and the hero id in Value1.
        int oldskinID = (int)recruit.EvolutionID;
        recruit.EvolutionUpgrade((uint)grade_id);
        EmbattlePower();
        upData.typeWnd = UI_UpgradeWnd.TypeWnd.HeroGrade;
        upData.Value1 = (uint)id;
        upData.Value2 = (uint)oldskinID;
        upData.waitTime = 1f;
        Game.GetUIManager().OpenWnd(UpgradeWnd.NAME, true, false, upData, EUILayer.MaxLayer);
    }
    /// <summary>
    /// 修改武将传记信息
    /// </summary>
    /// <param name="uid"></param>
    /// <param name="giftID"></param>
    /// <param name="level"></param>
    public void AlterHeroGiftLevel(uint uid, uint giftID, uint level)
    {
        // Raises one gift on the hero and records its level from before the upgrade in
        // mHeroSkillList, then recomputes the hero's full stats and squad power.
        IDCount idc = new IDCount();
        RecruitHero recruit = new RecruitHero();
        if (!mHeroDataDic.ContainsKey(uid))
        {
            Debug.LogError("武将ID错误");
            return;
        }
        recruit = mHeroDataDic[uid];
        if (recruit.HeroSkillList.Count > 0)
        {
            for (int i = 0; i < recruit.HeroSkillList.Count; i++)
            {
                if (recruit.HeroSkillList[i].GiftID == (long)giftID)
                {
                    // GiftSkillDB.SkillLevel is read before SkillUp, so idc holds the previous
                    // level. If no gift matches, idc keeps its default fields and is still added
                    // below.
                    idc.count = recruit.HeroSkillList[i].GiftSkillDB.SkillLevel;
                    idc.id = (int)giftID;
                    recruit.HeroSkillList[i].SkillUp((int)level, (int)giftID, recruit.Grade, (int)recruit.Level, recruit.HeroTalentData.AwakeLevel);
                }
            }
        }

        mHeroSkillList.Add(idc);

        // Stats are recalculated after every gift is processed, so the squad power reflects the
        // new levels.
        recruit.CalculateAllHeroProperty();
        EmbattlePower();
    }

    /// <summary>
    /// 等级服务器消息驱动更改数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="lv"></param>
    /// <param name="exp"></param>
    public void AlterLevel(ulong id, int lv, int exp)
    {
        // Same flow as AlterHeroLevel, but it takes int level and exp and casts them to uint;
        // SetAccountValue calls it after SetHeroExp.
        RecruitHero recruit = new RecruitHero();
        if (!mHeroDataDic.ContainsKey(id))
        {
            Debug.LogError("武将ID错误");
            return;
        }
        recruit = mHeroDataDic[id];
        recruit.UpHeroLevel(id, (uint)lv, (uint)exp);
        EmbattlePower();
    }


    /// <summary>
    /// Looks up a not-yet-owned hero by the map key, which is the fragment id; it returns null when
    /// absent.
    /// </summary>
    public DRecruitHero GetDRecruitHero(uint tid)
    {
        if (mDRecruitHeroDic.ContainsKey(tid))
        {
            return mDRecruitHeroDic[tid];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Linear search of the not-yet-owned heroes by table HeroID. It returns the first match, or
    /// null for no match or an empty map.
    /// </summary>
    public DRecruitHero GetDRectuitHeroID(int tid)
    {
        List<DRecruitHero> unownedHeroes = new List<DRecruitHero>(mDRecruitHeroDic.Values);
        if (unownedHeroes.Count > 0)
        {
            for (int i = 0; i < unownedHeroes.Count; i++)
            {
                if (unownedHeroes[i].HeroDB.HeroID == tid)
                {
                    return unownedHeroes[i];
                }
            }
        }
        return null;

    }
    /// <summary>
    /// 拥有武将信息数据
    /// </summary>
    public RecruitHero GetRecruitHero(ulong uid)
    {
        // Returns the owned hero for the uuid, or null; the arms handlers rely on the null to skip
        // unknown heroes.
        if (mHeroDataDic.ContainsKey(uid))
        {
            return mHeroDataDic[uid];
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 设置武将碎片数量
    /// </summary>
    public void SetHeroFragment()
    {
        // Copies fragment counts from the bag into both not-yet-owned and owned heroes, refreshes
        // each owned hero's material costs and the relic costs, then notifies the UI.
        PlayerBagProxy bag = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;


        foreach (KeyValuePair<uint, DRecruitHero> pair in mDRecruitHeroDic)
        {
            // While the bag has no fragment map, counts are left unchanged; a fragment missing
            // from a present map resets the count to 0.
            if (bag.heroFragmentItems != null)
            {
                if (bag.heroFragmentItems.ContainsKey((uint)pair.Value.HeroDB.Frag))
                {
                    pair.Value.HeroDebris.count = (int)bag.heroFragmentItems[(uint)pair.Value.HeroDB.Frag].serverInfo.count;
                }
                else
                {
                    pair.Value.HeroDebris.count = 0;
                }
            }
        }


        List<RecruitHero> ownedHeroes = new List<RecruitHero>(mHeroDataDic.Values);

        for (int i = 0; i < ownedHeroes.Count; i++)
        {
            // Consumption is refreshed for every owned hero, even when the bag has no fragment
            // map.
            ownedHeroes[i].RefreshHeroConsume();         // 刷新消耗材料
            if (bag.heroFragmentItems != null)
            {
                if (bag.heroFragmentItems.ContainsKey((uint)ownedHeroes[i].HeroDB.Frag))
                {
                    ownedHeroes[i].HeroDebris.count = (int)bag.heroFragmentItems[(uint)ownedHeroes[i].HeroDB.Frag].serverInfo.count;
                }
                else
                {
                    ownedHeroes[i].HeroDebris.count = 0;
                }
            }
        }

        // Relic costs depend on the same bag counts, so they are refreshed here before
        // NGAckFragRelicsNty goes out.
        RelicsProxy relic = Facade.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;

        relic.RefreshCost();

        SendNotification(UIEvent.NGAckFragRelicsNty);

    }
    #endregion

    #region --- 武将提示红点
    /// <summary>
    /// Stops at the first owned hero that wants a prompt; an empty map gives false.
    /// </summary>
    private bool ShowRecruitHeroPrompt()
    {
        foreach (KeyValuePair<ulong, RecruitHero> pair in mHeroDataDic)
        {
            if (pair.Value.IsShowHeroPrompt())
            {
                return true;
            }
        }
        return false;
    }

    private bool ShowDRecruitHeroPrompt()
    {
        foreach (KeyValuePair<uint, DRecruitHero> pair in mDRecruitHeroDic)
        {
            if (pair.Value.IsShowDHeroPrompt())
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Owned heroes are checked first, and not-yet-owned heroes only if none of them shows a
    /// prompt.
    /// </summary>
    private bool ShowHeroPrompt()
    {
        if (ShowRecruitHeroPrompt())
        {
            return true;
        }
        if (ShowDRecruitHeroPrompt())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 设置武将系统提示
    /// </summary>
    public void SetHeroPromot()
    {
        // Stores the combined prompt under UP_HERO, adding the key the first time, then tells the
        // UI to redraw that button.
        PlayerProxy player = Facade.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        if (player.ShowMainPrompt.ContainsKey(UpdateSytemType.UP_HERO))
        {
            player.ShowMainPrompt[UpdateSytemType.UP_HERO] = ShowHeroPrompt();
        }
        else
        {
            player.ShowMainPrompt.Add(UpdateSytemType.UP_HERO, ShowHeroPrompt());
        }

        SendNotification(UIEvent.UPDATE_TYPE_BUTTON, UpdateSytemType.UP_HERO);
    }
    #endregion

    private Dictionary<int, EquipRecycle> SetEquipRecycleDB()
    {
        // Built once on first use from the equipment recycle table; later calls return the same
        // map, even if the table changes.
        if (equipRecycle.Count == 0)
        {
            List<EquipRecycle> recycleRows = new List<EquipRecycle>(DBStore.instance.EquipRecycleDic().Values);
            for (int i = 0; i < recycleRows.Count; i++)
            {
                // Packs part, job and star into one key. Example: part 3, job 2, star 5 give
                // 30205. Keys stay distinct only while job and star are below 100, and for a
                // duplicate key the first row is kept.
                int id = recycleRows[i].Part * 10000 + recycleRows[i].Job * 100 + recycleRows[i].Star;
                if (!equipRecycle.ContainsKey(id))
                {
                    equipRecycle.Add(id, recycleRows[i]);
                }
            }
        }
        return equipRecycle;
    }

    public Dictionary<int, EquipRecycle> GetEquipRecycleDB
    {
        get
        {
            return SetEquipRecycleDB();
        }
    }

    /// <summary>
    /// 装备回收数据
    /// </summary>
    private Dictionary<int, EquipRecycle> equipRecycle = new Dictionary<int, EquipRecycle>();
    // 武将是否到账
    bool hasAckHeroList = false;


    /// <summary>
    /// Messages this proxy receives; HandleMSG branches on notification.ID for these.
    /// </summary>
    private List<int> mListMSGInitersts = new List<int>()
    {
        UIEvent.NGRspScourEquip,
        UIEvent.ReqAckChangeFragConvert,
        UIEvent.NGAckFashionBuyInfo,
        UIEvent.NGAckBuyHeroFashion,
        UIEvent.NGAckWearHeroFashion,
        UIEvent.NGAckHeroList,
        UIEvent.NGAckAddHero,
        UIEvent.NGAckDelHero,
        UIEvent.NGAckHeroLevelUp,
        UIEvent.NGAckHeroStarUp,
        UIEvent.NGAckGiftLevelUp,
        UIEvent.NGAckHeroEvolve,
        UIEvent.NGAckFashionICon,
        UIEvent.NGAckGiftAutoLevelUp,
        UIEvent.NGAckTalentLevelUp,
        UIEvent.NGAckHeroAwake,
        UIEvent.NGAckFightSoulLevelUp,
        UIEvent.NGAckHeroRebirth,
        UIEvent.NGAckHeroArmsLevelUp,
        UIEvent.NGAckHeroArmsSkillSel,
        UIEvent.NGAckBagList,
    };

    public override IList<int> ListMSGInterests()
    {
        return mListMSGInitersts;
    }

    public override void HandleMSG(INotification notification)
    {

        // Each branch checks uMsgErrno and does nothing when the server reports an error.
        NetEventData data = notification.Body as NetEventData;

        if (notification.ID == UIEvent.NGAckDelHero)
        {
            if (data.head.uMsgErrno != 0)
                return;

            NGNtyDelHero droveheroid = new NGNtyDelHero();
            CommonFunc.ReadMSGByStream<NGNtyDelHero>(droveheroid, data.buf);
            for (int i = 0; i < droveheroid.heroIdList.Count; i++)
            {
                if (mHeroBaseInfo.ContainsKey((ulong)droveheroid.heroIdList[i]))
                {
                    mHeroBaseInfo.Remove((ulong)droveheroid.heroIdList[i]);
                }

                // The removed hero's table row gives its fragment id, and that fragment is marked
                // not recruited so it counts again in HeroOperation.
                if (mHeroFragmentItem.ContainsKey((uint)DBStore.instance.getHero((int)droveheroid.heroIdList[i]).Frag))
                {
                    mHeroFragmentItem[(uint)DBStore.instance.getHero((int)droveheroid.heroIdList[i]).Frag].isRecruit = false;
                }
            }

            HeroUpgrade();
            EquipUpgrade();
        }

        if (notification.ID == UIEvent.ReqAckChangeFragConvert)
        {
            if (data.head.uMsgErrno != 0)
                return;
            // type is set before the message is read and before listeners are notified, so they
            // read 2 when handling ReqAckChangeFragConvert.
            type = 2;
            ReqAckChangeFragConvert modifytype = new ReqAckChangeFragConvert();
            CommonFunc.ReadMSGByStream<ReqAckChangeFragConvert>(modifytype, data.buf);
            SendNotification(UIEvent.ReqAckChangeFragConvert);
        }

        if (notification.ID == UIEvent.NGAckFashionBuyInfo)
        {
            if (data.head.uMsgErrno != 0)
                return;
            NGAckFashionBuyInfo info = new NGAckFashionBuyInfo();
            CommonFunc.ReadMSGByStream<NGAckFashionBuyInfo>(info, data.buf);
            fashionBuyInfo = info;
            SendNotification(UIEvent.NGAckFashionBuyInfo);
        }

        if (notification.ID == UIEvent.NGAckBuyHeroFashion)
        {
            if (data.head.uMsgErrno != 0)
                return;
            NGAckBuyHeroFashion info = new NGAckBuyHeroFashion();
            CommonFunc.ReadMSGByStream<NGAckBuyHeroFashion>(info, data.buf);
            // Applies only when the reply is for the hero the stored buy info describes. It finds
            // the bought fashion by primary key and adds it to the owned list if it is not there
            // yet.
            if (fashionBuyInfo.dwHeroId == info.dwHeroId)
            {
                bool findbl = false;
                for (int i = 0; i < fashionBuyInfo.vecHeroFashionInfo.Count; i++)
                {
                    if (fashionBuyInfo.vecHeroFashionInfo[i].dwPrimaryKey == info.dwPaimaryKey)
                    {
                        for (int j = 0; j < fashionBuyInfo.vecFashionHas.Count; j++)
                        {
                            if (fashionBuyInfo.vecHeroFashionInfo[i].dwFashionHeroId == fashionBuyInfo.vecFashionHas[j].dwFashionId)
                            {
                                findbl = true;
                            }
                        }

                        if (findbl == false)
                        {
                            SFashionHas tempHas = new SFashionHas();
                            tempHas.byForeverFlag = fashionBuyInfo.vecHeroFashionInfo[i].byForeverFlag;
                            tempHas.dwFashionId = fashionBuyInfo.vecHeroFashionInfo[i].dwFashionHeroId;
                            // The new owned entry copies the forever flag from the offer and gets
                            // a remaining time of 99999; the UI is notified only when an entry is
                            // added.
                            tempHas.dwTimeRemain = 99999;
                            fashionBuyInfo.vecFashionHas.Add(tempHas);
                            SendNotification(UIEvent.NGAckBuyHeroFashion);
                        }
                    }
                }
            }
        }

        if (notification.ID == UIEvent.NGAckWearHeroFashion)
        {
            if (data.head.uMsgErrno != 0)
                return;
            NGAckWearHeroFashion info = new NGAckWearHeroFashion();
            CommonFunc.ReadMSGByStream<NGAckWearHeroFashion>(info, data.buf);
            // The worn fashion id is stored as the hero's skinID in the base info.
            AlterHeroFashion(info.dwHeroID, info.dwFashionID);
            SendNotification(UIEvent.NGAckWearHeroFashion);
        }
        // These cases also run for the IDs handled above; NGAckDelHero is handled both in its
        // block above and through HandleDeleHero.
        switch (notification.ID)
        {
            case UIEvent.NGAckHeroList://武将列表
                HandleAckHeroList(data);
                break;
            case UIEvent.NGAckAddHero://添加武将
                HandleAddHero(data);
                SetHeroPromot();
                break;
            case UIEvent.NGAckDelHero://删除武将
                HandleDeleHero(data);
                break;
            case UIEvent.NGAckHeroLevelUp://升级
                HandleHeroLevelUp(data);//升级
                SetHeroPromot();
                break;
            case UIEvent.NGAckHeroStarUp://突破
                HandleHeroStarUp(data);
                SetHeroPromot();
                break;    
            case UIEvent.NGAckGiftLevelUp://武将传记升级
                HandleGiftLevelUp(data);
                SetHeroPromot(); 
                break;
            case UIEvent.NGAckHeroEvolve://武将进阶
                HandleHeroEvolutionUp(data);
                SetHeroPromot(); 
                break;
            case UIEvent.NGAckFashionICon:
                HandleAckFashionIdList(data);
                break;
            case UIEvent.NGAckGiftAutoLevelUp://自动升级
                HandleGiftAutoLevelUp(data);
                SetHeroPromot(); 
                break;
            case UIEvent.NGAckTalentLevelUp://武将天赋等级升级
                HandleTalentUpdate(data);//武将天赋升级
                SetHeroPromot(); 
                break;
            case UIEvent.NGAckHeroAwake://武将觉醒
                HandleHeroAwakeUpdate(data);
                SetHeroPromot(); 
                break;
            case UIEvent.NGAckFightSoulLevelUp://武将战魂升级
                HandleHeroSoulUpdata(data);
                break;
            case UIEvent.NGAckHeroRebirth:
                HandleAckHeroRebirth(data);//武将退出
                break;
            case UIEvent.NGAckHeroArmsLevelUp:
                HandleAckHeroArmsLevelUp(data);//武将神兵升级
                break;
            case UIEvent.NGAckHeroArmsSkillSel:
                HandleAckHeroArmsSkillID(data);//武将神兵更换传记
                break;
            case UIEvent.NGAckBagList:
                HandleAckBagList(data);
                break;
        }

    }

    // 武将头像更新
    private void HandleAckFashionIdList(NetEventData data)
    {
        if (data.head.uMsgErrno != 0) return;
        var msg = new NGAckFashionICon();
        CommonFunc.ReadMSGByStream(msg, data.buf);
        // The icon list starts from the owned hero uuids, then the server's icon ids are appended
        // in order.
        mPlayerHeadIcon = new List<ulong>(mHeroDataDic.Keys);
        for (int i = 0; i < msg.heroIcon.Count; i++)
        {
            mPlayerHeadIcon.Add((ulong)msg.heroIcon[i]);
        }
        SendNotification(UIEvent.NGAckFashionICon);
    }

    /// <summary>
    /// Rebuilds state from a full hero list: loads the level cap, replaces owned heroes and the
    /// deployed list, rebuilds the recruit map, then notifies and refreshes the prompt. Each
    /// RecruitHero is built with the whole list as context.
    /// </summary>
    public void DealAckHeroList(NGAckHeroList msg)                                                     // 武将的部分数据在此设置
    {
        Init();
        mHeroDataDic.Clear();
        embattleHero.Clear();
        for (int i = 0; i < msg.heroList.Count; i++)
        {
            RecruitHero data = new RecruitHero(msg.heroList[i], msg.heroList);
            mHeroDataDic.Add(msg.heroList[i].uuid, data);
            // A non-zero pos marks the hero as deployed in the main formation.
            if (msg.heroList[i].pos != 0)
            {
                embattleHero.Add(data);
            }
        }
        // Runs after the owned map is filled, because SetDRecruitHero skips heroes found in it.
        SetDRecruitHero();
        SendNotification(UIEvent.NGAckHeroList);
        SetHeroPromot();
    }

    void HandleAckHeroList(NetEventData data)
    {
        if (data == null)
            return;

        Debug.LogWarning("HandleAckHeroList "+ System.DateTime.Now.ToString("  yyyy:MM:dd hh:mm:ss.fff"));
        if (data.head.uMsgErrno != 0)
            return;
        NGAckHeroList msg = new NGAckHeroList();
        CommonFunc.ReadMSGByStream<NGAckHeroList>(msg, data.buf);
        DealAckHeroList(msg);

        // When the new equipment module is open for the player's level, each loaded artifact is
        // attached to its owning hero, and that hero's stats and squad power are recomputed per
        // artifact. Otherwise the artifact load notification is sent.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP))
        {
            #region 神兵列表接口数据判定
            ArtifactProxy artifactData = Facade.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
            if (artifactData.HeroArtifactDic.Count > 0)
            {
                foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> item in artifactData.HeroArtifactDic)
                {
                    if (HeroDataDic.ContainsKey((ulong)item.Value.ServerEquipInfo.dwHeroId))
                    {
                        RecruitHero wearer = HeroDataDic[(ulong)item.Value.ServerEquipInfo.dwHeroId];
                        if (wearer.ArtifactBaseDic.ContainsKey(item.Value.ServerEquipInfo.qwEquipId))
                        {
                            wearer.ArtifactBaseDic[item.Value.ServerEquipInfo.qwEquipId] = item.Value;
                        }
                        else
                        {
                            wearer.ArtifactBaseDic.Add(item.Value.ServerEquipInfo.qwEquipId, item.Value);
                        }
                        // Power is recomputed after each artifact, so a hero with several
                        // artifacts runs EmbattlePower several times.
                        wearer.CalculateAllHeroProperty();
                        EmbattlePower();
                    }
                }
            }
            #endregion
        }
        else
        {
            SendNotification(UIEvent.NGAckArtifactloadList);
        }
        // Set only when the reply was processed; on an error reply it stays false, so
        // SendReqHeroList will send again.
        hasAckHeroList = true;
        Debug.LogWarning("HandleAckHeroList End " + System.DateTime.Now.ToString("  yyyy:MM:dd hh:mm:ss.fff"));
    }

    void HandleAddHero(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;
        // The list is cleared first so it holds only the tids from this reply.
        fetterList.Clear();
        NGNtyAddHero dataHero = new NGNtyAddHero();
        CommonFunc.ReadMSGByStream<NGNtyAddHero>(dataHero, data.buf);
        for (int i = 0; i < dataHero.heroList.Count; i++)
        {
            RecruitHero hero = new RecruitHero(dataHero.heroList[i]);
            // A hero that is already present is replaced, not duplicated.
            if (mHeroDataDic.ContainsKey(hero.Uid))
            {
                mHeroDataDic[hero.Uid] = hero;
            }
            else
            {
                mHeroDataDic.Add(hero.Uid, hero);
            }

            // The hero's Uid is used as the hero table id to find its fragment; its recruit entry
            // is removed because it is now owned.
            if (mDRecruitHeroDic.ContainsKey((uint)DBStore.instance.getHero((int)hero.Uid).Frag))
            {
                mDRecruitHeroDic.Remove((uint)DBStore.instance.getHero((int)hero.Uid).Frag);
            }
            hero.RefreshHeroFetters();
            fetterList.Add((int)dataHero.heroList[i].tid);
        }

        EmbattlePower();
        SendNotification(UIEvent.NGAckAddHero);
        SetHeroPromot();
    }

    void HandleDeleHero(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;
        // Removes each hero from the owned map and adds a fresh recruit entry keyed by its
        // fragment id if none exists, so it shows as recruitable again.
        NGNtyDelHero droveheroid = new NGNtyDelHero();
        CommonFunc.ReadMSGByStream<NGNtyDelHero>(droveheroid, data.buf);
        for (int i = 0; i < droveheroid.heroIdList.Count; i++)
        {
            if (mHeroDataDic.ContainsKey((ulong)droveheroid.heroIdList[i]))
            {
                mHeroDataDic.Remove((ulong)droveheroid.heroIdList[i]);
            }
            if (!mDRecruitHeroDic.ContainsKey((uint)DBStore.instance.getHero((int)droveheroid.heroIdList[i]).Frag))
            {
                mDRecruitHeroDic.Add((uint)DBStore.instance.getHero((int)droveheroid.heroIdList[i]).Frag, new DRecruitHero((int)droveheroid.heroIdList[i]));
            }
        }
        SendNotification(UIEvent.NGAckDelHero);

    }

    void HandleTalentUpdate(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;
        NGAckTalentLevelUp dataTalent = new NGAckTalentLevelUp();
        CommonFunc.ReadMSGByStream<NGAckTalentLevelUp>(dataTalent, data.buf);
        TalentUpdate(dataTalent.heroID, dataTalent.talentLv, dataTalent.talentExp);
    }

    void HandleHeroAwakeUpdate(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;
        NGAckHeroAwake dataAwake = new NGAckHeroAwake();
        CommonFunc.ReadMSGByStream<NGAckHeroAwake>(dataAwake, data.buf);
        HeroAwakeUpdate(dataAwake.heroID, dataAwake.awakeLv);
        SendNotification(UIEvent.NGAckHeroAwake);
    }

    void HandleHeroSoulUpdata(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;
        NGAckFightSoulLevelUp dataSoul = new NGAckFightSoulLevelUp();
        CommonFunc.ReadMSGByStream<NGAckFightSoulLevelUp>(dataSoul, data.buf);
        HeroSoulUpdata(dataSoul);
        SendNotification(UIEvent.NGAckFightSoulLevelUp);
    }

    /// <summary>
    /// On success applies the new level and exp through AlterHeroLevel; errors are ignored without
    /// feedback.
    /// </summary>
    void HandleHeroLevelUp(NetEventData data)
    {
        if (data.head.uMsgErrno == 0)
        {
            NGAckHeroLevelUp msg = new NGAckHeroLevelUp();
            CommonFunc.ReadMSGByStream<NGAckHeroLevelUp>(msg, data.buf);
            AlterHeroLevel(msg.uid, msg.level, msg.exp);
            SendNotification(UIEvent.NGAckHeroLevelUp);
        }
    }

    void HandleHeroStarUp(NetEventData data)
    {
        // On a server error it hides the HeroSceneWnd shade so the scene can be used again, and
        // returns without changing data.
        if (data.head.uMsgErrno != 0)
        {
            HeroSceneWnd _heroSceneWnd = Facade.RetrieveMediator(HeroSceneWnd.NAME) as HeroSceneWnd;
            _heroSceneWnd.mHeroSceneWndComp.shade.gameObject.SetActive(false);
            return;
        }
        else
        {
            NGAckHeroStarUp msg = new NGAckHeroStarUp();
            CommonFunc.ReadMSGByStream<NGAckHeroStarUp>(msg, data.buf);
            // The list gets only the star-upped hero's id, for fetter refresh in the UI.
            fetterList.Clear();
            fetterList.Add((int)msg.uid);
            AlterHeroStar(msg.uid, (byte)msg.star);
            SendNotification(UIEvent.NGAckHeroStarUp);
        }
    }

    void HandleGiftLevelUp(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckGiftLevelUp msg = new NGAckGiftLevelUp();
        CommonFunc.ReadMSGByStream<NGAckGiftLevelUp>(msg, data.buf);
        // Cleared before the upgrade so mHeroSkillList holds only this reply's pre-upgrade levels.
        mHeroSkillList.Clear();
        AlterHeroGiftLevel(msg.dwHeroID, msg.dwGiftId, msg.dwGiftLv);
        SendNotification(UIEvent.NGAckGiftLevelUp);
    }

    void HandleGiftAutoLevelUp(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        NGAckGiftAutoLevelUp msg = new NGAckGiftAutoLevelUp();
        CommonFunc.ReadMSGByStream<NGAckGiftAutoLevelUp>(msg, data.buf);
        // One clear covers the whole batch; each gift in giftS then adds its own entry through
        // AlterHeroGiftLevel.
        mHeroSkillList.Clear();
        if (msg.giftS.Count > 0)
        {
            for (int i = 0; i < msg.giftS.Count; i++)
            {
                AlterHeroGiftLevel(msg.dwHeroID, msg.giftS[i].dwGiftId, msg.giftS[i].dwGiftLv);
            }
        }
        SendNotification(UIEvent.NGAckGiftAutoLevelUp);
    }

    void HandleHeroEvolutionUp(NetEventData data)
    {
        if (data.head.uMsgErrno != 0)
            return;
        if (data.head.uMsgErrno != 0)
            return;
        NGAckHeroEvolve msg = new NGAckHeroEvolve();
        CommonFunc.ReadMSGByStream<NGAckHeroEvolve>(msg, data.buf);
        AlterHeroEvolution(msg.dwHeroID, (int)msg.evolveid);
        SendNotification(UIEvent.NGAckHeroEvolve);
    }

    #region 背包的数据
    /// <summary>
    /// Updates mHeroFragmentItem from bag contents, using only items of ItemType 4.
    /// </summary>
    void HandleAckBagList(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;

        NGAckBagList msg = new NGAckBagList();
        CommonFunc.ReadMSGByStream<NGAckBagList>(msg, data.buf);
        PlayerBagProxy.PackItemChange bagCahnge = new PlayerBagProxy.PackItemChange();
        foreach (TPackItem tPackItem in msg.items)
        {
            Item item = DBStore.instance.getItem((int)tPackItem.tid);
            // Known and new fragments take isRecruit from whether their tid is a key in
            // mHeroBaseInfo; known ones also get the new count, and new ones take clientInfo from
            // the hero the item combines into.
            if (item != null && item.ItemType == (int)PlayerBagProxy.BagItemType.HERO_FRAG)   // 碎片物品
            {
                if (mHeroFragmentItem.ContainsKey(tPackItem.tid))
                {
                    mHeroFragmentItem[tPackItem.tid].serverInfo.count = tPackItem.count;
                    mHeroFragmentItem[tPackItem.tid].isRecruit = mHeroBaseInfo.ContainsKey((ulong)tPackItem.tid);
                }
                else
                {
                    var item_hero = new PlayerBagProxy.HeroPackItem();

                    item_hero.serverInfo = new TPackItem();
                    item_hero.serverInfo.count = tPackItem.count;
                    item_hero.serverInfo.tid = tPackItem.tid;

                    if (mHeroBaseInfo.ContainsKey((ulong)tPackItem.tid))
                    {
                        item_hero.isRecruit = true;
                    }
                    else
                    {
                        item_hero.isRecruit = false;
                    }

                    item_hero.itemInfo = item;
                    item_hero.clientInfo = DBStore.instance.getHero(item.CombineResult);

                    mHeroFragmentItem.Add(tPackItem.tid, item_hero);
                }
            }
        }
    }
    #endregion

    #region 武将退出
    void HandleAckHeroRebirth(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;
        NGAckHeroRebirth info = new NGAckHeroRebirth();
        CommonFunc.ReadMSGByStream<NGAckHeroRebirth>(info, data.buf);
        // The reply carries the hero's reset data. For an owned hero the recycle items are read
        // from the old object before it is replaced, because the new object no longer holds them.
        RecruitHero rebornHero = new RecruitHero(info.heroData);
        if (mHeroDataDic.ContainsKey(rebornHero.Uid))
        {
            List<IdCount> returnedItems = new List<IdCount>();
            if (mHeroDataDic[rebornHero.Uid].GetAllRecycleItem.Count > 0)
            {
                for (int i = 0; i < mHeroDataDic[rebornHero.Uid].GetAllRecycleItem.Count; i++)
                {
                    IdCount returnedItem = new IdCount();
                    returnedItem.id = (uint)mHeroDataDic[rebornHero.Uid].GetAllRecycleItem[i].id;
                    returnedItem.count = (uint)mHeroDataDic[rebornHero.Uid].GetAllRecycleItem[i].count;
                    returnedItems.Add(returnedItem);
                }
            }

            PlayerBagProxy bag = Facade.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
            // Shows the returned items in the gift window, with the title text from language key
            // Retire0002.
            bag.OpenShowGiftWnd(returnedItems, false, false, null, null, Game.GetLanguageByKey("Retire0002"));

            mHeroDataDic[rebornHero.Uid] = rebornHero;
        }
        else
        {
            mHeroDataDic.Add(rebornHero.Uid, rebornHero);
        }

        // The reset hero is owned, so any recruit entry for its fragment is removed, then its
        // fetters, squad power and prompt are refreshed.
        if (mDRecruitHeroDic.ContainsKey((uint)DBStore.instance.getHero((int)rebornHero.Uid).Frag))
        {
            mDRecruitHeroDic.Remove((uint)DBStore.instance.getHero((int)rebornHero.Uid).Frag);
        }
        rebornHero.RefreshHeroFetters();
        EmbattlePower();
        SetHeroPromot();

        // The hero uid goes out as an int in the notification body.
        SendNotification(UIEvent.NGAckHeroRebirth, (int)rebornHero.Uid);
    }
    #endregion

    #region 武将神兵
    void HandleAckHeroArmsLevelUp(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;
        NGAckHeroArmsLevelUp point = new NGAckHeroArmsLevelUp();
        CommonFunc.ReadMSGByStream<NGAckHeroArmsLevelUp>(point, data.buf);
        // The level applies only when the hero is owned, but the notification, the upgrade window,
        // the power refresh and the prompt run in every case.
        RecruitHero hero = GetRecruitHero(point.hid);
        if (hero != null)
        {
            hero.HeroArmsUpdate(point.hid, point.level);
        }



        SendNotification(UIEvent.NGAckHeroArmsLevelUp);


        // The window receives the text key Arms0013 as its data.
        Game.GetUIManager().OpenWnd(HeroArmsUpGradeWnd.NAME, false, false, "Arms0013", EUILayer.MaxLayer);
        EmbattlePower();
        SetHeroPromot();
    }

    void HandleAckHeroArmsSkillID(NetEventData data)
    {
        if (data == null)
            return;

        if (data.head.uMsgErrno != 0)
            return;
        var msg = new NGAckHeroArmsSkillSel();
        CommonFunc.ReadMSGByStream<NGAckHeroArmsSkillSel>(msg, data.buf);
        // The skill choice applies only to an owned hero; squad power is recomputed afterwards in
        // every case.
        RecruitHero hero = GetRecruitHero(msg.hid);
        if (hero != null)
        {
            hero.HeroArmsSkill(msg.skillid);
        }
        EmbattlePower();
        SendNotification(UIEvent.NGAckHeroArmsSkillSel);
    }
    #endregion

    public bool HasAckHeroList
    {
        get { return hasAckHeroList; }
    }

    public void SendReqHeroList()
    {
        // Sends the list request only until a list has been handled successfully; it has no body.
        if (!hasAckHeroList)
            Game.GetNetManager().SendProtocolToGS(null, (ushort)MIDGS.MIDHero.ReqHeroList, ENM_MIDGSEndIndex.EID_HERO);
    }

    // 升阶
    public void SendReqHeroBreakUp(ulong uid)
    {
        NGReqHeroEvolve msg = new NGReqHeroEvolve();
        // The uuid is narrowed to uint for dwHeroID.
        msg.dwHeroID = (uint)uid;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqHeroEvolve, ENM_MIDGSEndIndex.EID_HERO);
    }

    public static void SendReqHeroLevelUp(ulong uid, int max_lv)
    {
        NGReqHeroLevelUp msg = new NGReqHeroLevelUp();
        msg.uid = uid;
        msg.max_lv = (ushort)max_lv;           //  max_lv = ( 0 是升级1次，1为升级为最大等级）
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqHeroLevelUp, ENM_MIDGSEndIndex.EID_HERO);
    }


    public static void SendReqHeroStarUp(ulong uid)
    {
        NGReqHeroStarUp msg = new NGReqHeroStarUp();
        msg.uid = uid;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqHeroStarUp, ENM_MIDGSEndIndex.EID_HERO);
    }

    public static void SendReqChangeFragConvert(int fragItemID, int count)
    {
        ReqAckChangeFragConvert msg = new ReqAckChangeFragConvert();
        // The id and count are narrowed to uint; the request is sent under the common message id
        // but routed with the hero end index.
        msg.fragmentID = (uint)fragItemID;
        msg.count = (uint)count;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDCommon.ReqAckChangeFragConvert, ENM_MIDGSEndIndex.EID_HERO);
    }
    /// <summary>  
    /// 发送战魂升级
    /// </summary>
    /// <param name="dwHeroId">武将id</param>
    /// <param name="dwSkillId">主动技能id</param>
    /// <param name="dwCurrentLevel">战魂等级</param>
    public static void SendReqHeroFightSoulUp(uint dwHeroId, uint dwSkillId, uint dwCurrentLevel)
    {
        NGReqFightSoulLevelUp msg = new NGReqFightSoulLevelUp();
        msg.dwCurrentLevel = dwCurrentLevel;
        msg.dwHeroId = dwHeroId;
        msg.dwSkillId = dwSkillId;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqFightSoulLevelUp, ENM_MIDGSEndIndex.EID_HERO);
    }

    public static void SendReqHeroFashionInfo(uint dwHeroID)
    {
        NGReqFashionBuyInfo msg = new NGReqFashionBuyInfo();
        msg.dwHeroId = dwHeroID;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqFashionBuyInfo, ENM_MIDGSEndIndex.EID_HERO);
    }

    public static void SendReqBuyHeroFashion(uint dwHeroID, uint dwPaimaryKey)
    {
        NGReqBuyHeroFashion msg = new NGReqBuyHeroFashion();
        msg.dwHeroId = dwHeroID;
        msg.dwPaimaryKey = dwPaimaryKey;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqBuyFashion, ENM_MIDGSEndIndex.EID_HERO);
    }

    public static void SendReqWearHeroFashion(uint dwHeroID, uint dwFashionID)
    {
        NGReqWearHeroFashion msg = new NGReqWearHeroFashion();
        msg.dwHeroID = dwHeroID;
        msg.dwFashionID = dwFashionID;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqWearFashion, ENM_MIDGSEndIndex.EID_HERO);
    }

    public static void SendReqFashionIcon()
    {
        // Sends the icon data request with no body; the reply arrives as NGAckFashionICon.
        Game.GetNetManager().SendProtocolToGS(null, (ushort)MIDGS.MIDHero.ReqFashionData, ENM_MIDGSEndIndex.EID_HERO);
    }

    public static void SendReqGiftLevelUp(uint heroID, uint giftId, uint times = 1)
    {
        NGReqGiftLevelUp msg = new NGReqGiftLevelUp();
        msg.dwHeroID = heroID;
        msg.dwGiftId = giftId;
        // times defaults to 1, one level per request.
        msg.times = times;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqGiftLevelUp, ENM_MIDGSEndIndex.EID_HERO);
    }

    public static void SendReqGiftAutoLevelUp(uint heroID)
    {
        NGReqGiftAutoLevelUp msg = new NGReqGiftAutoLevelUp();
        msg.dwHeroID = heroID;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqGiftAutoLevelUp, ENM_MIDGSEndIndex.EID_HERO);
    }
    public static void SendReqEquipAutoStrength(uint hero, ulong equipID, byte all)
    {
        NGReqEquipAutoStrength msg = new NGReqEquipAutoStrength();
        msg.heroid = hero;
        msg.equipID = equipID;
        // all is passed through unchanged as a byte flag in the strengthen request.
        msg.all = all;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDEquip.ReqEquipAutoStrengthen, ENM_MIDGSEndIndex.EID_HERO);
    }

    #region 武将天赋类
    /// <summary>
    /// 天赋升级
    /// </summary>
    /// <param name="heroID">英雄id</param>
    /// <param name="item">使用道具 可以为0</param>
    public static void SendReqTalentLevelUp(uint heroID, List<IDCount> item)
    {
        NGReqTalentLevelUp msg = new NGReqTalentLevelUp();
        msg.heroID = heroID;
        // item must not be null, since Count is read; an empty list sends no items. Each IDCount
        // is copied into the wire IdCount with its id and count narrowed to uint.
        if (item.Count > 0)
        {
            for (int i = 0; i < item.Count; i++)
            {
                IdCount id = new IdCount();
                id.id = (uint)item[i].id;
                id.count = (uint)item[i].count;
                msg.useItem.Add(id);
            }
        }
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqTalentLevelUp, ENM_MIDGSEndIndex.EID_HERO);
    }
    #endregion

    #region 武将觉醒/神兵类
    /// <summary>
    /// 武将觉醒
    /// </summary>
    /// <param name="heroID"></param>
    public static void SendReqHeroAwake(uint heroID)
    {
        NGReqHeroAwake msg = new NGReqHeroAwake();

        msg.heroID = heroID;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqHeroAwake, ENM_MIDGSEndIndex.EID_HERO);
    }
    /// <summary>
    /// 武将退出
    /// </summary>
    /// <param name="heroid"></param>
    public void SendReqHeroRebirth(uint heroid)
    {
        // Records the server time before sending, so GetRetireTime gives the moment the retire
        // request left.
        retire = Game.GetTimeManager().serverTime;
        NGReqHeroRebirth msg = new NGReqHeroRebirth();
        msg.heroID = heroid;
        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqHeroRebirth, ENM_MIDGSEndIndex.EID_HERO);
    }

    /// <summary>
    /// 武将神兵
    /// </summary>
    /// <param name="heroid"></param>
    public void SendReqHeroArmsLevelUp(uint heroid)
    {
        NGReqHeroArmsLevelUp msg = new NGReqHeroArmsLevelUp();
        msg.hid = heroid;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqHeroArmsLevelUp, ENM_MIDGSEndIndex.EID_HERO);
    }

    /// <summary>
    /// 武将神兵技能
    /// </summary>
    /// <param name="heroid"></param>
    public void SendReqHeroArmsSkillSel(uint heroid, uint skillID)
    {
        NGReqHeroArmsSkillSel msg = new NGReqHeroArmsSkillSel();
        msg.hid = heroid;
        msg.skillid = skillID;

        MemoryStream stream = CommonFunc.GetMSGStream(msg);
        Game.GetNetManager().SendProtocolToGS(stream, (ushort)MIDGS.MIDHero.ReqHeroArmsSkillSel, ENM_MIDGSEndIndex.EID_HERO);
    }
    #endregion
    public int SetHeroIndex(uint heroID)
    {
        // Sorts a copy of the owned heroes with CommonDefine.SortHeroList and returns the hero's
        // position in that order; the stored map is not reordered.
        List<RecruitHero> sortedHeroes = new List<RecruitHero>(mHeroDataDic.Values);
        sortedHeroes.Sort(CommonDefine.SortHeroList);
        for (int i = 0; i < sortedHeroes.Count; i++)
        {
            if (sortedHeroes[i].Uid == heroID)
            {
                return i;
            }
        }
        // An unknown hero also returns 0, the same as the first hero in sorted order.
        return 0;
    }

}
