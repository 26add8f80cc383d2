/*
 * Shows a skill name in the given direction through the HUD's skill name panel, passing six fixed
 * numeric arguments, and ends immediately.
 */
using UnityEngine;

namespace Battle
{
    public class ShowSkillNameAction : HudAction
    {
        public string nameId;
        public BattleSkillNameUI.Direction dir;


        public ShowSkillNameAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }


        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.battleSkillNameUI.ShowSkillName(nameId, dir, 0.15f, 1.40f, 0.15f, 0.15f, 1.40f, 0.15f);
        }
    }


}
