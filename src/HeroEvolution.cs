/*
 * Decides whether a hero can evolve, using one evolution table row. Every listed equipment item
 * must be at least the required star, and every required item and resource must be covered. The
 * check reads the object's own equipment list and evolution row, which start as an empty list and
 * an empty new row.
 */
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.View.UI.Hero;
using SanGuo.DB;

/// <summary>
/// 英雄进化数据
/// </summary>
public class HeroEvolution
{
    private int evolutionID;                                        // 进化ID
    private int heroEvolutionLv;                                    // 阶级
    private List<HeroEquip> heroEquip = new List<HeroEquip>();      // 英雄装备数据
    private SanGuo.DB.HeroEvolution heroEvolutionDB = new SanGuo.DB.HeroEvolution();          // 场景英雄进化基表

    public HeroEvolution()
    { }

    /// <summary>
    /// 英雄进化
    /// </summary>
    private bool EvolutionUpgrade(int evolutionID)
    {
        
        // When the row is null, every check is skipped and the method returns true.
        if (heroEvolutionDB != null)
        {
            // 装备等级判断
            if (heroEquip.Count > 0)
            {
                for (int i = 0; i < heroEquip.Count; i++)
                {
                    // Each equipment star must reach RequiredFateLv. For example, a requirement of
                    // 3 with stars 3 and 2 fails on the second item.
                    if (heroEvolutionDB.RequiredFateLv > heroEquip[i].EquipDB.Star)
                    {
                        return false;
                    }
                }
            }

            // 道具材料判断
            if (heroEvolutionDB.RequiredItem.Count > 0)
            {
                for (int j = 0; j < heroEvolutionDB.RequiredItem.Count; j++)
                {
                    // The first required item missing from the bag, or held in too small an
                    // amount, returns false.
                    if (!ErrorCodeWnd.playerBagCheckJudge(heroEvolutionDB.RequiredItem[j].id, heroEvolutionDB.RequiredItem[j].count))
                    {
                        return false;
                    }
                }
            }

            // 资源判断
            if (heroEvolutionDB.RequiredResource.Count > 0)
            {
                for (int k = 0; k < heroEvolutionDB.RequiredResource.Count; k++)
                {
                    // The first resource the player cannot afford returns false; an empty
                    // requirement list passes.
                    if (!ErrorCodeWnd.PlayerInfoCoin(heroEvolutionDB.RequiredResource[k].id, heroEvolutionDB.RequiredResource[k].count, false))
                    {
                        return false;
                    }
                }
            }
        }
        return true;
    }    
}
