/*
 * Builds the clean-up after an attack and its counters. It first stops the attacker's brave
 * effect, then sends every guarder back while the guarded unit returns to its spot. For self-side
 * heroes and NPCs it then reports that the skill is finished, and for a special camera it runs
 * sync actions 90 and 100 before leaving camera special mode. The guard subtrees and the main
 * chain all feed the same endAction, whose end event is returned.
 */
using System.Collections.Generic;
using SanGuo.Battle;
using SanGuo.DB;
using UnityEngine;
using SanGuo;

namespace Battle
{
    public class PostAllCounterAtksStage
    {
        /// <summary>
        /// Set at the start of GenerateActionTree and read by CreateUnguardActionTree, so that
        /// helper is only valid during a GenerateActionTree call.
        /// </summary>
        private AttackInfo mAtkInfo;
        public PostAllCounterAtksStage() { }

        public Event GenerateActionTree(Event rootEvt, AttackInfo atkInfo)
        {
            mAtkInfo = atkInfo;

            EmptyAction endAction = new EmptyAction();
            rootEvt.AddTriggeredAction(endAction);

            Event evt = rootEvt;

            // isBrave is cleared even when the element's effect has no resource name and no stop
            // action is built.
            if (atkInfo.attackerUnit.isBrave)
            {
                SkillElement elem = DBStore.instance.getSkillElement((int)atkInfo.braveSkillElemId);
                if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[elem.BuffEffect]))
                {
                    ForeverActorEffectIdRecorder.Instance.Remove((int)atkInfo.attackerUnit.uid, elem.BuffEffect);
                    BattleAction.CreateStopActorEffectActionTree(evt
                       , (int)atkInfo.attackerUnit.uid
                       , elem.BuffEffect);
                }
                atkInfo.attackerUnit.isBrave = false;
            }

            Event lastEvt;

            // Every unguard subtree starts from the event at this point and ends into endAction,
            // in parallel with the chain that follows.
            foreach (Guard guard in atkInfo.atk.guards)
            {
                lastEvt = CreateUnguardActionTree(evt, guard);
                lastEvt.AddTriggeredAction(endAction);
            }


            if (atkInfo.attackerUnit.unitType == UnitEX.UnitType.Hero
                || atkInfo.attackerUnit.unitType == UnitEX.UnitType.Npc)
            {
                if (atkInfo.attackerUnit.isSelf)
                {
                    // The finish notice is sent only by self-side Hero or Npc attackers, and never
                    // for a counter attack.
                    if (atkInfo.atk.type != Attack.eType.CounterAttack)
                    {
                        NotifyHeroFinishSkill notifyHeroFinishSkill = new NotifyHeroFinishSkill();
                        notifyHeroFinishSkill.mUID = atkInfo.atk.attacker;
                        notifyHeroFinishSkill.mType = atkInfo.atk.type;
                        evt.AddTriggeredAction(notifyHeroFinishSkill);

                        evt = notifyHeroFinishSkill.GetEndEvent();
                    }
                }
            }

            if (atkInfo.specialCamera)
            {
                // CollectAtkInfo never sets specialCamera for a CounterAttack, so reaching this
                // means the AttackInfo was built elsewhere.
                if (atkInfo.atk.type == Attack.eType.CounterAttack)
                {
                    throw new UnityException("wrong!");
                }

                // Waits for the sync actions at keys 90 and 100 shared with the other stages of
                // this attack before leaving camera mode.
                Action a1 = atkInfo.globalEvtActionDic[90];
                Action a2 = atkInfo.globalEvtActionDic[100];
                evt.AddTriggeredAction(a1);
                a1.GetEndEvent().AddTriggeredAction(a2);
                evt = a2.GetEndEvent();

                EnterOrExitCameraSpecialModeAction exitMode
                    = new EnterOrExitCameraSpecialModeAction();
                exitMode.enter = false;
                CameraCfg camCfg = BattleCameraCfgMgr.Instance
                                   .GetCameraCfg(atkInfo.camId);
                // The mask id comes from the camera config picked by CollectAtkInfo for the target
                // count.
                exitMode.transparentMarkId = camCfg.transparentMaskId;
                // exitMode.cameraLastTime 用默认值
                exitMode.AddActorId((int)atkInfo.attackerUnit.uid, true);

                // The attacker is registered once with true; destination units are added with
                // false, skipping the attacker if it also appears among them.
                foreach (UnitEX destUnitEx in atkInfo.destUnitExArr)
                {
                    if (destUnitEx.uid != atkInfo.attackerUnit.uid)
                    {
                        exitMode.AddActorId((int)destUnitEx.uid, false);
                    }
                }

                evt.AddTriggeredAction(exitMode);
                evt = exitMode.GetEndEvent();
            }

            evt.AddTriggeredAction(endAction);
            evt = endAction.GetEndEvent();

            return evt;
        }

        /// <summary>
        /// Here guard.unit is the guarded unit (looked up as guarderUnitEx) and guard.guarder is
        /// the guarding one. Returns the end of the guarder's final turn, or, when the guarder is
        /// dead, the end of the guarded unit's move.
        /// </summary>
        private Event CreateUnguardActionTree(Event rootEvt
                                        , Guard guard)
        {
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.Log("开始下一个动作");
            }
            UnitEX guarderUnitEx = mAtkInfo.battleAction.GetUnitByID(guard.unit);
            MoveActorToSpotAction MoveForwardAction
                                = new MoveActorToSpotAction();
            MoveForwardAction.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
            MoveForwardAction.actorMovingToSpotInfo.changeDirBeforeMove = false;
            if (guarderUnitEx.isSelf)
            {
                MoveForwardAction.actorMovingToSpotInfo.destSpotCamp
                    = Camp.Self;
            }
            else
            {
                MoveForwardAction.actorMovingToSpotInfo.destSpotCamp
                    = Camp.Enemy;
            }
            MoveForwardAction.actorMovingToSpotInfo.destSpotIdx
                = guarderUnitEx.pos;
            MoveForwardAction.actorMovingToSpotInfo.isForAtk = false;
            MoveForwardAction.actorMovingToSpotInfo.moveActorId
                                        = (int)guard.unit;
            MoveForwardAction.actorMovingToSpotInfo.pointActorMoveTo
                                        = PointActorMoveTo.Origin;
            MoveForwardAction.actorMovingToSpotInfo.useMoveSpeed = true;
            // Both units move with useMoveSpeed true and 15 as the value.
            MoveForwardAction.actorMovingToSpotInfo.moveSpeedOrMoveTime = 15;


            UnitEX guarderUnitEx2 = mAtkInfo.battleAction.GetUnitByID(guard.guarder);
            // Position and flags are restored while the tree is built, not when the move plays, so
            // the guarder's move below already targets its pre-guard spot.
            guarderUnitEx2.pos = guarderUnitEx2.posBeforeGuardIfIsGuarder;
            guarderUnitEx2.isGuarder = false;
            // A dead guarder stays where it is; only the guarded unit walks back.
            if (guarderUnitEx2.isDead)
            {
                rootEvt.AddTriggeredAction(MoveForwardAction);
                return MoveForwardAction.GetEndEvent();
            }
            MoveActorToSpotAction MoveBackAction
                                = new MoveActorToSpotAction();

            MoveBackAction.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
            // The guarder turns before moving, and the guarded unit starts moving only when that
            // turn ends.
            MoveBackAction.actorMovingToSpotInfo.changeDirBeforeMove = true;
            if (guarderUnitEx2.isSelf)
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
                = guarderUnitEx2.pos;
            MoveBackAction.actorMovingToSpotInfo.isForAtk = false;
            MoveBackAction.actorMovingToSpotInfo.moveActorId
                        = (int)guard.guarder;
            MoveBackAction.actorMovingToSpotInfo.pointActorMoveTo
                        = PointActorMoveTo.Origin;
            MoveBackAction.actorMovingToSpotInfo.useMoveSpeed = true;
            MoveBackAction.actorMovingToSpotInfo.moveSpeedOrMoveTime = 15;

            rootEvt.AddTriggeredAction(MoveBackAction);
            MoveBackAction.GetRotateEndBeforeMoveEvent().AddTriggeredAction(MoveForwardAction);



            UnLoopAnimAction press = new UnLoopAnimAction();
            press.actorId = (int)guard.guarder;
            press.anim = "Run";
            if (BattleHudSys.BattleDebugSign)
            {
                Debug.Log("开始Run");
            }
            press.isCross = false;

            MoveBackAction.GetStartEvent().AddTriggeredAction(press);

            string loopAnim;
            // The animation after arrival follows the guarder's state: Dizzy first, then Guard,
            // otherwise Idle, cross-faded over 0.05.
            if (guarderUnitEx2.isDizzy)
            {
                loopAnim = "Dizzy";
            }
            else if (guarderUnitEx2.isGuard)
            {
                loopAnim = "Guard";
            }
            else
            {
                loopAnim = "Idle";
            }

            UnLoopAnimAction loopAnimAction = new UnLoopAnimAction();
            loopAnimAction.actorId = (int)guard.guarder;
            loopAnimAction.anim = loopAnim;
            loopAnimAction.isCross = true;
            loopAnimAction.fadeLength = 0.05f;

           MoveBackAction.GetEndEvent().AddTriggeredAction(loopAnimAction);

            ChangeActorLookDirAction changeLookDir
                                        = new ChangeActorLookDirAction();
            changeLookDir.actorId = (int)guard.guarder;

            changeLookDir.changeActorDirMode
                                = ChangeActorDirMode.UseCampForward;
            changeLookDir.campThatUsedItsForward
                                = guarderUnitEx2.isSelf ? Camp.Self : Camp.Enemy;
            // Unlike the attacker's instant turn in MoveBackStage, the guarder turns gradually to
            // its camp's forward direction.
            changeLookDir.isInstant = false;
            MoveBackAction.GetEndEvent().AddTriggeredAction(changeLookDir);

            return changeLookDir.GetEndEvent();
        }
    }
}
