namespace Battle
{
    /// <summary>
    /// The actor hit by the multiAtkHitIndex-th hit of atkActorId's atkAnim is knocked up: it
    /// plays its hit animation, and the end event fires when that is over.
    /// </summary>
    public class MakeActorJumpAction : SceneAction
    {
        public int atkActorId;
        public string atkAnim;
        public int jumpActorId;
        public int multiAtkHitIndex;

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onJumpFinish(int actorId)
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            battleSceneSys.PlayUnLoopAnim(jumpActorId, "Hit", false, 0f, onJumpFinish);
        }
    }
}
