/*
 * A HUD action that ends immediately and, when run, builds the league carbon battle HUD through
 * BattleHudSys.InitLeagueCarbonHud.
 */
using UnityEngine;

namespace Battle
{
    // 武道会副本战斗
    public class LeagueCarbonUI : HudAction
    {
        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.InitLeagueCarbonHud();
        }
    }
}
