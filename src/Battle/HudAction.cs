/*
 * HudAction is an abstract Action base with no added members. NotifyUIStartFirstFightAction
 * derives from it, tells HeroSkillMgr that the first fight is starting and ends immediately.
 */
using UnityEngine;
using SanGuo.DB;

namespace Battle
{
    public abstract class HudAction : Action
    {
        protected HudAction()
        {
        }
    }

    public class NotifyUIStartFirstFightAction : HudAction
    {
        public NotifyUIStartFirstFightAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            HeroSkillMgr.Instance.NotifyStartFirstFight();
        }
    }
}
