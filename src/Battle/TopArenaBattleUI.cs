/*
 * HUD action that passes the stored list of arena fight results to BattleHudSys.InitTopArenaHud,
 * and reports that it ends immediately.
 */
namespace Battle
{
    using System.Collections.Generic;

    public class TopArenaBattleUI : HudAction
    {
        public TopArenaBattleUI()
        {
            // The list starts empty, so the HUD receives an empty list unless the caller fills or
            // replaces it before the action runs.
            mFightResultList = new List<bool>();
        }

        public List<bool> mFightResultList { get; set; }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleHudSys.InitTopArenaHud(mFightResultList);
        }
    }
}
