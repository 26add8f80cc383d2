/*
 * Fades one actor toward a target alpha over a time span through the scene system. The end event
 * is raised only when the scene system calls onChangeActorAlphaFinish back on completion.
 */
using UnityEngine;

namespace Battle
{
    public class ChangeActorAlphaAction : SceneAction
    {
        public int actorId;
        public float destAlpha;
        public float timeSpan;

        public ChangeActorAlphaAction()
        {
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        public void onChangeActorAlphaFinish(int actorId)
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.ChangeActorAlpha(actorId, destAlpha, timeSpan, onChangeActorAlphaFinish);
        }
    }
}
