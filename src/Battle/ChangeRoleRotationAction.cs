using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Turns a story role to face angle degrees (around the vertical axis), at once or smoothly.
    /// </summary>
    public class ChangeRoleRotationAction : SceneAction
    {
        public int actorId;
        public float angle;
        public bool isInstant;
        public float turnTime = 0.3f;

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onTurnFinish(int id)
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            Vector3 dir = Quaternion.Euler(0f, angle, 0f) * Vector3.forward;
            battleSceneSys.ChangeLookDirection(actorId, battleSceneSys.GetActorPos(actorId) + dir, isInstant, false, turnTime, onTurnFinish);
        }
    }
}
