/*
 * Shows or hides one buff icon, chosen by icon id, on an actor's HUD through the HUD system and
 * ends immediately.
 */
using UnityEngine;

namespace Battle
{
    public class SetBuffIconActiveAction : HudAction
    {
        public int actorId;
        public string iconId;
        public bool active;

        public SetBuffIconActiveAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.SetBuffIconActive(actorId, iconId, active);
        }
    }
}
