using System.Collections.Generic;

namespace Battle
{
    /// <summary>
    /// Puts the battle camera into its special (skill) mode, or back out of it. The actors added
    /// stay in view while the rest of the scene is masked with transparentMarkId; the attacker is
    /// added as the main actor.
    /// </summary>
    public class EnterOrExitCameraSpecialModeAction : SceneAction
    {
        public bool enter;
        public int transparentMarkId;
        public List<int> actorIdList = new List<int>();
        public List<int> mainActorIdList = new List<int>();

        public void AddActorId(int actorId, bool isMainActor)
        {
            actorIdList.Add(actorId);
            if (isMainActor)
            {
                mainActorIdList.Add(actorId);
            }
        }

        protected override bool IsImmediateEnd()
        {
            return true;
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            if (battleSceneSys.battleCamera == null)
            {
                return;
            }
            if (enter)
            {
                battleSceneSys.battleCamera.EnterSpecialMode();
            }
            else
            {
                battleSceneSys.battleCamera.ExitSpecialMode();
            }
        }
    }
}
