/*
 * A HUD action that ends immediately and, when run, passes the mUID and mType set on it to
 * HeroSkillMgr.NotifyHeroFinishSkill, so both must be assigned first.
 */
using UnityEngine;

namespace Battle
{
    public class NotifyHeroFinishSkill : HudAction
    {
        public uint mUID  {get; set;}
        public SanGuo.Battle.Attack.eType mType { get; set; }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            HeroSkillMgr.Instance.NotifyHeroFinishSkill(mUID,mType);
        }
    }
}
