namespace Battle
{
    /// <summary>
    /// A move up to another actor during which the mover plays anim.
    /// </summary>
    public class MoveActorToActorAndAnimAction : MoveActorToActorAction
    {
        public string anim;

        protected override void onStartMove(BattleSceneSys battleSceneSys)
        {
            battleSceneSys.PlayLoopAnim(actorMovingToActorInfo.moveActorId, anim);
        }
    }
}
