/*
 * Builds a hero's client-side view from a server THeroCard. The constructor copies card fields and
 * looks up template, gift and experience data in DBStore. It builds the equipment list, then sums
 * base, equipment, mount, guild-flag and artifact attributes into allProperty and their Fight
 * values into maxfighting. Next it sets the prompt flags and fills the recycle lists. Last,
 * SetPromptOpen clears prompts for low-level heroes, so it must stay at the end. Mount and
 * guild-flag attributes are fetched only for the leader; for other heroes they are null, and every
 * summing method skips null sources.
 */
using UnityEngine;
using System.Collections.Generic;
using CALNEREN.Patterns;
using SanGuo.DB;
using SanGuo.Protocol;
using System;
using HeroProperty = CommonDefine.HeroProperty;

public class HeroBaseInfo
{
    /// <summary>
    /// 英雄角色属性栏
    /// </summary>
    
    //角色升至当前经验上限
    public uint curLevelExpMax; 
    //角色距升下一级所需经验
    public uint curLevelExpDiff;
	// 阶级
	public uint grade; 
	// 加入试炼场状态
    private bool trialsState;
    // 在主阵容状态
	public bool allState;
	// 是否是英雄中的队长
	public bool is_leader;
    // 英雄名字
    public string name = string.Empty;
	// 武将在主阵容中的位置 0为试炼场
    private uint pos;
    //英雄星级
    private byte star;
    public uint activityPos;
    // 武将模板管理数据类
    public Hero heroData = new Hero();
    //武将tid
    public uint tid;
    //英雄的uid
    public ulong uid;
    //英雄皮肤id
    public uint skinID;
    //最大战力
    public float maxfighting;
    //英雄战力
    public float heroFighting;
    //装备战力
    public float equipFighting;
    //技能ID
    public int SkillID;
    //奇门ID
    public int GiftSkillID;
    //怒天诀ID
    public int AngerSkillID;
    //奇门Gift_ID
    public uint gift_id;
    //皮肤奇门Gift_ID
    public uint skin_Gift_ID;
    //皮肤奇门信息
    public HeroGift skinHeroGift = new HeroGift();
    //奇门管理类
    public HeroGift heroGift = new HeroGift();
    //淬炼消耗星魂魄的数
    public uint quenchCount;
    //是否有突破
    public bool intensifyBl;
    //是否有养成
    public bool upgradeBl;
    //是否有升星
    public bool starBl;
    //英雄养成次数
    public int upgradeSum;
    //英雄主界面属性
    public Dictionary<HeroProperty, int> heroProperty = new Dictionary<HeroProperty, int>();
    //坐骑或紫金冠属性
    public Dictionary<HeroProperty, int> mountProperty = new Dictionary<HeroProperty, int>();
    //帮旗属性
    public Dictionary<HeroProperty, int> guildFlagProperty = new Dictionary<HeroProperty, int>();
    //英雄所有属性
    public Dictionary<HeroProperty, int> allProperty = new Dictionary<HeroProperty, int>();
    //英雄的装备所有属性
    public Dictionary<HeroProperty, int> equipmentProperty = new Dictionary<HeroProperty, int>();
    //英雄的神器所有属性
    public Dictionary<HeroProperty, int> artifactProperty = new Dictionary<HeroProperty, int>();
    //服务器数据
    public THeroCard serverInfo;
	// 英雄角色装备栏
    public List<EquipmentBaseInfo> equipBaseInfo = new List<EquipmentBaseInfo>();
    //英雄神器
    public Dictionary<ulong, ArtifactProxy.EquipBase> artifactBaseDic = new Dictionary<ulong, ArtifactProxy.EquipBase>();

    //可回收物品
    public List<RecycleItem> recycleItemList = new List<RecycleItem>();
    //可回收武将
    public List<RecycleItem> recycleHeroList = new List<RecycleItem>();
    //可回收装备
    public List<RecycleItem> recycleEquipList = new List<RecycleItem>();
    //可回收星魂
    public List<RecycleItem> recycleSoulList = new List<RecycleItem>();
    //可回收宝石
    public List<RecycleItem> recycleGemList = new List<RecycleItem>();
    //可回收淬炼材料
    public List<RecycleItem> recycleQuenchList = new List<RecycleItem>();

    /// <summary>
    /// One recycled item: tid is the item template id, count the amount, and type picks which typed
    /// list CalculateItemData merges it into.
    /// </summary>
    public class RecycleItem
    {
        public int tid;
        public int count;
        public RecycleItemType type;
    }

    /// <summary>
    /// Selects the per-category list: Soul, Gem, HeroItem, EquipItem and Quenching go to
    /// recycleSoulList, recycleGemList, recycleHeroList, recycleEquipList and recycleQuenchList.
    /// </summary>
    public enum RecycleItemType
    {
        Soul,
        Gem,
        HeroItem,
        EquipItem,
        Quenching,
    }

    /// <summary>
    /// Order matters here. serverInfo and is_leader are set before SetHeroName, CurLevelExpMax and
    /// SetEquipInfo, which read them (SetEquipInfo through heroLevel). heroData is set before
    /// CurLevelExpMax. The attribute dictionaries exist before DealHeroMaxfighting sums them, and
    /// SetPromptOpen runs last because it overrides flags computed above.
    /// </summary>
    public HeroBaseInfo(THeroCard info)
    {
        serverInfo = info;
        uid = info.uuid;
        tid = info.tid;
        skinID = info.dwFashionId;
        // A zero fashion id means no skin, so the hero's own tid is used; skinID then feeds
        // CalculateHeroBasisData, so base attributes follow the worn skin.
        if (skinID == 0)
        {
            skinID = tid;
        }
        star = info.star;
        allState = info.state;
        is_leader = info.is_leader;
        pos = info.pos;

        heroGift = DBStore.instance.getHeroGift((int)gift_id);
        //默认英雄的皮肤奇门信息为本身奇门信息
        if (skinID == tid)
        {
            //英雄皮肤Gift_ID
            skin_Gift_ID = gift_id;
            //英雄皮肤奇门信息
            skinHeroGift = heroGift;
        }
        else //拥有英雄皮肤的情况
        {
            //英雄皮肤Gift_ID
            skin_Gift_ID = (uint)skinHeroGift.GiftID;
        }
        tid = info.tid;
        quenchCount = info.quenchCount;
        trialsState = TrialsState(info.state, info.pos);
        heroData = SetHeroData(info.tid);

        // Base attributes come from the skin id, card level, skin gift, skill levels, grade and
        // star; heroFighting is taken from its Fight entry only when one is present and otherwise
        // stays 0.
        heroProperty = CommonDefine.CalculateHeroBasisData(skinID, info.level, skinHeroGift, info.umapSkillLevel, (int)grade, star);

        name = SetHeroName((int)info.tid);
        if (heroProperty.ContainsKey(HeroProperty.Fight))
        {
            heroFighting = heroProperty[HeroProperty.Fight];
        }
        // The cap depends on is_leader and heroData, both already set above.
        curLevelExpMax = CurLevelExpMax(heroData, info.level);
        //修整缓存的经验值
        info.exp = (info.exp > curLevelExpMax) ? curLevelExpMax : info.exp;
        // info.exp was clamped to the cap just above, so this unsigned subtraction cannot go below
        // zero; for example cap 500 with cached exp 620 gives exp 500 and a difference of 0, while
        // exp 320 gives 180.
        curLevelExpDiff = curLevelExpMax - info.exp;
        //以下是预处理玩家身上的装备信息
        EquipmentProxy equipmentProxy = Facade.Instance.RetrieveProxy(EquipmentProxy.NAME) as EquipmentProxy;
        HeroQuenchesData data = new HeroQuenchesData();
        // Wash states are passed only when the equipment proxy holds an entry for this uuid with a
        // non-null list; otherwise SetEquipInfo gets null and every piece gets an empty state
        // list.
        if (equipmentProxy.HeroQuenchesData.ContainsKey(info.uuid))
        {
            data = equipmentProxy.HeroQuenchesData[info.uuid];
            if (data.quencheDatas != null)
            {
                SetEquipInfo(info.equips, data.quencheDatas);
            }
            else
            {
                SetEquipInfo(info.equips, null);
            }
        }
        else
        {
            SetEquipInfo(info.equips, null);
        }
        // Only the leader gets mount attributes and guild-flag attributes, the flag row being
        // chosen by the player's guildFlagLevel; non-leaders get null, which the summing methods
        // skip.
        if (info.is_leader)
        {
            MountProxy mountProxy = Facade.Instance.RetrieveProxy(MountProxy.NAME) as MountProxy;
            mountProperty = mountProxy.mountBaseInfo.AllMountProperty;
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            GuildFlagLv guildFlagLv = DBStore.instance.getGuildFlagLv(playerProxy.playerBaseInfo.guildFlagLevel);
            guildFlagProperty = CalculateGuildFlag(guildFlagLv);
        }
        else
        {
            mountProperty = null;
            guildFlagProperty = null;
        }
        // Equipment and artifact totals must exist before allProperty and maxfighting are computed
        // from them.
        equipmentProperty = CalculateHeroEquipmentProperty(equipBaseInfo);
        artifactProperty = CalculateHeroArtifactProperty(artifactBaseDic);
        allProperty = CalculateHeroAllProperty(
            heroProperty,
            equipmentProperty,
            mountProperty,
            guildFlagProperty,
            artifactProperty
            );
        DealHeroMaxfighting();
        // These flags use the clamped experience difference; SetPromptOpen below may still reset
        // intensifyBl and upgradeBl, but starBl keeps the value computed here.
        intensifyBl = ExceedHero(info.level, skinHeroGift, info.star);
        upgradeBl = UpgradeHero(info.level, heroData, (int)curLevelExpDiff);
        starBl = HeroStarUpgrade(info.star, (int)info.tid, info.level);
        // Leaders are skipped inside CalculateRecycle, so their recycle lists stay empty.
        CalculateRecycle(this);

        SetPromptOpen();
    }

    /// <summary>
    /// With this constructor serverInfo stays null, so heroUid, heroLevel, heroCurLevelExp,
    /// mainState and mainStatePos throw NullReferenceException until it is assigned; all
    /// dictionaries and lists start empty.
    /// </summary>
    public HeroBaseInfo()
    {
    }

    public byte Star
    {
        get
        {
            return star;
        }
        set
        {
            star = value;
        }
    }

    /// <summary>
    /// Sums the Fight entry of each of the five attribute sources, skipping any source that is null
    /// or lacks Fight; for example hero 1000, equipment 300 and artifact 50 with no mount or flag
    /// give 1350. It starts from 0 each time, so repeated calls do not accumulate.
    /// </summary>
    public void DealHeroMaxfighting()
    {
        maxfighting = 0;
        if (heroProperty != null && heroProperty.ContainsKey(HeroProperty.Fight))
        {
            maxfighting += heroProperty[HeroProperty.Fight];
        }

        if (equipmentProperty != null && equipmentProperty.ContainsKey(HeroProperty.Fight))
        {
            maxfighting += equipmentProperty[HeroProperty.Fight];
        }

        if (mountProperty != null && mountProperty.ContainsKey(HeroProperty.Fight))
        {
            maxfighting += mountProperty[HeroProperty.Fight];
        }

        if (guildFlagProperty != null && guildFlagProperty.ContainsKey(HeroProperty.Fight))
        {
            maxfighting += guildFlagProperty[HeroProperty.Fight];
        }

        if (artifactProperty != null && artifactProperty.ContainsKey(HeroProperty.Fight))
        {
            maxfighting += artifactProperty[HeroProperty.Fight];
        }
    }

	// 武将uuid
	public ulong heroUid {
		// Reads and writes serverInfo rather than the uid field filled in the constructor, so a
		// change through one is not seen by the other.
		get {
			return serverInfo.uuid;
		}
		set {
			serverInfo.uuid = value;
		}
	}

	// 武将等级
	public byte heroLevel {
		// Level is kept only on serverInfo; SetEquipInfo, SetPromptOpen and the soul recycle read
		// it through this property.
		get{
			return serverInfo.level;
		}
		set {
			serverInfo.level = value;
		}
	}

	// 武将当前等级经验值
	public uint heroCurLevelExp {
		get{
			return serverInfo.exp;
		}
		set {
			serverInfo.exp = value;
		}
	}

    public bool mainState
    {
        get
        {
            // Any nonzero position counts as being in the main lineup; 0 is the trials position.
            // Unlike the private pos field, this reads serverInfo on every call.
            return serverInfo.pos != 0;
        }
    }

    /// <summary>
    /// 0表示为试练场位置
    /// </summary>
	public byte mainStatePos {
		// Writing here changes mainState at once but leaves heroTrialsState as it was.
		get {
			return serverInfo.pos;
		}
		set {
			serverInfo.pos = value;
		} 
	}

    
    /// <summary>
    /// Backed by trialsState, which the constructor sets only when the card state is true and pos
    /// is 0; it is not recomputed when mainStatePos changes.
    /// </summary>
    public bool heroTrialsState
    {
        get
        {
            return trialsState;
        }
        set
        {
            trialsState = value;
        }
    }
    /// <summary>
    /// 是否开启系统提示
    /// </summary>
    public void SetPromptOpen()
    {
        // Below the level threshold read from HeroBase entry 40, all hero and equipment prompts
        // are cleared, including every gem upgrade flag; at or above it the flags keep their
        // earlier values. starBl is never touched here.
        if (heroLevel < DBStore.instance.getHeroBase(40).Value)
        {
            //武将强化
            intensifyBl = false;
            //武将进阶
            upgradeBl = false;
            //装备功能
            for (int i = 0; i < equipBaseInfo.Count; i++)
            {
                //装备淬炼
                equipBaseInfo[i].quenchBl = false;
                //装备强化
                equipBaseInfo[i].intensifyBl = false;
                //装备神铸
                equipBaseInfo[i].godCastBl = false;
                //宝石升级
                equipBaseInfo[i].gemUpgradeBl = false;
                //宝石镶嵌
                equipBaseInfo[i].gemInlayBl = false;
                //装备洗练
                equipBaseInfo[i].quenchesBl = false;
                for (int j = 0; j < equipBaseInfo[i].gemUpgrade.Count; j++)
                {
                    equipBaseInfo[i].gemUpgrade[j] = false;
                }
            }
        }
    }

    /// <summary>
    /// 设置英雄装备信息
    /// </summary>
    /// <param name="equipKV">服务器装备数据</param>
    /// <param name="quencheDatas">装备洗练数据</param>
    private void SetEquipInfo(List<EquipKV> equipKV, List<EquipQuenchesData> quencheDatas = null)
    {
        // Resets the equipment fighting total, but equipBaseInfo is appended to and not cleared,
        // so this expects an empty list.
        equipFighting = 0;
        for (int i = 0; i < equipKV.Count; i++)
        {
            List<byte> states = new List<byte>();
            if (quencheDatas != null)
            {
                // States from every wash record whose equipment id matches this piece's tid are
                // concatenated, so two matching records give one combined list in record order.
                for (int j = 0; j < quencheDatas.Count; j++)
                {
                    if (quencheDatas[j].equipment == equipKV[i].equipment.tid)
                    {
                        states.AddRange(quencheDatas[j].states);
                    }
                }
            }
            // The hero level passed here is read from serverInfo.
            EquipmentBaseInfo equip = new EquipmentBaseInfo(equipKV[i], (int)heroLevel, states);
            equipBaseInfo.Add(equip);
            equipFighting += equip.equipFighing;
        }
        // Sorted by slot position ascending through SortEquip, so index order in equipBaseInfo
        // follows pos rather than the order the server sent.
        equipBaseInfo.Sort(SortEquip);
    }

    private int SortEquip(EquipmentBaseInfo a, EquipmentBaseInfo b)
    {
        // Returns a value whose sign follows a.pos against b.pos, which gives ascending order by
        // pos.
        return a.pos - b.pos;
    }

    /// <summary>
    /// 是否有突破
    /// </summary>
    /// <param name="level"></param>
    /// <param name="gift"></param>
    /// <param name="star"></param>
    /// <returns></returns>
    public bool ExceedHero(int level,HeroGift gift,byte star)
    {
        return false;
    }
    /// <summary>
    /// 升星
    /// </summary>
    /// <param name="star"></param>
    /// <param name="tid"></param>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool HeroStarUpgrade(byte star, int tid, int level)
    {
        //是否可升级
        bool canUp = true;
        // up is the result; it is overwritten from canUp and hasEnoughSilver below, then forced false
        // by the max-star and level checks.
        bool up = true;
        List<bool> upList = new List<bool>();
        // Stays false when there is no star row or the row has no cost, so the method then returns
        // false.
        bool hasEnoughSilver = false;
        PlayerBagProxy playerBagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        HeroStar heroStar = DBStore.instance.getHeroStarbyHeroIDAndStar(tid, star);
        // Only the first cost entry is compared, against playerProxy.silver; for example a cost of 5000
        // with 4999 silver fails.
        if (heroStar != null && heroStar.Cost.Count > 0)
        {
            //判断银币值
            if (playerProxy.silver < heroStar.Cost[0].count)
            {
                hasEnoughSilver = false;
            }
            else
            {
                hasEnoughSilver = true;
            }
        }
        if (heroStar != null)
        {
            
            // Each requirement gets an upList slot that starts false; a zero count marks it met,
            // while an unknown item id or an item type outside the handled cases leaves it false.
            for (int i = 0; i < heroStar.GiftItemClient.Count; i++)
            {
                upList.Add(false);
                //如果物品条件不为0  另外两种情况为物品ID为0  完成数量为0
                if (heroStar.GiftItemClient[i].count != 0)
                {
                    if (DBStore.instance.getItem(heroStar.GiftItemClient[i].id) != null)
                    {
                        // The item type decides which bag is searched: hero fragments in
                        // heroFragmentItems matched by key, the other listed types in packItems
                        // matched by clientInfo.ItemID.
                        switch (DBStore.instance.getItem(heroStar.GiftItemClient[i].id).ItemType)
                        {
                            //武将碎片
                            case (int)PlayerBagProxy.BagItemType.HERO_FRAG:
                                if (playerBagProxy.heroFragmentItems.ContainsKey((uint)heroStar.GiftItemClient[i].id))
                                {
                                    foreach (KeyValuePair<uint, PlayerBagProxy.HeroPackItem> kv in playerBagProxy.heroFragmentItems)
                                    {
                                        if (heroStar.GiftItemClient[i].id == kv.Key)
                                        {
                                            // Holding fewer than required, for example 30 needed
                                            // and 25 held, marks the slot false and stops the
                                            // scan.
                                            if (heroStar.GiftItemClient[i].count > kv.Value.serverInfo.count)
                                            {
                                                upList[i] = false;
                                                break;
                                            }
                                            else
                                            {
                                                upList[i] = true;
                                            }
                                        }
                                    }
                                    if (!upList[i])
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    upList[i] = false;
                                }
                                // These breaks only leave the switch; the outer loop still moves
                                // on to the next requirement.
                                if (!upList[i])
                                {
                                    break;
                                }
                                break;
                            //装备
                            //材料
                            //强化材料
                            //淬炼材料
                            //宝石材料
                            //星魂
                            //砖石，银币同类型的物品栏位
                            case 1:
                            case 2:
                            case 3:
                            case 5:
                            case 6:
                                // The presence check uses the required id as a packItems key,
                                // while the scan below compares each stack's clientInfo.ItemID
                                // against it.
                                if (playerBagProxy.packItems.ContainsKey((uint)heroStar.GiftItemClient[i].id))
                                {
                                    foreach (KeyValuePair<uint, PlayerBagProxy.PackItem> kv in playerBagProxy.packItems)
                                    {
                                        if (heroStar.GiftItemClient[i].id == kv.Value.clientInfo.ItemID)
                                        {
                                            if (heroStar.GiftItemClient[i].count > kv.Value.serverInfo.count)
                                            {
                                                upList[i] = false;
                                                break;
                                            }
                                            else
                                            {
                                                upList[i] = true;
                                            }
                                        }
                                    }
                                    if (!upList[i])
                                    {
                                        break;
                                    }
                                }
                                else
                                {
                                    upList[i] = false;
                                }
                                if (!upList[i])
                                {
                                    break;
                                }
                                break;
                        }
                    }
                }
                else
                {
                    upList[i] = true;
                }
            }
            // Star-up needs every requirement met; a row with no requirements leaves upList empty
            // and counts as met.
            if (upList.Contains(false))
            {
                canUp = false;
            }
            else
            {
                canUp = true;
            }
        }
        else
        {
            canUp = false;
        }
        if (!canUp || !hasEnoughSilver)
        {
            up = false;
        }
        else
        {
            up = true;
        }
        // The level gate comes from HeroBase entry 41 and is compared with the level argument.
        HeroBase heroBase = DBStore.instance.getHeroBase(41);
     
        //判断是否已满星
        if (DBStore.instance.getHero(tid) != null)
        {
            // A hero already at or above its template MaxStar can never star up; an unknown tid
            // skips this check.
            if (star >= DBStore.instance.getHero(tid).MaxStar)
            {
                up = false;
            }

        }
        //判断玩家等级是否满足条件
        if (level < heroBase.Value)
        {
            up = false;
        }
        return up;
    }
    /// <summary>
    /// 是否有养成
    /// </summary>
    /// <param name="lv">当前武将身上等级</param>
    /// <param name="hero">当前武将模板数据</param>
    /// <param name="curExp">当前武将和升级到下级所需要的经验值</param>
    /// <returns></returns>
    public bool UpgradeHero(int lv, Hero hero, int curExp)
    {
        bool hopeHero = false;
        bool otherHope = false;
        bool upHope = false;

            // Souls needed are the experience gap divided by the getRoleBase(62) value, rounded
            // up; for example a gap of 250 and a value of 100 give 2.5, so 3 souls are needed.
            int sgCount = (int)Math.Ceiling((double)(curExp / float.Parse(DBStore.instance.getRoleBase(62).Value)));
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            if (sgCount > playerProxy.soul)
            {
                hopeHero = false;
            }
            else
            {
                hopeHero = true;
            }
            // The hero can level only while below both the player's level and its own template
            // MaxLV.
            if (lv < playerProxy.level && lv < hero.MaxLV)
            {
                upHope = true;
            }
            else
            {
                upHope = false;
            }
            if (upHope && hopeHero)
            {
                otherHope = true;
            }
            else
            {
                otherHope = false;
            }          

            // The main role never shows this prompt, whatever the checks above found.
            if(hero.HeroID == (long)playerProxy.mainRoleID)
            {
                otherHope = false;
            }

        return otherHope;
    }
    /// <summary>
    /// 最大战力成值(帮旗属性成值)
    /// </summary>
    /// <param name="info"></param>
    /// <returns></returns>
    public Dictionary<HeroProperty, int> CalculateGuildFlag(GuildFlagLv info)
    {
        // Rows with a zero value are skipped, and each nonzero id is added with Dictionary.Add, so
        // an id repeated in ProValue throws; a null row yields a dictionary holding only Fight.
        Dictionary<HeroProperty, int> mGuildFlagDic = new Dictionary<HeroProperty, int>();
        if (info != null)
        {
            for (int i = 0; i < info.ProValue.Count; i++)
            {

                if (info.ProValue[i].count != 0)
                {

                    mGuildFlagDic.Add((HeroProperty)info.ProValue[i].id, info.ProValue[i].count);
                }
            }
        }
        // Fight is always present afterwards, either computed from the collected attributes or
        // added onto a Fight value the row already supplied.
        if (!mGuildFlagDic.ContainsKey(HeroProperty.Fight))
        {
            mGuildFlagDic.Add(HeroProperty.Fight, CommonDefine.ComputeFight(mGuildFlagDic));
        }
        else
        {
            mGuildFlagDic[HeroProperty.Fight] += CommonDefine.ComputeFight(mGuildFlagDic);
        }
        return mGuildFlagDic;
    }

    /// <summary>
    /// 英雄相关装备所有属性(两件装备属性相加)
    /// </summary>
    /// <param name="info">主英雄数据结构</param>
    /// <returns></returns>
    public Dictionary<HeroProperty, int> CalculateHeroEquipmentProperty(List<EquipmentBaseInfo> info)
    {
        Dictionary<HeroProperty, int> commonDic = new Dictionary<HeroProperty, int>();

        for (int i = 0; i < info.Count; i++)
        {
            // Only pieces with equipLook set contribute; the others count toward neither the
            // attributes nor the computed Fight.
            if (info[i].equipLook)
            {
                foreach (KeyValuePair<HeroProperty, int> kv in info[i].allProperty)
                {

                    if (commonDic.ContainsKey(kv.Key))
                    {
                        commonDic[kv.Key] += kv.Value;
                    }
                    else
                    {
                        commonDic.Add(kv.Key, kv.Value);
                    }
                }
            }
        }                                                                                                   
        // Fight is always present in the result, so DealHeroMaxfighting finds an equipment Fight
        // even when the hero wears nothing.
        if (!commonDic.ContainsKey(HeroProperty.Fight))
        {
            commonDic.Add(HeroProperty.Fight, CommonDefine.ComputeFight(commonDic));
        }
        else
        {
            commonDic[HeroProperty.Fight] += CommonDefine.ComputeFight(commonDic);
        }

        return commonDic;
    }

    /// <summary>
    /// Adds every artifact's attributes key by key. Unlike the equipment and guild-flag totals, no
    /// Fight is computed here, so artifact Fight counts only if an artifact's own AllProperty has
    /// it. An empty dictionary gives an empty result.
    /// </summary>
    public Dictionary<HeroProperty, int> CalculateHeroArtifactProperty(Dictionary<ulong, ArtifactProxy.EquipBase> info)
    {
        Dictionary<HeroProperty, int> commonDic = new Dictionary<HeroProperty, int>();

        foreach (KeyValuePair<ulong, ArtifactProxy.EquipBase> kvp in info)
        {
            foreach (KeyValuePair<HeroProperty, int> kv in kvp.Value.AllProperty)
            {
                if (commonDic.ContainsKey(kv.Key))
                {
                    commonDic[kv.Key] += kv.Value;
                }
                else
                {
                    commonDic.Add(kv.Key, kv.Value);
                }
            }
        }
        return commonDic;
    }

    /// <summary>
    /// 英雄所有属性(基础、装备、宝物、坐骑和紫金冠属性相加)(仅主界面显示的属性)
    /// </summary>
    /// <param name="heroProperty">基础属性</param>
    /// <param name="equipmentProperty">装备属性</param>
    /// <param name="mountProperty">坐骑或紫金冠属性</param>
    /// <returns></returns>
    public Dictionary<HeroProperty, int> CalculateHeroAllProperty(
        Dictionary<HeroProperty, int> heroProperty,
        Dictionary<HeroProperty, int> equipmentProperty,
        Dictionary<HeroProperty, int> mountProperty,
        Dictionary<HeroProperty, int> guildFlagProperty,
        Dictionary<HeroProperty, int> artifactProperty
        )
    {
        // Every HeroProperty except Fight gets a key that starts at 0, so the result has a fixed
        // set of keys and never a Fight entry; fight totals live in maxfighting instead.
        Dictionary<HeroProperty, int> allDictionary = new Dictionary<HeroProperty, int>();
        Array properties = Enum.GetValues(typeof(HeroProperty));
        for (int i = 0; i < properties.Length; i++)
        {
            if ((HeroProperty)properties.GetValue(i) != HeroProperty.Fight)
            {
                allDictionary.Add((HeroProperty)properties.GetValue(i), 0);
                // Each non-null source adds its value for this key; for example base attack 100,
                // equipment 20 and a null mount give 120.
                if (heroProperty != null && heroProperty.ContainsKey((HeroProperty)properties.GetValue(i)))
                {
                    allDictionary[(HeroProperty)properties.GetValue(i)] += heroProperty[(HeroProperty)properties.GetValue(i)];
                }
                if (equipmentProperty != null && equipmentProperty.ContainsKey((HeroProperty)properties.GetValue(i)))
                {
                    allDictionary[(HeroProperty)properties.GetValue(i)] += equipmentProperty[(HeroProperty)properties.GetValue(i)];
                }
                if (mountProperty != null && mountProperty.ContainsKey((HeroProperty)properties.GetValue(i)))
                {
                    allDictionary[(HeroProperty)properties.GetValue(i)] += mountProperty[(HeroProperty)properties.GetValue(i)];
                }
                if (guildFlagProperty != null && guildFlagProperty.ContainsKey((HeroProperty)properties.GetValue(i)))
                {
                    allDictionary[(HeroProperty)properties.GetValue(i)] += guildFlagProperty[(HeroProperty)properties.GetValue(i)];
                }
                if (artifactProperty != null && artifactProperty.ContainsKey((HeroProperty)properties.GetValue(i)))
                {
                    allDictionary[(HeroProperty)properties.GetValue(i)] += artifactProperty[(HeroProperty)properties.GetValue(i)];
                }
            }
        }
        return allDictionary;
    }

    /// <summary>
    /// 是否在试练场
    /// </summary>
    /// <param name="bl"></param>
    /// <param name="pos"></param>
    /// <returns></returns>
    private bool TrialsState(bool bl, int pos)
    {
        bool state = false;
        // True only when the state flag is set and pos is 0; pos 0 with state false is neither
        // trials nor main lineup.
        if (bl && pos == 0)
        {
            state = true;
        }
        return state;
    }

    /// <summary>
    /// 是否在主阵容中
    /// </summary>
    /// <param name="pos"></param>
    /// <returns></returns>
    private bool MainState(int pos)
    {
        bool state = false;
        if (pos != 0)
        {
            state = true;
        }
        return state;
    }
    
    /// <summary>
    /// 设置武将模板管理数据类
    /// </summary>
    /// <param name="tid"></param>
    /// <returns></returns>
    private Hero SetHeroData(ulong tid)
    {
        // The ulong tid is narrowed to int for the table lookup, and the constructor stores the
        // result in heroData for every later template read.
        return DBStore.instance.getHero((int)tid);
    }

    //计算英雄升到下一级所需要的经验值上限
    public uint CurLevelExpMax(Hero heroData, int lv)
    {
        uint value = 0;
        // The leader uses the role experience table by level; other heroes use the hero table for
        // their ExpIndex and level, so heroData must be set for them.
        if (is_leader)
        {
            value = (uint)DBStore.instance.getRoleExp(lv).ExpNeed;
        }
        else
        {
            value = (uint)DBStore.instance.getHeroExpbyExpIndexAndLevel(heroData.ExpIndex,lv).Exp;
        }
        return value;
    }
    /// <summary>
    /// 设置英雄名称
    /// </summary>
    /// <param name="tid"></param>
    /// <returns></returns>
    private string SetHeroName(int tid)
    {
        string name = string.Empty;
        // The leader shows the player's name; any other hero gets the localized name of its
        // template's NameID.
        if (is_leader)
        {
            PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
            name = playerProxy.name;
        }
        else
        {
            Hero hero = DBStore.instance.getHero(tid);
            name = Game.GetLanguageByKey(hero.NameID);
        }
        return name;
    }

    //可回收代码
    public void CalculateRecycle(HeroBaseInfo info)
    {
        // Leaders never produce recycle output. All six lists are cleared first so a repeat call
        // rebuilds them instead of adding, and the call order below is the order entries appear in
        // recycleItemList.
        if (!info.is_leader)
        {
            recycleItemList.Clear();
            recycleHeroList.Clear();
            recycleEquipList.Clear();
            recycleSoulList.Clear();
            recycleGemList.Clear();
            recycleQuenchList.Clear();
            CalculateSoulRecycle(info);
            CalculateGemRecycle(info);
            CalculateHeroItemRecycle(info);
            CalculateEquipItemRecycle(info);
            CalculateQuenchRecycle(info);
        }
    }

    //可回收星魂计算
    private void CalculateSoulRecycle(HeroBaseInfo info)
    {
        int soulCost = 0;
        //升级经验可分解的星魂算法
        foreach (KeyValuePair<int, HeroExp> expRow in DBStore.instance.HeroExpDic())
        {
            // Adds RecycleExp for every experience row matching the hero's ExpIndex and current
            // level.
            if (expRow.Value.ExpIndex == info.heroData.ExpIndex && expRow.Value.Level == info.heroLevel)
            {
                soulCost += expRow.Value.RecycleExp;
            }
        }
        // Leftover experience converts by integer division by the getRoleBase(62) value, dropping
        // the remainder; 250 exp with a value of 100 adds 2. UpgradeHero, by contrast, rounds up.
        soulCost += (int)info.heroCurLevelExp / int.Parse(DBStore.instance.getRoleBase(62).Value);
        // A total of 0 adds no entry.
        if (soulCost != 0)
        {
            CalculateItemData(info, 10, soulCost, RecycleItemType.Soul);
        }
        

    }
    //可回收宝石计算
    private void CalculateGemRecycle(HeroBaseInfo info)
    {
        for (int i = 0; i < equipBaseInfo.Count; i++)
        {
            for (int j = 0; j < equipBaseInfo[i].gem.Count; j++)
            {
                // A gem id of 0 is an empty socket; each filled socket returns one gem, and equal
                // ids across pieces merge in recycleGemList, so two sockets with the same gem give
                // count 2.
                if (equipBaseInfo[i].gem[j] != 0)
                {
                    CalculateItemData(info, (int)equipBaseInfo[i].gem[j], 1, RecycleItemType.Gem);
                }

            }
        }
    }
    /// <summary>
    /// 计算物品数据
    /// </summary>
    /// <param name="info"></param>
    /// <param name="tid"></param>
    /// <param name="count"></param>
    /// <param name="type"></param>
    private void CalculateItemData(HeroBaseInfo info,int tid ,int count,RecycleItemType type)
    {
        RecycleItem recycleItem = new RecycleItem();
        recycleItem.tid = tid;
        recycleItem.count = count;
        recycleItem.type = type;
        // Every call adds a new entry to recycleItemList, while the typed list below keeps one
        // entry per tid.
        info.recycleItemList.Add(new RecycleItem { tid = tid, count = count, type = type });

        switch (type)
        {
            case RecycleItemType.Soul:
                // An existing tid gets this count added; a new tid is appended. For example,
                // fragments of 20 and then 5 for one tid leave a single entry of 25 in
                // recycleHeroList.
                if (info.recycleSoulList.Exists(s => s.tid == tid))
                {
                    info.recycleSoulList.Find(c => c.tid == tid).count += count;
                }
                else
                {
                    info.recycleSoulList.Add(recycleItem);
                }
                break;
            case RecycleItemType.EquipItem:
                if (info.recycleEquipList.Exists(s => s.tid == tid))
                {
                    info.recycleEquipList.Find(c => c.tid == tid).count += count;
                }
                else
                {
                    info.recycleEquipList.Add(recycleItem);
                }
                break;
            case RecycleItemType.Gem:
                if (info.recycleGemList.Exists(s => s.tid == tid))
                {
                    info.recycleGemList.Find(c => c.tid == tid).count += count;
                }
                else
                {
                    info.recycleGemList.Add(recycleItem);
                }
                break;
            case RecycleItemType.HeroItem:
                if (info.recycleHeroList.Exists(s => s.tid == tid))
                {
                    info.recycleHeroList.Find(c => c.tid == tid).count += count;
                }
                else
                {
                    info.recycleHeroList.Add(recycleItem);
                }
                break;
            case RecycleItemType.Quenching:
                if (info.recycleQuenchList.Exists(s => s.tid == tid))
                {
                    info.recycleQuenchList.Find(c => c.tid == tid).count += count;
                }
                else
                {
                    info.recycleQuenchList.Add(recycleItem);
                }
                break;

        }
    }

    //可回收英雄物品计算
    private void CalculateHeroItemRecycle(HeroBaseInfo info)
    {
        //英雄等级对应的回收公式
        Dictionary<int,HeroRecycle> rHeroDic = DBStore.instance.HeroRecycleDic();
        foreach (KeyValuePair<int, HeroRecycle> recycleRow in rHeroDic)
        {
            // Every recycle row whose Grade and Quality both match the hero adds all of its items.
            if (recycleRow.Value.Grade == info.grade && recycleRow.Value.Quality == info.heroData.Quality)
            {
                for (int i = 0; i < recycleRow.Value.Items.Count; i++)
                {
                    CalculateItemData(info, recycleRow.Value.Items[i].id, recycleRow.Value.Items[i].count,RecycleItemType.HeroItem);
                }
            }
        }
        //英雄碎片回收计算
        if (DBStore.instance.getHeroStarRecyclebyStarAndQuality(info.star, info.heroData.Quality) != null)
        {
            // The fragment return for the current star and quality uses the template's Frag as the
            // item id.
            CalculateItemData(info, info.heroData.Frag, DBStore.instance.getHeroStarRecyclebyStarAndQuality(info.star, info.heroData.Quality).Frag, RecycleItemType.HeroItem);
        }
        //英雄技能回收计算
        for (int i = 0; i < info.serverInfo.umapSkillLevel.Count; i++)
        {
            if (DBStore.instance.getHeroSoul((int)info.serverInfo.umapSkillLevel[i].id) != null)
            {
                // Skills at level 0 or missing from the soul table return nothing. Others return
                // RecycleResource fragments from the cost row for their cost type and level. These
                // merge with the fragment entry above.
                if (info.serverInfo.umapSkillLevel[i].count != 0)
                {
                    SoulCost soulCost = DBStore.instance.getSoulCostbyCostTypeAndSkillLv(DBStore.instance.getHeroSoul((int)info.serverInfo.umapSkillLevel[i].id).Cost, (int)info.serverInfo.umapSkillLevel[i].count);
                    CalculateItemData(info, info.heroData.Frag, soulCost.RecycleResource, RecycleItemType.HeroItem);
                }
            }
        }
    }

    //可回收装备计算
    private void CalculateEquipItemRecycle(HeroBaseInfo info)
    {
        Dictionary<int, EquipRecycle> dict = DBStore.instance.EquipRecycleDic();
        for (int j = 0; j < info.equipBaseInfo.Count; j++)
        {
            foreach (KeyValuePair<int, EquipRecycle> recycleRow in dict)
            {
                // A row applies when its star and part match the equipment and its job matches the
                // hero. Every material group listed on it is expanded into EquipItem entries.
                // Missing or empty groups are skipped.
                if (recycleRow.Value.Star == info.equipBaseInfo[j].equipData.Star && recycleRow.Value.Job == info.heroData.Job && recycleRow.Value.Part == info.equipBaseInfo[j].equipData.Part)
                {
                    //计算回收列表
                    for (int k = 0; k < recycleRow.Value.MaterialGroup.Count; k++)
                    {
                        EquipMaterialGroup materialGroup = DBStore.instance.getEquipMaterialGroup(recycleRow.Value.MaterialGroup[k]);
                        if (materialGroup != null && materialGroup.Items.Count != 0)
                        {
                            for (int l = 0; l < materialGroup.Items.Count; l++)
                            {
                                CalculateItemData(info, materialGroup.Items[l].id, materialGroup.Items[l].count,RecycleItemType.EquipItem);
                            }
                        }

                    }

                }
            }
        }       
    }

    //可回收淬炼材料计算
    private void CalculateQuenchRecycle(HeroBaseInfo info)
    {
        //淬炼材料数量计算
        if (info.quenchCount != 0)
        {
            // The item id comes from EquipBase entry 3 and the count equals quenchCount; a zero
            // count adds nothing.
            CalculateItemData(info, DBStore.instance.getEquipBase(3).Value, (int)info.quenchCount, RecycleItemType.Quenching);
        }
    }
}
