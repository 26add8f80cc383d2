/*
 * Shows the first-attack display on the HUD with the attacker and defender strings and ends
 * immediately. When no HUD system is given, it does nothing.
 */
using UnityEngine;
using SanGuo.DB;

namespace Battle
{
    internal class FirstAttackAction : HudAction
    {
        public string attackerValue;
        public string defenderValue;


        public FirstAttackAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (null != battleHudSys)
            {
                battleHudSys.ShowFirstAttack(attackerValue, defenderValue);
            }

        }
    }
}
