namespace Battle
{
    /// <summary>
    /// Moves an actor to a spot of a camp (or the point pointActorMoveTo names). When
    /// changeDirBeforeMove is set the actor first turns to its destination, and the
    /// rotate-end-before-move event fires before it sets off; the end event fires on arrival.
    /// </summary>
    public class MoveActorToSpotAction : SceneAction
    {
        public ActorMovingToSpotInfo actorMovingToSpotInfo = new ActorMovingToSpotInfo();
        private Event mRotateEndBeforeMoveEvt;

        public MoveActorToSpotAction()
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
            ActorMovingToSpotInfo info = actorMovingToSpotInfo;
            UnityEngine.Vector3 dest = battleSceneSys.GetMoveDestPos(info);
            if (info.changeDirBeforeMove)
            {
                battleSceneSys.ChangeLookDirection(info.moveActorId, dest, true, false, 0f, null);
            }
            NotifyActionEventHappen(mRotateEndBeforeMoveEvt);
            onStartMove(battleSceneSys);
            battleSceneSys.MoveActor(info.moveActorId, dest, info.actorMoveMode, info.moveSpeedOrMoveTime, info.useMoveSpeed, onMoveFinish);
        }
    }
}
