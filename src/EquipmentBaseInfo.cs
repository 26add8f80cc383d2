/*
 * Builds a snapshot of one equipped item for display: its stats split by source, their total and
 * fight value, and flags telling whether each upgrade action is possible right now. The
 * constructor reads the server equipment record and the equipment table row, then fills the quench
 * lines, the quench activation states and the gem slots. The Judge and If methods check these
 * against the player's silver and level and the bag contents held by the Facade proxies. The
 * Calculate methods then build one dictionary per stat source, sum them, and overwrite some flags
 * using player-level thresholds from the equipment base table.
 */
using UnityEngine;
using System.Collections.Generic;
using SanGuo.Protocol;
using SanGuo.DB;
using CALNEREN.Patterns;

public class EquipmentBaseInfo
{
    public int tid;
    /// <summary>
    /// Average quench ratio of the lines that have a property, from AverageQuench, on a 0–100 scale
    /// rounded to one decimal.
    /// </summary>
    public float percent;
    public uint level;
    public int pos;
    public bool quenchBl;
    public bool intensifyBl;
    public bool godCastBl;
    public bool gemUpgradeBl; //是否有宝石升级
    public bool gemInlayBl;//是否有宝石可以镶嵌
    public List<QuenchesData> quenches = new List<QuenchesData>();        //淬炼属性值
    public List<uint> gem = new List<uint>();                    //宝石信息
    /// <summary>
    /// One entry per gem slot, preset to three slots; the constructor writes it by stone index, so
    /// it expects at most three stones.
    /// </summary>
    public List<bool> gemUpgrade = new List<bool> { false, false, false };  //是否有宝石可以融合  
    public List<uint> keys = new List<uint> { 0, 0, 0 };                           //3个宝石可以融合的宝石
    /// <summary>
    /// Fight value that CommonDefine.ComputeFight derives from allProperty once all sources are
    /// summed.
    /// </summary>
    public float equipFighing;                 //装备自带属性
    public bool equipLook;                       //装备可镶嵌等级开放
    public bool quenchesBl;                      //是否有可以淬炼

    public SanGuo.DB.Equip equipData = new SanGuo.DB.Equip();       //装备基础数据
    /// <summary>
    /// One byte per quench line, in the same order as quenches: 0 by default, and 1 at each index
    /// the server sends in serverStates.
    /// </summary>
    public List<byte> states = new List<byte>();                    // 淬炼未激活列表

    public Dictionary<CommonDefine.HeroProperty, int> allProperty = new Dictionary<CommonDefine.HeroProperty, int>();                    //总属性：基础属性 +额外属性 + 隐藏属性 + 淬炼属性 + 宝石属性
    public Dictionary<CommonDefine.HeroProperty, int> basisProperty = new Dictionary<CommonDefine.HeroProperty, int>();                  //基础属性
    public Dictionary<CommonDefine.HeroProperty, int> addProperty = new Dictionary<CommonDefine.HeroProperty, int>();                        //额外属性
    public Dictionary<CommonDefine.HeroProperty, int> concealProperty = new Dictionary<CommonDefine.HeroProperty, int>();                    //隐藏属性
    public Dictionary<CommonDefine.HeroProperty, int> quenchesProperty = new Dictionary<CommonDefine.HeroProperty, int>();                   //淬炼属性
    public Dictionary<CommonDefine.HeroProperty, int> gemProperty = new Dictionary<CommonDefine.HeroProperty, int>();                        //宝石属性

    /// <summary>
    /// The order matters: quenches and gem must be filled before the Judge, If and Calculate calls
    /// that read them, and the player-level gates at the end run last so they override earlier
    /// results.
    /// </summary>
    public EquipmentBaseInfo(EquipKV info, int heroLevel, List<byte> serverStates)
    {
        pos = info.pos;
        tid = (int)info.equipment.tid;
        level = info.equipment.level;

        equipData = SanGuo.DB.DBStore.instance.getEquip(tid);

        // Each server quench line gets a resolved value from the table row, plus a matching 0 in
        // states, so both lists share indexes.
        for (int i = 0; i < info.equipment.quenches.Count; i++)
        {
            quenches.Add(SetQuenchesData(info.equipment.quenches[i], equipData));
            states.Add(0);
        }
        // Each server entry is an index into states; an index at or beyond the number of quench
        // lines would throw.
        for (int i = 0; i < serverStates.Count; i++)
        {
            states[(int)serverStates[i]] = 1;
        }
        quenchBl = JudgeQuench(tid, quenches);
        intensifyBl = JudgeIntensify((int)level, tid, heroLevel);
        godCastBl = JudgeGodCast((int)level, heroLevel, tid);
        // Empty slots arrive as 0 and are kept in gem so slot positions stay intact; only filled
        // slots are checked for a possible gem merge.
        for (int i = 0; i < info.equipment.stones.Count; i++)
        {
            gem.Add(info.equipment.stones[i]);
            if (info.equipment.stones[i] != 0)
            {
                gemUpgrade[i] = JudgeGemUpgrade((int)info.equipment.stones[i]);
            }
            else
            {
                gemUpgrade[i] = false;
            }
        }
        percent = AverageQuench(quenches);
        basisProperty = CalculateEquipmentBasisProperty(equipData);
        addProperty = CalculateEquipmentAddProperty((int)level, equipData);
        concealProperty = CalculateEquipmentConcealProperty((int)level, equipData);
        quenchesProperty = CalculateEquipmentQuenchesProperty(quenches);
        gemProperty = CalculateEquipmentGemProperty(gem);
        allProperty = CalculateEquipmentAllProperty(basisProperty, addProperty, concealProperty, quenchesProperty, gemProperty);
        equipFighing = CommonDefine.ComputeFight(allProperty);

        gemInlayBl = IfGemInlay(gem, tid);
       
        quenchesBl = IfQuenches(quenches, tid);

        gemUpgradeBl = ifGemUpgrade(gemUpgrade, tid);
        PlayerProxy playerProxy = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        // Level gates applied after the individual checks: below each threshold, the related flags
        // are forced off whatever the checks returned.
        if (playerProxy.level<DBStore.instance.getEquipBase(11).Value)
        {
            godCastBl = false;
        }
        if (playerProxy.level < DBStore.instance.getEquipBase(12).Value)
        {
            quenchesBl = false;
            quenchBl = false;
        }
        if (playerProxy.level < DBStore.instance.getEquipBase(13).Value)
        {
            gemInlayBl = false;
            gemUpgradeBl = false;
        }



        // Equipment position, not part, decides the unlock check here.
        equipLook = EquipLook(info.pos);
    }

    public EquipmentBaseInfo()
    {

    }

    //宝石镶嵌判定
    public bool IfGemInlay(List<uint> gem, int tid)
    {
        bool gemInlayBl = false;          //装备是否有宝石可以镶嵌
        bool hasEmptySlot = false;                  //孔位有空位
        bool hasGemItem = false;                //物品有空宝石
        for (int i = 0; i < gem.Count; i++)
        {
            if (gem[i] == 0)
            {
                hasEmptySlot = true;
            }
        }
        PlayerBagProxy bagProxy = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        foreach (var packItem in bagProxy.packItems)
        {
            if (packItem.Value.clientInfo.ItemType == 5)
            {
                hasGemItem = true;
            }
        }
        if (hasEmptySlot && hasGemItem)
        {
            gemInlayBl = true;
        }
        // Items of part 4 or lower never take gems, whatever the slot and bag state.
        if (DBStore.instance.getEquip(tid).Part <= 4)
        {
            gemInlayBl = false;
        }
        PlayerProxy play = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        return gemInlayBl;
    }



    //装备淬炼判定

    public bool IfQuenches(List<QuenchesData> quenches, int tid)
    {
        bool quenchesBl = false;              //装备是否有可以淬炼
        for (int i = 0; i < quenches.Count; i++)//装备淬炼属性
        {
            if (quenches[i].percent == 0)
            {
                quenchesBl = true;
                break;
            }
        }
        if (DBStore.instance.getEquip(tid).Part > 4)
        {
            quenchesBl = false;

        }
        quenchesBl = false;
        return quenchesBl;
    }


    /// <summary>
    /// True when any slot is flagged as mergeable in gemUpgrade and the part is above 4; the same
    /// part split as IfGemInlay.
    /// </summary>
    public bool ifGemUpgrade(List<bool> gemUpgrade, int tid)
    {
        bool f = false;//装备上可组合判定
        for (int i = 0; i < gemUpgrade.Count; i++)
        {
            if (gemUpgrade[i])
            {
                f = true;
            }
        }
        if (DBStore.instance.getEquip(tid).Part <= 4)
        {
            f = false;
        }

        return f;
    }

    /// <summary>
    /// Positions 0 to 5 read equipment base keys 4 to 9 in order; the slot counts as open once the
    /// player's level is at least that value. Any other position gives false.
    /// </summary>
    public bool EquipLook(int part)
    {
        bool isLook = false;
        PlayerProxy player = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        int e = 0;
        switch (part)
        {
            case 0:
                e = DBStore.instance.getEquipBase(4).Value;
                if (e>player.level)
                {
                    isLook = false;
                }
                else
                {
                    isLook = true;
                }
                break;
            case 1:
                e = DBStore.instance.getEquipBase(5).Value;
                if (e > player.level)
                {
                    isLook = false;
                }
                else
                {
                    isLook = true;
                }
                break;
            case 2:
                e = DBStore.instance.getEquipBase(6).Value;
                if (e > player.level)
                {
                    isLook = false;
                }
                else
                {
                    isLook = true;
                }
                break;
            case 3:
                e = DBStore.instance.getEquipBase(7).Value;
                if (e > player.level)
                {
                    isLook = false;
                }
                else
                {
                    isLook = true;
                }
                break;
            case 4:
                e = DBStore.instance.getEquipBase(8).Value;
                if (e > player.level)
                {
                    isLook = false;
                }
                else
                {
                    isLook = true;
                }
                break;
            case 5:
                e = DBStore.instance.getEquipBase(9).Value;
                if (e > player.level)
                {
                    isLook = false;
                }
                else
                {
                    isLook = true;
                }
                break;
            default:
                break;
        }
        return isLook;
    }


    /// <summary>
    /// Only lines with a non-zero propID are counted. Example: percents 50000 and 70000 sum to
    /// 120000, divide by 2 lines to 60000, then by 1000 to 60.0. With no counted lines it returns
    /// 0.
    /// </summary>
    public float AverageQuench(List<QuenchesData> quenches)
    {
        float value = 0;//装备淬炼平均值
        float sum = 0;
        int quenchCount = 0;
        for (int j = 0; j < quenches.Count; j++)
        {
            if (quenches[j].propID != 0)
            {
                quenchCount++;
                sum = sum + quenches[j].percent;
            }
        }
        if (quenchCount != 0)
        {
            value = sum / quenchCount/1000;
            // Rounds to one decimal by formatting and parsing back, so 62.345 becomes 62.3.
            float f = float.Parse((value).ToString("0.0"));
            value = f;
        }
        return value;
    }



    /// <summary>
    /// Strengthening is possible only when the player holds enough silver for the next cost and the
    /// item is a part below 5 whose level is under both the player-level cap and the table's level
    /// limit.
    /// </summary>
    public bool JudgeIntensify(int lv, int tid, int heroLv)			//判断是否符合强化条件
    {
        bool BL = false;
        double intensifySp = 0;									// 强化消耗需要的前提条件
        bool spFlag = false;									// 是否满足强化所需前提条件

        bool enoughLv = false;

        PlayerProxy PP = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        var equip = DBStore.instance.getEquip(tid);

        // Cost comes from the item's coin cost index and its current level, so it grows as lv
        // increases in whatever way EquipIntensifyCost defines.
        intensifySp = CommonDefine.EquipIntensifyCost(equip.CoinCostIndex, lv);
        spFlag = PP.silver < intensifySp ? false : true;
        if (equip.Part < 5)
        {
            // The cap is the player level times the hero base value stored under key 20. Example:
            // player level 30 and a multiplier of 2 allow strengthening only while lv is below 60
            // and below LevelLimit.
            enoughLv = (lv < PP.level * DBStore.instance.getHeroBase(20).Value && lv < equip.LevelLimit) ? true : false;
        }
        else
        {
            enoughLv = false;
        }
        if (!spFlag || !enoughLv)
        {
            BL = false;
        }
        else
        {
            BL = true;
        }
        return BL;
    }

    /// <summary>
    /// Needs three things at once: silver at least the first cost entry, every plate material in
    /// the bag in enough quantity, and a high enough level; a PlateNewID of 0 or a player below the
    /// key 11 threshold always gives false.
    /// </summary>
    public bool JudgeGodCast(int lv, int heroLv, int tid)
    {
        bool value = false;
        bool enoughCostItem = true;
        bool enoughLevel = true;
        bool spFlag = true;

        PlayerBagProxy PBP = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerProxy PP = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;

        var equip = DBStore.instance.getEquip(tid);
        // An item with no cost entries counts as lacking silver, so it can never pass.
        if (equip.Cost.Count > 0)
        {
            spFlag = PP.silver < equip.Cost[0].count ? false : true;
        }
        else
        {
            spFlag = false;
        }

        // An empty bag skips the loop below, so this line is what fails an item that needs
        // materials.
        if (PBP.packItems.Count == 0 && equip.PlateCostItems.Count > 0)
        {
            enoughCostItem = false;
        }
        // For each bag entry, every required material must exist as a bag key, and if this entry
        // is that material its count must reach the required amount; the first failure stops both
        // loops. When no materials are required, the check passes.
        foreach (var item in PBP.packItems)
        {
            for (int i = 0; i < equip.PlateCostItems.Count; i++)
            {
                //是否拥有某种材料
                if (PBP.packItems.ContainsKey((uint)equip.PlateCostItems[i].id))
                {
                    //是否拥有足够的数量
                    if (item.Value.clientInfo.ItemID == equip.PlateCostItems[i].id && item.Value.serverInfo.count < equip.PlateCostItems[i].count)
                    {
                        enoughCostItem = false;
                        break;
                    }
                }
                else
                {
                    enoughCostItem = false;
                    break;
                }
            }
            if (!enoughCostItem)
            {
                break;
            }
        }
        // Parts below 5 compare the item's own level to PlateOpenLevel; higher parts compare the
        // hero level passed in.
        if (equip.Part < 5)
        {
            if (lv < equip.PlateOpenLevel)
            {
                enoughLevel = false;
            }
        }
        else if (heroLv < equip.PlateOpenLevel)
        {
            enoughLevel = false;
        }

        if (!enoughCostItem || !enoughLevel || !spFlag)
        {
            value = false;
        }
        else
        {
            value = true;
        }

        if (equip.PlateNewID == 0)
        {
            value = false;
        }

        if (PP.level<DBStore.instance.getEquipBase(11).Value)
        {
            value = false;
        }

        return value;
    }

    //淬炼判定
    public bool JudgeQuench(int tid, List<QuenchesData> quenches)
    {
        bool BL = false;
        bool spFlag = false;
        bool ifOpenQuench = false;

        PlayerBagProxy PBP = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        PlayerProxy PP = Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
        var ebd = DBStore.instance.EquipBaseDic();
        var equip = DBStore.instance.getEquip(tid);

        // The required count is the base value under key 1 times the number of quench lines: with
        // 2 per line and 3 lines, at least 6 are needed. If no bag entry matches the material,
        // spFlag stays false; if several match, the last one visited decides.
        foreach (var item in PBP.packItems)
        {
            if (item.Value.clientInfo.ItemID == ebd[3].Value)
            {
                if (item.Value.serverInfo.count < ebd[1].Value * quenches.Count)
                {
                    spFlag = false;
                }
                else
                {
                    spFlag = true;
                }
            }
        }
        // A percent of 100000 gives the full table value in SetQuenchesData, so any line below it
        // can still be raised.
        for (int i = 0; i < quenches.Count; i++)
        {
            if (quenches[i].percent != 100000)
            {
                ifOpenQuench = true;
            }
        }
        if (!spFlag || !ifOpenQuench)
        {
            BL = false;
        }
        else
        {
            BL = true;
        }
        if (equip.Part > 4)
        {
            BL = false;
        }

        if (PP.level < DBStore.instance.getEquipBase(12).Value)
        {
            BL = false;
        }
        
        return BL;
    }


    /// <summary>
    /// Here tid is the gem's item id taken from a slot, not the equipment id. The gem can be merged
    /// when its item row names a merge result and the bag entry keyed by that id holds at least
    /// CombineCount; with CombineCount 3 and 2 held, the result is false.
    /// </summary>
    public bool JudgeGemUpgrade(int tid)
    {
        bool BL = false;
        bool spFlag = false;//升级灵石是否充足
        bool ifOpenGemUpgrade = false;//是否有灵石可以升级

        PlayerBagProxy PBP = Facade.Instance.RetrieveProxy(PlayerBagProxy.NAME) as PlayerBagProxy;
        var npcitem = DBStore.instance.getItem(tid);

        if (npcitem.CombineResult == 0)
        {
            ifOpenGemUpgrade = false;
        }
        else
        {
            ifOpenGemUpgrade = true;
        }
        foreach (var item in PBP.packItems)
        {
            if (item.Key == tid)
            {
                if (item.Value.serverInfo.count >= npcitem.CombineCount)
                {
                    spFlag = true;
                }
                else
                {
                    spFlag = false;
                }
            }
        }
        if (!ifOpenGemUpgrade || !spFlag)
        {
            BL = false;
        }
        else
        {
            BL = true;
        }
        return BL;
    }


    /// <summary>
    /// Resolves one server quench line into a display record: percent is scaled against the row in
    /// the quench property table that matches both the item's QuenchPropIndex and the line's
    /// propID.
    /// </summary>
    public QuenchesData SetQuenchesData(Quenches info, SanGuo.DB.Equip equip, int rawQuench = 0, bool bl = false)
    {
        QuenchesData qd = new QuenchesData();
        qd.propID = info.propID;
        qd.percent = info.percent;
        qd.rawPercent = rawQuench;
        qd.percentBl = bl;

        var qpd = DBStore.instance.QuenchPropDic();
        foreach (var single in qpd)
        {
            if (single.Value.Index == equip.QuenchPropIndex && single.Value.PropID == info.propID)
            {
                // Value is the top value scaled by percent out of 100000: a top value of 500 at
                // 40000 gives 200. If no row matches, value and maxValue keep their defaults; if
                // several match, the last one wins.
                qd.value = single.Value.PropTopValue * info.percent / 100000;
                qd.maxValue = single.Value.PropTopValue;
            }
        }
        return qd;
    }


    /// <summary>
    /// Sums the table base values per property; PropValue is read by the same index as PropID, and
    /// repeated ids add up. A null row or an empty PropID list gives an empty dictionary.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateEquipmentBasisProperty(SanGuo.DB.Equip equip)
    {
        Dictionary<CommonDefine.HeroProperty, int> newPro = new Dictionary<CommonDefine.HeroProperty, int>();
        if (equip != null)
        {
            if (equip.PropID.Count != 0)
            {
                for (int j = 0; j < equip.PropID.Count; j++)
                {
                    if (newPro.ContainsKey((CommonDefine.HeroProperty)equip.PropID[j]))
                    {
                        newPro[(CommonDefine.HeroProperty)equip.PropID[j]] = (newPro[(CommonDefine.HeroProperty)equip.PropID[j]] + equip.PropValue[j]);
                    }
                    else
                    {
                        newPro.Add((CommonDefine.HeroProperty)equip.PropID[j], equip.PropValue[j]);

                    }
                }
            }
        }
        return newPro;
    }

    /// <summary>
    /// Level bonus per property is LevelValue times the item level, read in parallel with PropID.
    /// Example: LevelValue 5 at level 12 adds 60.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateEquipmentAddProperty(int lv, SanGuo.DB.Equip equip)
    {
        Dictionary<CommonDefine.HeroProperty, int> newPro = new Dictionary<CommonDefine.HeroProperty, int>();
        if (equip != null)
        {
            if (equip.PropID.Count != 0)
            {
                for (int j = 0; j < equip.PropID.Count; j++)
                {
                    if (newPro.ContainsKey((CommonDefine.HeroProperty)equip.PropID[j]))
                    {
                        newPro[(CommonDefine.HeroProperty)equip.PropID[j]] = (newPro[(CommonDefine.HeroProperty)equip.PropID[j]] + equip.LevelValue[j] * lv);
                    }
                    else
                    {
                        newPro.Add((CommonDefine.HeroProperty)equip.PropID[j], equip.LevelValue[j] * lv);

                    }
                }
            }
        }
        return newPro;
    }

    /// <summary>
    /// Only one threshold entry applies, chosen by the level's tens digit, and it is not added to
    /// the lower ones: level 25 gives index 2 and reads ActivePropLevels[1]. Levels below 10 give
    /// index 0 and an empty result.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateEquipmentConcealProperty(int lv, SanGuo.DB.Equip equip)
    {
        Dictionary<CommonDefine.HeroProperty, int> newPro = new Dictionary<CommonDefine.HeroProperty, int>();
        int index = lv / 10;
        if (equip != null)
        {
            if (equip.PropID.Count != 0 && index != 0)
            {
                for (int j = 0; j < equip.ActivePropLevels.Count; j++)
                {
                    if (index - 1 == j)
                    {
                        // With exactly two active property ids, the entry's id value goes to the
                        // first property and its count to the second; otherwise only the first
                        // property gets the id value.
                        if (equip.ActivePropID.Count != 2)
                        {
                            if (newPro.ContainsKey((CommonDefine.HeroProperty)equip.ActivePropID[0]))
                            {
                                newPro[(CommonDefine.HeroProperty)equip.ActivePropID[0]] = newPro[(CommonDefine.HeroProperty)equip.ActivePropID[0]] + equip.ActivePropLevels[j].id;
                            }
                            else
                            {
                                newPro.Add((CommonDefine.HeroProperty)equip.ActivePropID[0], equip.ActivePropLevels[j].id);
                            }
                        }
                        else
                        {
                            if (newPro.ContainsKey((CommonDefine.HeroProperty)equip.ActivePropID[0]))
                            {
                                newPro[(CommonDefine.HeroProperty)equip.ActivePropID[0]] = newPro[(CommonDefine.HeroProperty)equip.ActivePropID[0]] + equip.ActivePropLevels[j].id;
                            }
                            else
                            {
                                newPro.Add((CommonDefine.HeroProperty)equip.ActivePropID[0], equip.ActivePropLevels[j].id);
                            }
                            if (newPro.ContainsKey((CommonDefine.HeroProperty)equip.ActivePropID[1]))
                            {
                                newPro[(CommonDefine.HeroProperty)equip.ActivePropID[1]] = newPro[(CommonDefine.HeroProperty)equip.ActivePropID[1]] + equip.ActivePropLevels[j].count;
                            }
                            else
                            {
                                newPro.Add((CommonDefine.HeroProperty)equip.ActivePropID[1], equip.ActivePropLevels[j].count);
                            }
                        }
                    }
                }
            }
        }
        return newPro;
    }

    /// <summary>
    /// Sums the resolved value of each quench line under its propID; unlike AverageQuench, lines
    /// with propID 0 are not skipped.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateEquipmentQuenchesProperty(List<QuenchesData> quenches)
    {
        Dictionary<CommonDefine.HeroProperty, int> newPro = new Dictionary<CommonDefine.HeroProperty, int>();

        for (int i = 0; i < quenches.Count; i++)
        {
            if (newPro.ContainsKey((CommonDefine.HeroProperty)(quenches[i].propID)) == true)
            {
                newPro[(CommonDefine.HeroProperty)(quenches[i].propID)] = newPro[(CommonDefine.HeroProperty)quenches[i].propID] + quenches[i].value;
            }
            else
            {
                newPro.Add((CommonDefine.HeroProperty)(quenches[i].propID), quenches[i].value);
            }
        }
        return newPro;
    }


    /// <summary>
    /// Skips empty slots (0) and adds every property pair from each gem's table row, summing
    /// repeats across gems.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateEquipmentGemProperty(List<uint> gemList)
    {
        Dictionary<CommonDefine.HeroProperty, int> newPro = new Dictionary<CommonDefine.HeroProperty, int>();
        for (int i = 0; i < gemList.Count; i++)
        {
            if (gemList[i] != 0)
            {
                var gem = DBStore.instance.getGem((int)gemList[i]);
                if (gem.PropValue.Count > 0)
                {
                    for (int j = 0; j < gem.PropValue.Count; j++)
                    {
                        if (newPro.ContainsKey((CommonDefine.HeroProperty)(gem.PropValue[j].id)) == true)
                        {
                            newPro[(CommonDefine.HeroProperty)(gem.PropValue[j].id)] = newPro[(CommonDefine.HeroProperty)(gem.PropValue[j].id)] + gem.PropValue[j].count;
                        }
                        else
                        {
                            newPro.Add((CommonDefine.HeroProperty)(gem.PropValue[j].id), gem.PropValue[j].count);
                        }
                    }
                }
            }
        }
        return newPro;
    }

    /// <summary>
    /// Every HeroProperty value except Fight gets an entry, starting at 0 even when no source
    /// contributes, and then receives the five sources in turn. Keys in the inputs that aren't
    /// defined HeroProperty values, and any Fight entry, are left out of the total.
    /// </summary>
    public Dictionary<CommonDefine.HeroProperty, int> CalculateEquipmentAllProperty(Dictionary<CommonDefine.HeroProperty, int> basisProperty, Dictionary<CommonDefine.HeroProperty, int> addProperty,
        Dictionary<CommonDefine.HeroProperty, int> concealProperty, Dictionary<CommonDefine.HeroProperty, int> quenchesProperty, Dictionary<CommonDefine.HeroProperty, int> gemProperty)
    {
        Dictionary<CommonDefine.HeroProperty, int> newPro = new Dictionary<CommonDefine.HeroProperty, int>();
        System.Type type = typeof(CommonDefine.HeroProperty);
        System.Array propertyTypes = System.Enum.GetValues(type);
        for (int i = 0; i < propertyTypes.Length; i++)
        {
            if ((CommonDefine.HeroProperty)propertyTypes.GetValue(i) != CommonDefine.HeroProperty.Fight)
            {
                newPro.Add((CommonDefine.HeroProperty)propertyTypes.GetValue(i), 0);
                if (basisProperty.ContainsKey((CommonDefine.HeroProperty)propertyTypes.GetValue(i)))
                {
                    newPro[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)] += basisProperty[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)];
                }
                if (addProperty.ContainsKey((CommonDefine.HeroProperty)propertyTypes.GetValue(i)))
                {
                    newPro[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)] += addProperty[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)];
                }
                if (concealProperty.ContainsKey((CommonDefine.HeroProperty)propertyTypes.GetValue(i)))
                {
                    newPro[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)] += concealProperty[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)];
                }
                if (quenchesProperty.ContainsKey((CommonDefine.HeroProperty)propertyTypes.GetValue(i)))
                {
                    newPro[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)] += quenchesProperty[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)];
                }
                if (gemProperty.ContainsKey((CommonDefine.HeroProperty)propertyTypes.GetValue(i)))
                {
                    newPro[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)] += gemProperty[(CommonDefine.HeroProperty)propertyTypes.GetValue(i)];
                }
            }
        }
        return newPro;
    }

}
