/*
 * Keeps a recruited hero's skills, equipment, artifacts, bonds, talent, arms, soul, treasure and
 * skin, and merges one property dictionary per system into a single combined stat table. The
 * constructors build each part from the server card and finish with CalculateAllHeroProperty. Each
 * later mutator (level, star, evolution, arms, talent, awake, soul, treasure) updates its own part
 * and then recalculates. The prompt checks read flags that the refresh methods cache, so
 * RefreshHeroConsume or RefreshEquipConsume must run before prompts are accurate. Setting up bonds
 * also writes into other recruited heroes' bond dictionaries through HeroProxy. AllRecycleItem
 * fills one shared dictionary keyed by item id, and GetAllRecycleItem copies its values out.
 */
using System.Collections.Generic;
using System;
using SanGuo.Protocol;
using Assets.Scripts.View.UI.Hero;
using SanGuo.DB;
using CALNEREN.Patterns;

/// <summary>
/// Both data constructors set IsRecruit to true. The combined table allProperty is replaced only
/// when every cultivate module flag is true and the player has unlocked the hero system; otherwise
/// it keeps its last value.
/// </summary>
[Serializable]
public class RecruitHero : HeroData
{
    #region protype
    /// <summary>
    /// The order matters. The skin is applied first because InitHeroSkin replaces HeroDB, and the
    /// skill and bond setup then read GiftID and HeroFetters from that row. Equipment is set up
    /// before the final calculation because InitEquip also loads the evolution row.
    /// </summary>
    public RecruitHero(THeroCard info, List<THeroCard> allHero)
        :base(info)
    {
        IsRecruit = true;
        // The skin id starts as the card's template id and is overwritten below when a fashion id
        // is present.
        skinID = info.tid;
        talentData = new TalentData(info);
        heroArms.Init((uint)info.uuid, info.armslevel, info.armsSkill, info.level);
        // A fashion id of 0 means no skin is applied, so HeroDB stays as the base class set it.
        if (info.dwFashionId != 0)
        {
            InitHeroSkin(info.dwFashionId);
        }
        InitHeroSkill(info.gifts, (int)info.level, Grade, (int)info.awakeLv);
        InitEquip(info.equips);
        InitHeroFetters(info.fetters);
        // Runs last so that every subsystem is populated before the per-system dictionaries are
        // merged.
        CalculateAllHeroProperty();
    }

    /// <summary>
    /// Follows the same set-up sequence as the other data constructor, for the same ordering
    /// reasons.
    /// </summary>
    public RecruitHero(THeroCard info)
        :base(info)
    {
        IsRecruit = true;
        skinID = info.tid;
        talentData = new TalentData(info);
        heroArms.Init((uint)info.uuid, info.armslevel, info.armsSkill, info.level);
        if (info.dwFashionId != 0)
        {
            InitHeroSkin(info.dwFashionId);
        }
        InitHeroSkill(info.gifts, (int)info.level, Grade, (int)info.awakeLv);
        InitEquip(info.equips);
        InitHeroFetters(info.fetters);
        CalculateAllHeroProperty();
    }

    /// <summary>
    /// Leaves every collection at its field initializer and runs no calculation, so MaxFight and
    /// MaxSpeed read 0 until properties are computed.
    /// </summary>
    public RecruitHero()
        : base()
    {
    }

    #endregion
    #region field
    /// <summary>
    /// Holds one entry per HeroDB.GiftID, in table order; each entry's index in that list is passed
    /// to HeroSkill as its slot.
    /// </summary>
    List<HeroSkill> heroSkillList = new List<HeroSkill>();

    List<HeroEquip> heroEquipList = new List<HeroEquip>();

    /// <summary>
    /// The data constructors replace this with a TalentData built from the server card.
    /// </summary>
    TalentData talentData = new TalentData();

    /// <summary>
    /// The data constructors initialise this from the card's arms level, arms skill and hero level.
    /// </summary>
    HeroArms heroArms = new HeroArms();

    /// <summary>
    /// Stays null until SetHeroTreasure is called. HeroTreasure shows its prompt only while this is
    /// null, and CalculateAllTreasureProxy uses an empty contribution while it is null.
    /// </summary>
    TreasureProxy.TreasureData heroTreasure;

    /// <summary>
    /// Keyed by bond (FettersID). Other heroes' InitHeroFetters, HeroStarFetters and
    /// RefreshHeroFetters can also add entries here or upgrade existing ones.
    /// </summary>
    Dictionary<Int32, HeroFetters> heroFettersDic = new Dictionary<int, HeroFetters>();

    int maxFight = 0;

    UInt32 skinID = 0;

    /// <summary>
    /// Each per-system dictionary below is replaced as a whole by its Calculate method and then
    /// passed to NewCalculateAllProperty. When a system's player-level gate fails, its dictionary
    /// keeps its previous value, which starts out empty.
    /// </summary>
    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroEquipProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroSkillProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroFettersProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroArtifactProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroRelicsProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroTalentProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroOfficeProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroArmsProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHeroTreasureProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData> allHomeProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();

    #endregion
    #region atrr

    public List<HeroSkill> HeroSkillList
    {
        get { return heroSkillList; }
        set { heroSkillList = value; }
    }

    public List<HeroEquip> HeroEquipList
    {
        get { return heroEquipList; }
        set { heroEquipList = value; }
    }

    public TalentData HeroTalentData
    {
        get { return talentData; }
    }

    public HeroArms GetHeroArms
    {
        get { return heroArms; }
    }

    public TreasureProxy.TreasureData GetHeroTreasure
    {
        get { return heroTreasure; }
    }

    /// <summary>
    /// Recalculates straight away, so equipping a treasure or clearing it with null changes the
    /// combined stats at once.
    /// </summary>
    public void SetHeroTreasure(TreasureProxy.TreasureData data)
    {
        heroTreasure = data;
        CalculateAllHeroProperty();
    }

    public Dictionary<Int32, HeroFetters> HeroFettersDic
    {
        get { return heroFettersDic; }
        set { heroFettersDic = value; }
    }

    /// <summary>
    /// Reads Fight from the last combined table rather than from the backing field, and returns 0
    /// before the first full calculation.
    /// </summary>
    public int MaxFight
    {
        get 
        {
            if (allProperty.ContainsKey(CommonDefine.HeroProperty.Fight))
            {
                return allProperty[CommonDefine.HeroProperty.Fight];
            }
            return 0;
        }
        set { maxFight = value; }
    }

    /// <summary>
    /// Reads Speed from the last combined table, and returns 0 when that key has not been
    /// calculated.
    /// </summary>
    public int MaxSpeed
    {
        get
        {
            if (allProperty.ContainsKey(CommonDefine.HeroProperty.Speed))
            {
                return allProperty[CommonDefine.HeroProperty.Speed];
            }
            return 0;
        }
        set { maxFight = value; }
    }

    public UInt32 SkinID
    {
        get { return skinID; }
        set { skinID = value; }
    }

    /// <summary>
    /// A server position of 0 means the hero is not in the main lineup; any other value means it
    /// is.
    /// </summary>
    public bool MainEmbattleBL
    {
        get
        {
            if (ServerInfo.pos == 0)
            {
                return false;
            }
            return true;
        }
    }

    public int MainEmbattlePos
    {
        get
        {
            return (int)ServerInfo.pos;
        }
    }

    /// <summary>
    /// Scans the whole hero exp table on every call. It adds RecycleExp for each row whose ExpIndex
    /// matches this hero's curve and whose Level equals the current level. For example, a single
    /// matching row with RecycleExp 500 gives 500, and no matching row gives 0.
    /// </summary>
    int recyclexp()
    {
        int getnumber = 0;
        
        foreach (var item in DBStore.instance.HeroExpDic())
        {
            if (item.Value.ExpIndex == HeroDB.ExpIndex && item.Value.Level == Level)
            {
                getnumber = getnumber + item.Value.RecycleExp;
            }
        }
        return getnumber;
    }

    public int GetRecyclExp
    {
        get
        {
            return recyclexp();
        }
    }

    /// <summary>
    /// Holds the equipped artifacts. An entry's Artifact may be null, and the prompt and property
    /// checks skip such entries.
    /// </summary>
    Dictionary<UInt64, ArtifactProxy.EquipBase> artifactBaseDic = new Dictionary<UInt64, ArtifactProxy.EquipBase>();

    /// <summary>
    /// Keyed by artifact slot type. IsArtifactEquip rewrites it: a slot is true when that type is
    /// not worn and the bag holds a fitting artifact for this hero's job.
    /// </summary>
    Dictionary<int, bool> artifactSlotDic = new Dictionary<int, bool>();

    public Dictionary<UInt64, ArtifactProxy.EquipBase> ArtifactBaseDic
    {
        get { return artifactBaseDic; }
        set { artifactBaseDic = value; }
    }

    public Dictionary<int, bool> ArtifactSlotDic
    {
        get { return artifactSlotDic; }
        set { artifactSlotDic = value; }
    }

    /// <summary>
    /// NewCalculateAllProperty replaces this as a whole; it is never merged.
    /// </summary>
    Dictionary<CommonDefine.HeroProperty, int> allProperty = new Dictionary<CommonDefine.HeroProperty, int>();

    public Dictionary<CommonDefine.HeroProperty, int> AllProperty
    {
        get { return allProperty; }
    }

    /// <summary>
    /// InitEvolution replaces this with the table row for EvolutionID. JudgeHeroEvolution checks it
    /// for null before reading NextID.
    /// </summary>
    SanGuo.DB.HeroEvolution heroEvolution = new SanGuo.DB.HeroEvolution();

    public SanGuo.DB.HeroEvolution HeroEvolution
    {
        get { return heroEvolution; }
    }

    #endregion
    #region 刷新
    /// <summary>
    /// The base call runs first so that Level already holds the new value when the arms flag,
    /// equipment consumes and skills are refreshed. RefreshEquipConsume recalculates properties
    /// itself, so the stats are computed twice here.
    /// </summary>
    public override void UpHeroLevel(ulong id, uint lv, uint exp)
    {
        base.UpHeroLevel(id, lv, exp);
        heroArms.SetArmsUpgradeBool((int)Level);
        RefreshEquipConsume();
        CalculateAllHeroProperty();
    }

    /// <summary>
    /// The base call updates Star first. HeroStarFetters then pushes bond upgrades to main heroes
    /// whose bonds list this hero as a star partner.
    /// </summary>
    public override void UpHeroStar(ulong id, byte star)
    {
        base.UpHeroStar(id, star);
        HeroStarFetters();
        CalculateAllHeroProperty();
    }
    #endregion
    #region hreo skill
    ///初始化武将副将
    void InitHeroSkill(List<SanGuo.Protocol.IDCCampRes> serSkill, int heroLv, int heroGrade, int awakeLv)
    {
        // The list is cleared so that rebuilding it after a skin swap does not duplicate skills.
        heroSkillList.Clear();
        var hd = HeroDB;
        //副将容错 默认都是没有升过级的
        
        if (hd != null && hd.GiftID.Count > 0)
        {
            // Each skill starts at level 0 and takes the server count as its level when the server
            // lists the same gift id; if several server entries match, the last one wins. For
            // example, GiftID [101,102] with server [{102,3}] gives 101 at level 0 and 102 at
            // level 3.
            for (int i = 0; i < hd.GiftID.Count; i++)
            {
                HeroSkill itemskill = new HeroSkill(hd.GiftID[i], i, 0, heroGrade, heroLv, awakeLv);
                
                if (serSkill.Count > 0)
                {
                    for (int j = 0; j < serSkill.Count; j++)
                    {
                        if ((int)serSkill[j].id == hd.GiftID[i])
                        {
                            itemskill = new HeroSkill((int)serSkill[j].id, i,
                                (int)serSkill[j].count, heroGrade, heroLv, awakeLv);
                        }
                    }
                }
                heroSkillList.Add(itemskill);
            }
        }
    }

    /// <summary>
    /// Swaps HeroDB and NAMEID to the skin's hero row, so HeroDB.HeroID, GiftID, HeroFetters, Job
    /// and Frag all come from that row afterwards.
    /// </summary>
    void InitHeroSkin(UInt32 id)
    {
        skinID = id;
        HeroDB = DBStore.instance.getHero((int)id);
        NAMEID = HeroDB.NameID;
    }
    #endregion
    #region equip
    void InitEquip(List<SanGuo.Protocol.EquipKV> equip)
    {
        heroEquipList.Clear();
        for (int i = 0; i < equip.Count; i++)
        {
            // Every HeroEquip receives the full server equipment list along with its own entry and
            // the hero level.
            HeroEquip heroequip = new HeroEquip(equip[i], (int)Level, equip);
            heroEquipList.Add(heroequip);
        }
        // Evolution is loaded after the equipment list is filled because JudgeHeroEvolution reads
        // the equipment stars.
        InitEvolution(EvolutionID);
    }
    #endregion
    #region skin

    /// <summary>
    /// Rebuilds skills from ServerInfo against the new skin's gift list, passing evolveid in the
    /// grade position. It neither rebuilds bonds nor recalculates properties.
    /// </summary>
    public void ReplaceHeroSkin(UInt32 id)
    {
        InitHeroSkin(id);
        InitHeroSkill(ServerInfo.gifts, (int)ServerInfo.level, (int)ServerInfo.evolveid, (int)ServerInfo.awakeLv);
    }

    #endregion
    #region evolution
    /// <summary>
    /// Looks up the row for the current EvolutionID property and recomputes the cached
    /// HeroEvolutionBl that ShowHeroEvolutionBl reads.
    /// </summary>
    void InitEvolution(UInt32 evolution)
    {
        heroEvolution = DBStore.instance.getHeroEvolution((int)EvolutionID);
        HeroEvolutionBl = JudgeHeroEvolution();
    }

    /// <summary>
    /// EvolutionID must be set before InitEvolution, because the lookup reads the property. The
    /// base and evolution stats are then recomputed, and skill unlocks are re-checked against the
    /// new evolution level before everything is combined.
    /// </summary>
    public void EvolutionUpgrade(UInt32 tid)
    {
        EvolutionID = tid;
        InitEvolution(tid);
        CalculateProperty  calculator = new CalculateProperty ();
        HeroProperty = calculator.HeroProperty(HeroDB.HeroID, Star, (int)Level);
        EvolutionProperty = calculator.HeroEvolutionProperty((int)EvolutionID);
        for (int i = 0; i < heroSkillList.Count; i++)
        {
            heroSkillList[i].ISOpenSkill(heroSkillList[i].Level, heroSkillList[i].GiftID, heroEvolution.EvolutionLv, (int)Level, talentData.AwakeLevel);
        }
        CalculateAllHeroProperty();
    }

    /// <summary>
    /// Returns true only when the evolution system is unlocked for the player, the hero has at
    /// least one equipment, a next evolution exists (NextID is not 0), and every equipment's star
    /// is at least RequiredFateLv. For example, RequiredFateLv 3 with equipment stars [3,4,2]
    /// returns false at the third item.
    /// </summary>
    bool JudgeHeroEvolution()
    {
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_EVOLUTION)
            && heroEquipList.Count > 0 && heroEvolution != null && heroEvolution.NextID != 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                if (heroEvolution.RequiredFateLv > heroEquipList[i].EquipDB.Star)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }
    #endregion
    #region 羁绊
    /// <summary>
    /// Works through each bond in HeroDB.HeroFetters using its star-1 row. When this hero is a main
    /// hero of the bond, it stores its own entry, taking the server count if the server lists that
    /// bond and using the default constructor otherwise. When it is not a main hero but appears in
    /// HeroStar, it upgrades or adds the entry on each main hero that the proxy already holds; main
    /// heroes the proxy does not yet hold are skipped.
    /// </summary>
    void InitHeroFetters(List<SanGuo.Protocol.IDCCampRes> fetters)
    {
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (HeroDB != null && HeroDB.HeroFetters.Count > 0)
        {
            for (int i = 0; i < HeroDB.HeroFetters.Count; i++)
            {
                SanGuo.DB.HeroFetters fettersRow = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(HeroDB.HeroFetters[i], 1);
                if (fettersRow != null)
                {
                    if (fettersRow.HeroMain.Contains((int)Uid))
                    {
                        // With an empty server list, the else branch below stores a default entry
                        // for the bond.
                        if (fetters.Count > 0)
                        {
                            bool judgebl = false;
                            for (int j = 0; j < fetters.Count; j++)
                            {
                                if (fettersRow.FettersID == fetters[j].id)
                                {
                                    judgebl = true;
                                    if (heroFettersDic.ContainsKey(fettersRow.FettersID))
                                    {
                                        heroFettersDic[fettersRow.FettersID] = new HeroFetters((int)fetters[j].id, (int)fetters[j].count, (int)Uid, (int)Level);
                                    }
                                    else
                                    {
                                        heroFettersDic.Add(fettersRow.FettersID, new HeroFetters((int)fetters[j].id, (int)fetters[j].count, (int)Uid, (int)Level));
                                    }
                                }
                            }
                            // The bond has no server record, so this hero's entry is reset to the
                            // default constructor.
                            if (!judgebl)
                            {
                                if (heroFettersDic.ContainsKey(fettersRow.FettersID))
                                {
                                    heroFettersDic[fettersRow.FettersID] = new HeroFetters(fettersRow.FettersID, (int)Uid);
                                }
                                else
                                {
                                    heroFettersDic.Add(fettersRow.FettersID, new HeroFetters(fettersRow.FettersID, (int)Uid));
                                }
                            }

                        }
                        else
                        {
                            if (heroFettersDic.ContainsKey(fettersRow.FettersID))
                            {
                                heroFettersDic[fettersRow.FettersID] = new HeroFetters(fettersRow.FettersID, (int)Uid);
                            }
                            else
                            {
                                heroFettersDic.Add(fettersRow.FettersID, new HeroFetters(fettersRow.FettersID, (int)Uid));
                            }
                        }
                    }
                    else
                    {
                        // This branch changes other heroes' bond dictionaries, not this hero's,
                        // and does not recalculate their properties.
                        if (fettersRow.HeroMain.Count > 0)
                        {
                            for (int j = 0; j < fettersRow.HeroMain.Count; j++)
                            {
                                if (fettersRow.HeroStar.Contains((int)Uid) && proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]) != null)
                                {
                                    if (proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic.ContainsKey(fettersRow.FettersID))
                                    {
                                        proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic[fettersRow.FettersID].HeroStarUpgrade();
                                    }
                                    else
                                    {
                                        proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic.Add(fettersRow.FettersID, new HeroFetters(fettersRow.FettersID, fettersRow.HeroMain[j]));
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Covers only the partner side of InitHeroFetters. For every bond that lists this hero in
    /// HeroStar, it upgrades the entry on each recruited main hero, or adds a default entry if that
    /// hero lacks one. This hero's own dictionary is left unchanged.
    /// </summary>
    public void HeroStarFetters()
    {
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (HeroDB.HeroFetters.Count > 0)
        {
            for (int i = 0; i < HeroDB.HeroFetters.Count; i++)
            {
                SanGuo.DB.HeroFetters fettersRow = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(HeroDB.HeroFetters[i], 1);
                if (fettersRow != null && fettersRow.HeroMain.Count > 0)
                {
                    for (int j = 0; j < fettersRow.HeroMain.Count; j++)
                    {
                        if (fettersRow.HeroStar.Contains((int)Uid) && proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]) != null)
                        {
                            if (proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic.ContainsKey(fettersRow.FettersID))
                            {
                                proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic[fettersRow.FettersID].HeroStarUpgrade();
                            }
                            else
                            {
                                proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic.Add(fettersRow.FettersID, new HeroFetters(fettersRow.FettersID, fettersRow.HeroMain[j]));
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Works like InitHeroFetters, except that this hero's own main-bond entries are always reset
    /// to the default constructor and no server counts are used.
    /// </summary>
    public void RefreshHeroFetters()
    {
        HeroProxy proxy = Facade.Instance.RetrieveProxy(HeroProxy.NAME) as HeroProxy;
        if (HeroDB.HeroFetters.Count > 0)
        {
            for (int i = 0; i < HeroDB.HeroFetters.Count; i++)
            {
                SanGuo.DB.HeroFetters fettersRow = DBStore.instance.getHeroFettersbyFettersIDAndFettersStar(HeroDB.HeroFetters[i], 1);
                if (fettersRow != null && fettersRow.HeroMain.Count > 0)
                {
                    if (fettersRow.HeroMain.Contains((int)Uid))
                    {
                        if (heroFettersDic.ContainsKey(fettersRow.FettersID))
                        {
                            heroFettersDic[fettersRow.FettersID] = new HeroFetters(fettersRow.FettersID, (int)Uid);
                        }
                        else
                        {
                            heroFettersDic.Add(fettersRow.FettersID, new HeroFetters(fettersRow.FettersID, (int)Uid));
                        }
                    }
                    else
                    {
                        for (int j = 0; j < fettersRow.HeroMain.Count; j++)
                        {
                            if (fettersRow.HeroStar.Contains((int)Uid) && proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]) != null)
                            {
                                if (proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic.ContainsKey(fettersRow.FettersID))
                                {
                                    proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic[fettersRow.FettersID].HeroStarUpgrade();
                                }
                                else
                                {
                                    proxy.GetRecruitHero((ulong)fettersRow.HeroMain[j]).HeroFettersDic.Add(fettersRow.FettersID, new HeroFetters(fettersRow.FettersID, fettersRow.HeroMain[j]));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion
    #region 培养
    public void HeroArmsUpdate(uint HeroID, uint level)
    {
        // The hero's current level is passed along so the arms can work out their upgrade state.
        heroArms.ArmsLevelUp((int)HeroID, (int)level, (int)Level);
        CalculateAllHeroProperty();
    }

    public void HeroArmsSkill(uint SkillID)
    {
        heroArms.SetHeroArmsSkillID((int)SkillID);
        CalculateAllHeroProperty();
    }

    public void TalentUpdate(uint level, uint exp)
    {
        talentData.TalentUpgrade(HeroDB.HeroID, (int)level, (int)exp);
        CalculateAllHeroProperty();
    }

    /// <summary>
    /// The awake level is updated before skills are re-checked, because ISOpenSkill receives
    /// talentData.AwakeLevel.
    /// </summary>
    public void HeroAwakeUpdate(uint level)
    {
        talentData.AwakeUpgrade(HeroDB.HeroID, (int)level);
        for (int i = 0; i < heroSkillList.Count; i++)
        {
            heroSkillList[i].ISOpenSkill(heroSkillList[i].Level, heroSkillList[i].GiftID, heroEvolution.EvolutionLv, (int)Level, talentData.AwakeLevel);
        }
        CalculateAllHeroProperty();
    }

    public void HeroSoulLevelUp(uint skillID, uint level)
    {
        // Every soul entry whose id matches has its level set in place; found records whether any
        // entry matched.
        bool found = false;
        if (GetSoulList.Count > 0)
        {
            for (int i = 0; i < GetSoulList.Count; i++)
            {
                if (GetSoulList[i].id == skillID)
                {
                    found = true;
                    GetSoulList[i].count = level;
                }
            }
        }
        // When no entry matched, a one-entry list holding the new soul is passed to SetSoulList.
        if (!found)
        {
            SanGuo.Protocol.IDCCampRes soul = new SanGuo.Protocol.IDCCampRes();
            soul.id = skillID;
            soul.count = level;
            List<SanGuo.Protocol.IDCCampRes> souls = new List<SanGuo.Protocol.IDCCampRes>();
            souls.Add(soul);
            SetSoulList(souls);
        }
        // SoulProperty is rebuilt from the soul list as a whole, not only from the entry that
        // changed.
        SoulProperty = CalculateProperty.GetInstance().HeroSoulProperty(GetSoulList, (int)Level);
        CalculateAllHeroProperty();
    }
    #endregion
    #region 刷新装备神器
    public void RefreshEquipConsume()
    {
        // The server equipment entries are collected first, because each RefreshConsume call needs
        // the complete list.
        List<SanGuo.Protocol.EquipKV> equips = new List<SanGuo.Protocol.EquipKV>();
        if (heroEquipList.Count > 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                equips.Add(heroEquipList[i].ServerEquip);
            }
        }
        if (heroEquipList.Count > 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                heroEquipList[i].RefreshConsume((int)Level, equips);
            }
        }
        if (heroSkillList.Count > 0)
        {
            for (int i = 0; i < heroSkillList.Count; i++)
            {
                heroSkillList[i].RefreshSkill((int)Level, Grade, talentData.AwakeLevel);
            }
        }
        // Evolution is re-judged after the equipment consumes are refreshed, and properties are
        // recalculated last.
        talentData.Refresh();
        InitEvolution(EvolutionID);
        CalculateAllHeroProperty();
    }

    /// <summary>
    /// Refreshes consumes, skills, artifacts, evolution and the cached level, star and arms flags
    /// that the prompt checks read. Unlike RefreshEquipConsume, it does not recalculate properties.
    /// </summary>
    public void RefreshHeroConsume()
    {
        List<SanGuo.Protocol.EquipKV> equips = new List<SanGuo.Protocol.EquipKV>();
        
        if (heroEquipList.Count > 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                equips.Add(heroEquipList[i].ServerEquip);
            }
        }
        if (heroEquipList.Count > 0)
        {
            for (int i = 0; i < heroEquipList.Count; i++)
            {
                heroEquipList[i].RefreshConsume((int)Level, equips);
            }
        }
        // This must follow the equipment refresh, since JudgeHeroEvolution reads the equipment
        // stars.
        InitEvolution(EvolutionID);
        if (heroSkillList.Count > 0)
        {
            for (int i = 0; i < heroSkillList.Count; i++)
            {
                heroSkillList[i].RefreshSkill((int)Level, Grade, talentData.AwakeLevel);
            }
        }
        foreach (KeyValuePair<UInt64, ArtifactProxy.EquipBase> item in artifactBaseDic)
        {
            item.Value.RefreshArtifact();
        }
        // The star and level-up flags are recomputed from the current star, level and HeroExpDiff;
        // ShowHeroStar and ShowHeroLevel read them.
        HeroUpStarBl = StarUpgradeBl(Star, HeroDB.HeroID, (int)Level);
        HeroUpgrade = HeroLevelUpBl((int)Level, HeroDB, HeroExpDiff);
        talentData.Refresh();
        heroArms.SetArmsUpgradeBool((int)Level);
    }
    #endregion
    #region  武将提示
    /// <summary>
    /// The first five checks always run, even after one has succeeded, so ShowHeroArtifact's call
    /// to IsArtifactEquip rebuilds artifactSlotDic on every call. The last four return as soon as
    /// one succeeds.
    /// </summary>
    public bool IsShowHeroPrompt()
    {
        bool isShow = false;
        if (ShowHeroEquip())
        {
            isShow = true;
        }

        if (ShowHeroEvolutionBl())
        {
            isShow = true;
        }

        if (ShowHeroArtifact())
        {
            isShow = true;
        }

        if (ShowHeroStar())
        {
            isShow = true;
        }
        if (ShowHeroLevel())
        {
            isShow = true;
        }

        if (ShowSkillUpgrade())
        {
            return true;
        }

        if (HeroAwakeUpgrade())
        {
            return true;
        }

        if (HeroArmsUpgrade())
        {
            return true;
        }
        if (HeroTreasure())
        {
            return true;
        }
        return isShow;
    }
    #region  等级
    /// <summary>
    /// Needs the level module to be open for this hero's level and the HeroUpgrade flag that
    /// RefreshHeroConsume caches.
    /// </summary>
    public bool ShowHeroLevel()
    {
        if (CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UP_HERO_LEVEL, (int)Level)
            && HeroUpgrade)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region  星级
    public bool ShowHeroStar()
    {
        if (CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UP_HERO_STAR, (int)Level)
            && HeroUpStarBl)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region 装备
    /// <summary>
    /// Returns true when any equipment shows a plate prompt or any gem slot reports HaveGem. No
    /// module-level gate is applied here.
    /// </summary>
    public bool ShowHeroEquip()
    {
        if (ShowEquipPlate() || ShowEquipGem())
        {
            return true;
        }
        return false;
    }
    #endregion
    #region  神兵
    /// <summary>
    /// All three checks run, so IsArtifactEquip updates the slot flags even when a plate or star
    /// prompt is already due.
    /// </summary>
    public bool ShowHeroArtifact()
    {
        bool bl = false;
        if (ShowArtifactEquip())
        {
            bl = true;
        }
        if (ShowArtifactPlate())
        {
            bl = true;
        }
        if (ShowArtifactStar())
        {
            bl = true;
        }
        return bl;
    }
    #endregion

    #region  装备
    public bool ShowEquipPlate()
    {
        for (int i = 0; i < HeroEquipList.Count; i++)
        {
            if (HeroEquipList[i].ShowPlateBl)
            {
                return true;
            }
        }
        return false;
    }

    public bool ShowEquipGem()
    {
        for (int i = 0; i < HeroEquipList.Count; i++)
        {
            for (int j = 0; j < HeroEquipList[i].GemList.Count; j++)
            {
                if (HeroEquipList[i].GemList[j].HaveGem)
                {
                    return true;
                }
            }
        }
        return false;
    }
    #endregion
    #region 进化
    public bool ShowHeroEvolutionBl()
    {
        if (CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UP_HERO_EVOLUTION, (int)Level)
            && HeroEvolutionBl)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region 神兵
    /// <summary>
    /// IsArtifactEquip is evaluated before the module check, so artifactSlotDic is refreshed even
    /// when the equip module is closed at this level.
    /// </summary>
    public bool ShowArtifactEquip()
    {
        if (IsArtifactEquip() && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UP_NEWEQUIP_EQUIP, (int)Level))
        {
            return true; 
        }
        return false;
    }

    public bool ShowArtifactPlate()
    {
        if (CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UP_NEWEQUIP_INTENSIFY, (int)Level) && IsArtifactPlate())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Entries with a null Artifact, which appear to be unfilled slots, are skipped.
    /// </summary>
    public bool IsArtifactPlate()
    {
        foreach (KeyValuePair<UInt64, ArtifactProxy.EquipBase> item in artifactBaseDic)
        {
            if (item.Value.Artifact != null && item.Value.ISIntensifyBool)
            {
                return true;
            }
        }
        return false;
    }

    public bool ShowArtifactStar()
    {
        if (CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UP_NEWEQUIP_STAR, (int)Level) && IsArtifactStar())
        {
            return true;
        }
        return false;
    }

    public bool IsArtifactStar()
    {
        foreach (KeyValuePair<UInt64, ArtifactProxy.EquipBase> item in artifactBaseDic)
        {
            if (item.Value.Artifact != null && item.Value.ISStarBool)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// For each slot type in the table: if the hero already wears an artifact of that type, the
    /// slot flag is false; otherwise it is true when the bag holds an artifact of that type whose
    /// Career includes HeroDB.Job. For example, slot types 1 and 2, with type 1 worn and a
    /// job-matching type 2 in the bag, give {1:false, 2:true} and a result of true. When the
    /// player-level gate fails, the dictionary is left unchanged and the method returns false.
    /// </summary>
    public bool IsArtifactEquip()
    {
        bool bl = false;
        if(CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP_EQUIP))
        {
            ArtifactProxy proxy = Facade.Instance.RetrieveProxy(ArtifactProxy.NAME) as ArtifactProxy;
            foreach (var item in DBStore.instance.ArtifactSlotDic())
            {
                bool judgeUp = false;
                bool slotEquippable = false;
                foreach (var wornArtifact in artifactBaseDic)
                {
                    if (wornArtifact.Value.Artifact != null && wornArtifact.Value.Artifact.Type == item.Value.Type)
                    {
                        judgeUp = true;
                    }
                }
                if (!judgeUp)
                {
                    foreach (var bagArtifact in proxy.BagArtufactDic)
                    {
                        if (bagArtifact.Value.Artifact.Type == item.Value.Type
                            && bagArtifact.Value.Artifact.Career.Contains(HeroDB.Job))
                        {
                            bl = true;
                            slotEquippable = true;
                        }
                    }
                }
                // The dictionary is keyed by Type, so several table slots that share a type write
                // to the same key.
                if (artifactSlotDic.ContainsKey(item.Value.Type))
                {
                    artifactSlotDic[item.Value.Type] = slotEquippable;
                }
                else
                {
                    artifactSlotDic.Add(item.Value.Type, slotEquippable);
                }
            }
        }
        return bl;
    }
    #endregion

    #region  武将技能
    public bool ShowSkillUpgrade()
    {
        if (CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UP_HERO_SKILL, (int)Level) && HeroSkillUpgrade())
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A skill counts only when it is both upgradeable and open.
    /// </summary>
    public bool HeroSkillUpgrade()
    {
        for (int i = 0; i < HeroSkillList.Count; i++)
        {
            if (HeroSkillList[i].ISUpgrade && heroSkillList[i].ISOpen)
            {
                return true;
            }
        }
        return false;
    }
    #endregion
    #region 觉醒
    /// <summary>
    /// Has no module-level gate. It returns true when an awake upgrade is possible and the awake
    /// level is not already at its maximum.
    /// </summary>
    public bool HeroAwakeUpgrade()
    {
        if (talentData.IsAwakeUpgrade && !talentData.IsAwakeMax)
        {
            return true;
        }
        return false;
    }
    #endregion
    #region 武器
    public bool HeroArmsUpgrade()
    {
        // Returns the flag that SetArmsUpgradeBool maintains, which UpHeroLevel and
        // RefreshHeroConsume keep up to date.
        if (CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_ARMS, (int)Level))
        {
            return heroArms.GetIsArmsUpgrade;
        }
        return false;
    }
    #endregion
    #region 法宝
    public bool HeroTreasure()
    {
        // Only a hero with no treasure equipped can prompt, and only when the treasure system is
        // unlocked both for the player and at this hero's level.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_TREASURE) && CommonDefine.ShowModuleHeroLevelISOpen(UpdateSytemType.UI_HERO_TREASURE, (int)Level) && heroTreasure == null)
        {
            TreasureProxy treasure = Facade.Instance.RetrieveProxy(TreasureProxy.NAME) as TreasureProxy;
            return treasure.TreasureAddBl;
        }
        return false;
    }
    #endregion
    #endregion
    #region 刷新强化属性
    public void CalculateAllHeroProperty()
    {
        // If any cultivate module flag is false, the method returns without touching any
        // dictionary or allProperty.
        List<bool> bl = new List<bool>(HeroProxy.CultivateModuleBL.Values);
        if (bl.Contains(false))
        {
            return;
        }
        // Each system is recalculated only while the player has unlocked it; a locked system keeps
        // its previous dictionary.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO_SKILL))
        {
            CalculateAllSkillProperty();
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_EQUIP))
        {
            CalculateAllEquipProperty();
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_NEWEQUIP))
        {
            CalculateAllArtifactProperty();
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_RELICS))
        {
            CalculateAllRelicsProperty();
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_TALENT))
        {
            CalculateAllTalentProperty();
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT))
        {
            CalculateAllOfficProperty();
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_ARMS))
        {
            CalculateAllArmsProperty();
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HERO_TREASURE))
        {
            CalculateAllTreasureProxy();
        }
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_HOME))
        {
            CalculateAllHomeProperty();
        }
        // Bonds and the final merge sit behind the hero-system gate, so allProperty is updated
        // only when this gate and the module flags all pass.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UP_HERO))
        {
            CalculateAllFettersProperty();
            allProperty = CalculateProperty.GetInstance().NewCalculateAllProperty(HeroDB.HeroID,
                                                      HeroProperty, SoulProperty,
                                                      allHeroSkillProperty, allHeroFettersProperty, allHeroEquipProperty,
                                                      allHeroArtifactProperty, allHeroRelicsProperty, allHeroTalentProperty, EvolutionProperty, 
                                                      allHeroOfficeProperty, allHeroArmsProperty,allHeroTreasureProperty, allHomeProperty);
        }
    }

    public void CalculateAllHomeProperty()
    {
        HomeProxy proxy = Facade.Instance.RetrieveProxy(HomeProxy.NAME) as HomeProxy;
        // The home contribution depends only on the Military and wall building levels, so every
        // hero receives the same home bonus.
        allHomeProperty = CalculateProperty.GetInstance().HomeProperty(proxy.GetBuildLevelData(HomeProxy.BuildEnum.Military),
                                                                   proxy.GetBuildLevelData(HomeProxy.BuildEnum.wall));
    }

    //武将技能计算属性
    public void CalculateAllSkillProperty()
    {
        allHeroSkillProperty = CalculateProperty.GetInstance().AllSkillProperty(HeroSkillList);
    }

    public void CalculateAllEquipProperty()
    {
        allHeroEquipProperty = CalculateProperty.GetInstance().AllEquipProperty(heroEquipList);
    }

    public void CalculateAllArtifactProperty()
    {
        allHeroArtifactProperty = CalculateProperty.GetInstance().AllArtifactProperty(artifactBaseDic,HeroDB.HeroID);
    }

    public void CalculateAllRelicsProperty()
    {
        RelicsProxy proxy = Facade.Instance.RetrieveProxy(RelicsProxy.NAME) as RelicsProxy;
        // Reads the relic list from RelicsProxy rather than from this hero.
        allHeroRelicsProperty = CalculateProperty.GetInstance().AllRelicsProperty(proxy.RelicsList);
    }

    public void CalculateAllTalentProperty()
    {
        allHeroTalentProperty = talentData.AlleProperty;
    }

    public void CalculateAllArmsProperty()
    {
        allHeroArmsProperty = heroArms.HeroArmsProperty;
    }

    public void CalculateAllOfficProperty()
    {
        HeroOfficeProxy proxy = Facade.Instance.RetrieveProxy(HeroOfficeProxy.NAME) as HeroOfficeProxy;
        // Only offices with a level above 0 count; for example, office levels [0,2,1] put two
        // offices in the list.
        List<HeroOfficeProxy.OfficeData.OfficeBasic> officList = new List<HeroOfficeProxy.OfficeData.OfficeBasic>();
        if (proxy.MyOfficeData.OfficBasicList.Count > 0)
        {
            for (int i = 0; i < proxy.MyOfficeData.OfficBasicList.Count; i++)
            {
                if (proxy.MyOfficeData.OfficBasicList[i].GetOfficLv > 0)
                {
                    officList.Add(proxy.MyOfficeData.OfficBasicList[i]);
                }
            }
        }
        // When the prestige level is 0, the previous office dictionary is kept rather than
        // cleared.
        if (CommonDefine.PlayerLevelSatisfy(UpdateSytemType.UI_APPOINT) && proxy.MyOfficeData.GetProstigeLv != 0)
        {
            allHeroOfficeProperty = CalculateProperty.GetInstance().CalculateHeroOffice(proxy.MyOfficeData.GetProstigeLv, (int)Level, officList, (int)Uid);
        }
    }

    ///获取所有羁绊属性
    public void CalculateAllFettersProperty()
    {
        allHeroFettersProperty = CalculateProperty.GetInstance().CalculateHeroFetters(heroFettersDic);
    }

    public void CalculateAllTreasureProxy()
    {
        // An empty dictionary is used when no treasure is equipped or the treasure has no
        // properties, so removing a treasure drops its contribution.
        if (heroTreasure != null && heroTreasure.GetAllTreasureProperty.Count > 0)
        {
            allHeroTreasureProperty = heroTreasure.GetAllTreasureProperty;
        }
        else
        {
            allHeroTreasureProperty = new Dictionary<CommonDefine.HeroProperty, CalculateProperty.HeroPropertyData>();
        }
    }
    #endregion

	#region 回收
	/// <summary>
	/// Copies the values of the last AllRecycleItem result into a new list; it does not recompute
	/// them.
	/// </summary>
	public List<IDCount> GetAllRecycleItem
	{
		get 
		{ 
			return new List<IDCount>(allRecyclecounts.Values);
		}
	}
	
	/// <summary>
	/// Keyed by item id, so every subsystem's returns of the same item collapse into one entry.
	/// </summary>
	Dictionary<int, IDCount> allRecyclecounts = new Dictionary<int, IDCount>();
	public void AllRecycleItem()
	{
        // The dictionary is cleared first so that repeated calls do not keep adding to old totals.
        // The helpers then add to counts by item id; for example, a skill return of {id 5, 100}
        // and an equipment return of {id 5, 50} give one entry of 150.
        allRecyclecounts.Clear();
        AllHeroSkillRecycleItem(allRecyclecounts);
        AllHeroEquipRecycleItem(allRecyclecounts);
        AllHeroTalentAndAwakeRecycleItem(allRecyclecounts);
        AllHeroArmsRecyleItem(allRecyclecounts);
        AllHeroSoul(allRecyclecounts);
        AllHeroSoulRecyleItem(allRecyclecounts);
	}

    private void AllHeroSoul(Dictionary<int, IDCount> counts)
    {
        // Looks up the coin entry with id 10 and adds the recycle exp under that entry's
        // OneCoinItemID. Each read of GetRecyclExp rescans the exp table.
        Coin coinitem = DBStore.instance.getCoin(10);
        if (GetRecyclExp > 0)
        {
            if (counts.ContainsKey(coinitem.OneCoinItemID))
            {
                counts[coinitem.OneCoinItemID].count = counts[coinitem.OneCoinItemID].count + GetRecyclExp;
            }
            else
            {
                IDCount Item = new IDCount();
                Item.id = coinitem.OneCoinItemID;
                Item.count = GetRecyclExp;
                counts.Add(coinitem.OneCoinItemID, Item);
            }
        }
    }

	/// <summary>
	/// Only open skills contribute. The first occurrence of an item id is stored through
	/// PublicFunction.Clone, and later occurrences add to that stored entry's count.
	/// </summary>
	void AllHeroSkillRecycleItem(Dictionary<int, IDCount> counts)
	{
		if (HeroSkillList.Count > 0)
		{
			for (int i = 0; i < heroSkillList.Count; i++)
			{
				if (heroSkillList[i].ISOpen)
				{
					List<IDCount> items = new List<IDCount>(heroSkillList[i].GetRecycleItem);
					if (items.Count > 0)
					{
						for (int j = 0; j < items.Count; j++)
						{
							if(counts.ContainsKey(items[j].id))
							{
								counts[items[j].id].count = counts[items[j].id].count + items[j].count;
							}
							else
							{
								counts.Add(items[j].id, PublicFunction.Clone<IDCount>(items[j]));
							}
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Merges the arms returns by item id in the same way, calling GetRecycleItem again for every
    /// read.
    /// </summary>
    void AllHeroArmsRecyleItem(Dictionary<int, IDCount> counts)
    {
        if (heroArms.GetRecycleItem() != null && heroArms.GetRecycleItem().Count > 0)
        {
            for (int i = 0; i < heroArms.GetRecycleItem().Count; i++)
            {
                if (counts.ContainsKey(heroArms.GetRecycleItem()[i].id))
                {
                    counts[heroArms.GetRecycleItem()[i].id].count = counts[heroArms.GetRecycleItem()[i].id].count + heroArms.GetRecycleItem()[i].count;
                }
                else
                {
                    counts.Add(heroArms.GetRecycleItem()[i].id, PublicFunction.Clone<IDCount>(heroArms.GetRecycleItem()[i]));
                }
            }
        }
    }

	void AllHeroEquipRecycleItem(Dictionary<int, IDCount> counts)
	{
		if (HeroEquipList.Count > 0)
		{
			for (int i = 0; i < HeroEquipList.Count; i++)
			{
				List<IDCount> items = new List<IDCount>(HeroEquipList[i].GetRecycleItem);
				if (items.Count > 0)
				{
					for (int j = 0; j < items.Count; j++)
					{
						if(counts.ContainsKey(items[j].id))
						{
							counts[items[j].id].count = counts[items[j].id].count + items[j].count;
						}
						else
						{
							counts.Add(items[j].id, PublicFunction.Clone<IDCount>(items[j]));
						}
					}
				}
			}
		}
	}

    /// <summary>
    /// Merges the combined talent and awake returns by item id, the same way as for skills.
    /// </summary>
    void AllHeroTalentAndAwakeRecycleItem(Dictionary<int, IDCount> counts)
    {
        if (talentData != null)
        {
            List<IDCount> items = new List<IDCount>(talentData.GetTalentAndAwakeRecycle);
            if (items.Count > 0)
            {
                for (int j = 0; j < items.Count; j++)
                {
                    if (counts.ContainsKey(items[j].id))
                    {
                        counts[items[j].id].count = counts[items[j].id].count + items[j].count;
                    }
                    else
                    {
                        counts.Add(items[j].id, PublicFunction.Clone<IDCount>(items[j]));
                    }
                }
            }
        }
    }

    /// <summary>
    /// For each soul, its id is used as the soul type and its count as the level to find the soul
    /// row. A row with a non-zero StoneRecycle returns that many HeroDB.Frag items plus its
    /// CostCoinRecycle coins. Coins are mapped to item ids through the Coin table, and coins with
    /// no row are skipped. Coin refunds are counted only when StoneRecycle is non-zero.
    /// </summary>
    void AllHeroSoulRecyleItem(Dictionary<int, IDCount> counts)
    {
        if (GetSoulList.Count > 0)
        {
            for (int i = 0; i < GetSoulList.Count; i++)
            {
                HeroSoulSec soul = DBStore.instance.getHeroSoulSecbySoulTypeAndSoulLv((int)GetSoulList[i].id, (int)GetSoulList[i].count);
                if (soul != null && soul.StoneRecycle != 0)
                {
                    if (counts.ContainsKey(HeroDB.Frag))
                    {
                        counts[HeroDB.Frag].count = counts[HeroDB.Frag].count + soul.StoneRecycle;
                    }
                    else
                    {
                        IDCount Item = new IDCount();
                        Item.id = HeroDB.Frag;
                        Item.count = soul.StoneRecycle;
                        counts.Add(HeroDB.Frag, Item);
                    }
                    if (soul.CostCoinRecycle.Count > 0)
                    {
                        for (int j = 0; j < soul.CostCoinRecycle.Count; j++)
                        {
                            Coin coinitem = DBStore.instance.getCoin(soul.CostCoinRecycle[j].id);
                            if (coinitem != null)
                            {
                                if (counts.ContainsKey(coinitem.OneCoinItemID))
                                {
                                    counts[coinitem.OneCoinItemID].count = counts[coinitem.OneCoinItemID].count + soul.CostCoinRecycle[j].count;
                                }
                                else
                                {
                                    IDCount Item = new IDCount();
                                    Item.id = coinitem.OneCoinItemID;
                                    Item.count = soul.CostCoinRecycle[j].count;
                                    counts.Add(coinitem.OneCoinItemID, Item);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    void AllHeroTreasureRecyleItem(Dictionary<int, IDCount> counts)
    {
        if (heroTreasure != null)
        {
            IDCount item = new IDCount();
            item.id = heroTreasure.GetTreasureItemID;
            item.count = (int)heroTreasure.GetTreasureUID;
            // Assigns rather than adds, so this replaces any earlier count under the same item id.
            counts[heroTreasure.GetTreasureItemID] = item;
        }
    }
	#endregion
}
