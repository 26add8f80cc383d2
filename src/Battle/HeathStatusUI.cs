/*
 * Forwards a death flag for one unit to HeroSkillMgr, keyed by the unit's uid. Only hero or NPC
 * units marked as self are passed on; a null unit or any other unit type is ignored, and the
 * action ends immediately.
 */
using UnityEngine;
using SanGuo.Battle;

namespace Battle
{
    internal class HeathStatusUI : HudAction
    {
        UnitEX unitEx;
        bool value;
        public HeathStatusUI(UnitEX unitEx,bool value)
        {
            this.unitEx = unitEx;
            this.value = value;
        }
        protected override bool IsImmediateEnd()
        {
            return true;
        }
        
        protected override void  onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (unitEx != null)
            {
                if (unitEx.unitType == UnitEX.UnitType.Hero || unitEx.unitType == UnitEX.UnitType.Npc)
                {
                    if (unitEx.isSelf)
                    {
                        HeroSkillMgr.Instance.SetDeath(unitEx.uid,value);
                    }
                }
            }
        }
    }
}
