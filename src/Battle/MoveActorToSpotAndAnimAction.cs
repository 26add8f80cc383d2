namespace Battle
{
    /// <summary>
    /// A move to a spot during which the actor plays anim.
    /// </summary>
    public class MoveActorToSpotAndAnimAction : MoveActorToSpotAction
    {
        public string anim;

        protected override void onStartMove(BattleSceneSys battleSceneSys)
        {
            battleSceneSys.PlayLoopAnim(actorMovingToSpotInfo.moveActorId, anim);
        }
    }
}
