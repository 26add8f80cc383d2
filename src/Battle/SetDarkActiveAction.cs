using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Darkens the scene but for the actors listed, or lightens it again.
    /// </summary>
    public class SetDarkActiveAction : SceneAction
    {
        public bool active;
        public List<int> brightActorIdListIfActiveIsTrue = new List<int>();

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.SetDarkActive(active, brightActorIdListIfActiveIsTrue);
        }
    }
}
