/*
 * A HUD action that ends immediately and, when run, hands its mUID and mType to
 * HeroSkillMgr.NotifyHeroStartSkill, so both properties must be set before it executes.
 */
using UnityEngine;
using SanGuo.Battle;

namespace Battle
{
    public class NotifyHeroStartSkill : HudAction
    {
        public uint  mUID {get; set;}
        public Attack.eType mType { get; set; }
        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            HeroSkillMgr.Instance.NotifyHeroStartSkill(mUID,mType);
        }
    }
}
