/*
 * Stops a persistent fly word, selected by its type and idWhenForever, through the HUD system and
 * ends immediately.
 */
using UnityEngine;

namespace Battle
{
    public class StopForeverFlyWordAction : HudAction
    {
        public FlyWordType flyWordType;
        public string idWhenForever;
        public StopForeverFlyWordAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.StopForeverFlyWord(flyWordType, idWhenForever);
        }
    }
}
