/*
 * Holds the battle's units sorted by side and by report (round), all taken from allUnitDic, which
 * must hold every unit ID before any Fill method is called. Each form has six slots, and ID 0
 * marks an empty one. A non-zero ID missing from allUnitDic throws a UnityException. Each filled
 * unit gets its side and slot set, its status flags reset, and isDead set from whether hp is above
 * 0. The Fill methods also write counts and the unlocked speed tier into BattleGlobal. The same
 * UnitEX objects are shared by every dictionary, so a change made through one is seen in all.
 */
using System.Collections.Generic;
using SanGuo.Battle;

public class UnitExInfo
{
    public UnitEX mainActorUnitEx = null;

    public Dictionary<uint, UnitEX> selfUnitInCurReportDic = new Dictionary<uint, UnitEX>();
    public Dictionary<uint, UnitEX> selfUnitInFirstReportDic = new Dictionary<uint, UnitEX>();
    /// <summary>
    /// One dictionary per report, indexed by report number. FillAllEnemyFormationData builds it,
    /// and FillFormationData_UpdateCurReportUnitData refills a single entry.
    /// </summary>
    public List<Dictionary<uint, UnitEX>> enemyUnitDicList = new List<Dictionary<uint, UnitEX>>();
    public Dictionary<uint, UnitEX> allUnitInCurReportDic = new Dictionary<uint, UnitEX>();


    public Dictionary<uint, UnitEX> allUnitDic = new Dictionary<uint, UnitEX>();

    /// <summary>
    /// Rebuilds the enemy lists for every report. Afterwards reportCount is the number of forms,
    /// and enemyRemainCountInLastReport is the number of filled slots in the last form, counting
    /// units whose hp is already 0 or less.
    /// </summary>
    public void FillAllEnemyFormationData(List<Form> enemyFormList)
    {
        enemyUnitDicList.Clear();

        for (int k = 0; k < enemyFormList.Count; ++k)
        {
            Dictionary<uint, UnitEX> formUnits = new Dictionary<uint, UnitEX>(6);
            Form fm = enemyFormList[k];
            for (int i = 0; i < 6; i++)
            {
                if (fm.units[i] != 0)
                {
                    UnitEX un;
                    if (allUnitDic.TryGetValue(fm.units[i], out un))
                    {
                        un.isSelf = false;
                        un.pos = i;

                        //init
                        un.isBrave = false;
                        un.isDizzy = false;

                        //init
                        un.isGuard = false;
                        un.isGuarder = false;

                        if (un.hp > 0)
                        {
                            un.isDead = false;
                        }
                        else
                        {
                            un.isDead = true;
                        }
                        // Dictionary.Add throws if the same ID appears twice in one form.
                        formUnits.Add(fm.units[i], un);
                    }
                    else
                    {
                        throw new UnityEngine.UnityException("unit id not found , unit id = " + fm.units[i]);
                    }
                }
            }
            enemyUnitDicList.Add(formUnits);
        }

        Battle.BattleGlobal.reportCount = enemyUnitDicList.Count;
        Battle.BattleGlobal.enemyRemainCountInLastReport =
        enemyUnitDicList[Battle.BattleGlobal.reportCount - 1].Count;
    }


    /// <summary>
    /// Resets mainActorUnitEx and sets it to the Actor-type unit in the first self form. If there
    /// is none, it stays null. It also decides which speed-button tier the player has unlocked.
    /// </summary>
    public void FillFirstReportSelfFormationData(Form firstReportSelfForm)
    {
        mainActorUnitEx = null;
        selfUnitInFirstReportDic.Clear();
        for (int i = 0; i < 6; i++)
        {
            if (firstReportSelfForm.units[i] != 0)
            {
                UnitEX un;
                if (allUnitDic.TryGetValue(firstReportSelfForm.units[i], out un))
                {
                    un.isSelf = true;
                    un.pos = i;

                    //init
                    un.isBrave = false;
                    un.isDizzy = false;

                    //init
                    un.isGuard = false;
                    un.isGuarder = false;

                    if (un.unitType == UnitEX.UnitType.Actor)
                    {
                        mainActorUnitEx = un;
                    }

                    if (un.hp > 0)
                    {
                        un.isDead = false;
                    }
                    else
                    {
                        un.isDead = true;
                    }
                    selfUnitInFirstReportDic.Add(firstReportSelfForm.units[i], un);
                }
                else
                {
                    throw new UnityEngine.UnityException("unit id not found , unit id = " + firstReportSelfForm.units[i]);
                }
            }
        }

        PlayerProxy plrProxy = (CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME)) as PlayerProxy;
        if (plrProxy != null)
        {
            // The thresholds are read from role-base entries whose Value is parsed as an int.
            // int.Parse throws if a Value is not numeric.
            SanGuo.DB.RoleBase rb_levelLV1 = SanGuo.DB.DBStore.instance.getRoleBase(128);
            int LVLV1 = int.Parse(rb_levelLV1.Value);

            SanGuo.DB.RoleBase rb_levelLV2 = SanGuo.DB.DBStore.instance.getRoleBase(145);
            int LVLV2 = int.Parse(rb_levelLV2.Value);

            SanGuo.DB.RoleBase rb_vipLevel = SanGuo.DB.DBStore.instance.getRoleBase(146);
            int LVLV2_VIP = int.Parse(rb_vipLevel.Value);

            // With, for example, thresholds of 10 and 30, level 9 gives None, levels 10 to 29 give
            // LV1, and 30 or above gives LV2. The VIP check runs last and raises the tier to LV2
            // whatever the level.
            if (plrProxy.level < LVLV1)
            {
                Battle.BattleGlobal.mFightSpeed = Battle.BattleGlobal.FightSpeedType.None;
            }
            if (LVLV1 <= plrProxy.level && plrProxy.level < LVLV2)
            {
                Battle.BattleGlobal.mFightSpeed = Battle.BattleGlobal.FightSpeedType.FightSpeedLV1;
            }
            //升到2倍速
            if (plrProxy.level >= LVLV2)
            {
                Battle.BattleGlobal.mFightSpeed = Battle.BattleGlobal.FightSpeedType.FightSpeedLV2;
            }
            if (plrProxy.vipLevel >= LVLV2_VIP)
            {
                Battle.BattleGlobal.mFightSpeed = Battle.BattleGlobal.FightSpeedType.FightSpeedLV2;
            }
        }
    }

    /// <summary>
    /// Rebuilds the current report's self and enemy sets from the two forms. Either form may be
    /// null, which leaves that side empty. reportIdx must be a valid index into enemyUnitDicList,
    /// so FillAllEnemyFormationData has to run first.
    /// </summary>
    public void FillFormationData_UpdateCurReportUnitData(Form selfForm, Form enemyForm, int reportIdx)
    {
        this.selfUnitInCurReportDic.Clear();
        this.allUnitInCurReportDic.Clear();
        // Only this report's enemy dictionary is cleared. The other reports keep their contents.
        this.enemyUnitDicList[reportIdx].Clear();

        for (int i = 0; i < 6; i++)
        {
            if (selfForm != null && selfForm.units[i] != 0)
            {
                UnitEX un;
                if (allUnitDic.TryGetValue(selfForm.units[i], out un))
                {
                    un.isSelf = true;
                    un.pos = i;

                    //init
                    un.isBrave = false;
                    un.isDizzy = false;

                    //init
                    un.isGuard = false;
                    un.isGuarder = false;


                    if (un.hp > 0)
                    {
                        un.isDead = false;
                    }
                    else
                    {
                        un.isDead = true;
                    }

                    // mainActorUnitEx is not cleared here, so if the self form has no Actor it
                    // keeps its earlier value.
                    if (un.unitType == UnitEX.UnitType.Actor)
                    {
                        mainActorUnitEx = un;
                    }

                    this.selfUnitInCurReportDic.Add(selfForm.units[i], un);
                    this.allUnitInCurReportDic.Add(selfForm.units[i], un);
                }
                else
                {
                    throw new UnityEngine.UnityException("unit id not found , unit id = " + selfForm.units[i]);
                }
            }

            // Unlike self units, enemy units keep their brave, dizzy and guard flags here.
            if (enemyForm != null && enemyForm.units[i] != 0)
            {
                UnitEX un;
                if (allUnitDic.TryGetValue(enemyForm.units[i], out un))
                {
                    un.isSelf = false;
                    un.pos = i;

                    if (un.hp > 0)
                    {
                        un.isDead = false;
                    }
                    else
                    {
                        un.isDead = true;
                    }

                    this.enemyUnitDicList[reportIdx].Add(enemyForm.units[i], un);
                    // A unit ID in both forms makes this Add throw, because allUnitInCurReportDic
                    // is shared by both sides.
                    this.allUnitInCurReportDic.Add(enemyForm.units[i], un);
                }
                else
                {
                    throw new UnityEngine.UnityException("unit id not found , unit id = " + enemyForm.units[i]);
                }
            }
        }

        // Counts every filled self slot, including units with hp 0 or less.
        Battle.BattleGlobal.selfRemainCount = this.selfUnitInCurReportDic.Count;

        DebugCurData();
    }

    /// <summary>
    /// Logs an error for each current unit whose isDead flag disagrees with its hp.
    /// </summary>
    void DebugCurData()
    {
        foreach (var item in this.allUnitInCurReportDic)
        {
            if (item.Value.isDead && item.Value.hp > 0)
            {
                UnityEngine.Debug.LogError(string.Format("(BT11)_isDead == true , hp > 0, unitModel = {0}", item.Value.model));
            }

            if (item.Value.isDead == false && item.Value.hp == 0)
            {
                UnityEngine.Debug.LogError(string.Format("(BT11)_isDead == false , hp == 0, unitModel = {0}", item.Value.model));
            }
        }
    }


    /// <summary>
    /// Only moves units already in the current self set to their new slots. IDs not in that set are
    /// ignored, and units missing from the form keep their old pos.
    /// </summary>
    public void ModifySelfFormationData(Form selfForm)
    {
        //同一场战斗内只允许调整格子,不允许挪上挪下
        for (int i = 0; i < 6; i++)
        {
            if (selfForm.units[i] != 0)
            {
                UnitEX un;
                if (selfUnitInCurReportDic.TryGetValue(selfForm.units[i], out un))
                {
                    un.pos = i;
                }
            }
        }
    }
}
