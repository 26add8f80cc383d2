/*
 * A HUD action that ends immediately. When run, it logs a debug line if
 * BattleHudSys.BattleDebugSign is set and reads the hero skill info count from HeroSkillMgr.
 */
using UnityEngine;
using CALNEREN.Patterns;

namespace Battle
{
    public class PrepareGuideAction : HudAction
    {
        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
           
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.Log("技能缩回");
            }
            int count = HeroSkillMgr.Instance.GetHeroSkillInfoCount();
            for (int i = 0; i < count; i++)
            {
            }
        }
    }
}
