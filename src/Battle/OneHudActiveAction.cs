/*
 * Turns one actor's blood-and-anger HUD on or off through the HUD system, passing true as the
 * third argument, and ends immediately.
 */
using UnityEngine;

namespace Battle
{
    public class OneHudActiveAction : HudAction
    {
        public int actorId;
        public bool active;

        public OneHudActiveAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.SetBloodAngryHudActive(actorId, active, true);
        }
    }
}
