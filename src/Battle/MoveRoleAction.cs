/*
 * Works out a destination, adds the actor if it is missing, then moves it and ends when the move
 * callback fires. For a battle position the spot comes from the camp and grid number; otherwise
 * worldPos is used as given.
 */
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Moves a story role to a battle position (a grid of a camp's formation at fight spot
    /// fightSpotIdx) or to a world position, at once or running at speed.
    /// </summary>
    public class MoveRoleAction : SceneAction
    {
        public int actorId;
        public MoveRoleMode moveRoleMode;
        public int fightSpotIdx;
        public RolePosMode posMode;
        public BattlePos battlePos;
        public Vector3 worldPos;
        public float speed;

        protected override bool IsImmediateEnd()
        {
            return false;
        }

        private void onMoveFinish(int id)
        {
            NotifyActionEventHappen(GetEndEvent());
        }

        protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
        {
            Vector3 dest = worldPos;
            // BattlePos mode with a null battlePos falls back to worldPos.
            if (posMode == RolePosMode.BattlePos && battlePos != null)
            {
                dest = battleSceneSys.GetActorSpotPos(battlePos.camp, battlePos.gridNumber);
            }
            if (!battleSceneSys.HasActor(actorId))
            {
                // A missing actor is placed at battlePos's camp and grid, or at the Self camp's
                // grid 0 when battlePos is null.
                battleSceneSys.AddActor(actorId, battlePos != null ? battlePos.camp : Camp.Self, battlePos != null ? battlePos.gridNumber : 0, null);
            }
            if (moveRoleMode == MoveRoleMode.Instant)
            {
                battleSceneSys.MoveActor(actorId, dest, ActorMoveMode.Instant, 0f, false, onMoveFinish);
            }
            else
            {
                battleSceneSys.PlayLoopAnim(actorId, "Run");
                // Here speed is a move speed (useMoveSpeed true); the instant branch passes 0 and
                // false.
                battleSceneSys.MoveActor(actorId, dest, ActorMoveMode.Fast, speed, true, onMoveFinish);
            }
        }
    }
}
