/*
 * Builds the tail of one attack in which the attacker runs back to its own formation spot, plays
 * Idle and instantly turns to face its camp's forward direction. When a special camera is active,
 * the run waits for the shared sync actions 70 and then 80 of this attack. The returned event
 * fires when the turn finishes, not when endAction does.
 */
using System;
namespace Battle
{
    public class MoveBackStage
    {
        public MoveBackStage() { }

        public Event GenerateActionTree(Event rootEvt, AttackInfo atkInfo)
        {

            // endAction is triggered both straight from rootEvt and by the end of the move.
            EmptyAction endAction = new EmptyAction();
            rootEvt.AddTriggeredAction(endAction);

            Event evt = rootEvt;

            UnLoopAnimAction FinalIdleAnim = new UnLoopAnimAction();
            FinalIdleAnim.actorId = (int)atkInfo.attackerUnit.uid;
            FinalIdleAnim.anim = "Idle";
            atkInfo.battleAction.GetUnitByID(atkInfo.attackerUnit.uid);
            FinalIdleAnim.isCross = false;

            MoveActorToSpotAction MoveBackAction
                = new MoveActorToSpotAction();
            MoveBackAction.actorMovingToSpotInfo.moveActorId
                = (int)atkInfo.attackerUnit.uid;
            MoveBackAction.actorMovingToSpotInfo.changeDirBeforeMove = false;
            // The move goes fast to the attacker's own pos in its own camp, and useMoveSpeed false
            // with 0 as the value.
            MoveBackAction.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
            MoveBackAction.actorMovingToSpotInfo.useMoveSpeed = false;
            MoveBackAction.actorMovingToSpotInfo.moveSpeedOrMoveTime = 0;
            if (atkInfo.attackerUnit.isSelf)
            {
                MoveBackAction.actorMovingToSpotInfo.destSpotCamp
                    = Camp.Self;
            }
            else
            {
                MoveBackAction.actorMovingToSpotInfo.destSpotCamp
                    = Camp.Enemy;
            }
            MoveBackAction.actorMovingToSpotInfo.destSpotIdx
                = atkInfo.attackerUnit.pos;

            MoveBackAction.actorMovingToSpotInfo.isForAtk = false;
            MoveBackAction.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Origin;

            MoveBackAction.GetEndEvent().AddTriggeredAction(endAction);

            // Only the special-camera case delays the move, waiting on the actions at keys 70 and
            // then 80, which other stages also chain.
            if (atkInfo.atk.type == SanGuo.Battle.Attack.eType.CounterAttack)
            {
                evt.AddTriggeredAction(MoveBackAction);
            }
            else if (atkInfo.specialCamera)
            {
                Action a1 = atkInfo.globalEvtActionDic[70];
                Action a2 = atkInfo.globalEvtActionDic[80];
                evt.AddTriggeredAction(a1);
                a1.GetEndEvent().AddTriggeredAction(a2);
                a2.GetEndEvent().AddTriggeredAction(MoveBackAction);
            }
            else
            {
                evt.AddTriggeredAction(MoveBackAction);
            }

            // The Idle animation starts once the move ends, and its start triggers the instant
            // turn, so the unit faces forward as it goes idle.
            MoveBackAction.GetEndEvent().AddTriggeredAction(FinalIdleAnim);

            ChangeActorLookDirAction changeActorLookDirAction
                = new ChangeActorLookDirAction();
            changeActorLookDirAction.actorId = (int)atkInfo.attackerUnit.uid;
            changeActorLookDirAction.isInstant = true;

            changeActorLookDirAction.changeActorDirMode = ChangeActorDirMode.UseCampForward;
            if (atkInfo.attackerUnit.isSelf)
            {
                changeActorLookDirAction.campThatUsedItsForward = Camp.Self;
            }
            else
            {
                changeActorLookDirAction.campThatUsedItsForward = Camp.Enemy;
            }

            FinalIdleAnim.GetStartEvent().AddTriggeredAction(changeActorLookDirAction);
            evt = changeActorLookDirAction.GetEndEvent();

            return evt;
        }
    }
}
