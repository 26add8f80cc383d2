/*
 * A fight's statistics as the result windows show them: per unit the hp it took from others
 * (atk) and the hp it healed, split into the self side's and the enemy side's units.
 */
using System.Collections.Generic;

public class FightStats
{
    public class UnitFightStats
    {
        public uint unit;
        public uint atk;
        public uint heal;
    }

    public List<UnitFightStats> selfUnitStatsList = new List<UnitFightStats>();
    public List<UnitFightStats> enemyUnitStatsList = new List<UnitFightStats>();

    /// <summary>
    /// Splits the report's stats by side; isSelf tells whether a unit id is on the self side.
    /// </summary>
    public static FightStats FromStats(SanGuo.Battle.Stats stats, System.Predicate<uint> isSelf)
    {
        FightStats fightStats = new FightStats();
        if (stats == null)
        {
            return fightStats;
        }
        foreach (SanGuo.Battle.UnitStat stat in stats.stats)
        {
            UnitFightStats item = new UnitFightStats();
            item.unit = stat.unit;
            item.atk = stat.hurt_hp;
            item.heal = stat.heal_hp;
            if (isSelf(stat.unit))
            {
                fightStats.selfUnitStatsList.Add(item);
            }
            else
            {
                fightStats.enemyUnitStatsList.Add(item);
            }
        }
        return fightStats;
    }
}
