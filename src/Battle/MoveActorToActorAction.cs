namespace Battle
{
    /// <summary>
    /// Moves an actor up to another actor, stopping before it. When changeDirBeforeMove is set
    /// the actor first turns to its target, and the rotate-end-before-move event fires before it
    /// sets off; the end event fires on arrival.
    /// </summary>
    public class MoveActorToActorAction : SceneAction
    {
        public ActorMovingToActorInfo actorMovingToActorInfo = new ActorMovingToActorInfo();
        private Event mRotateEndBeforeMoveEvt;

        public MoveActorToActorAction()
        {
            mRotateEndBeforeMoveEvt = new Event(this);
        }

        public Event GetRotateEndBeforeMoveEvent()
        {
            return mRotateEndBeforeMoveEvt;
        }

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        /// <summary>
        /// Called as the actor sets off.
        /// </summary>
        protected virtual void onStartMove(BattleSceneSys battleSceneSys)
        {
        }

        private void onMoveFinish(int actorId)
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            ActorMovingToActorInfo info = actorMovingToActorInfo;
            if (info.changeDirBeforeMove)
            {
                battleSceneSys.ChangeLookDirection(info.moveActorId, battleSceneSys.GetActorPos(info.destActorId), true, false, 0f, null);
            }
            NotifyActionEventHappen(mRotateEndBeforeMoveEvt);
            onStartMove(battleSceneSys);
            UnityEngine.Vector3 dest = battleSceneSys.GetPosBeforeActor(info.moveActorId, info.destActorId);
            battleSceneSys.MoveActor(info.moveActorId, dest, info.actorMoveMode, info.moveSpeedOrMoveTime, info.useMoveSpeed, onMoveFinish);
        }
    }
}
