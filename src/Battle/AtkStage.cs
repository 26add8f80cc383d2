/*
 * Builds the event-driven action tree that plays one attack in battle. It covers the attacker's
 * effects, an optional scripted camera, the skill-name banner, movement and the attack animation,
 * then each target's hit reactions, HP, shield, anger and buff changes, death or rebirth, and
 * nested follow-up attacks. GenerateActionTree is the entry point: it stores the AttackInfo in
 * mAtkInfo, hangs new actions on start, end and time events, and routes most branch ends into one
 * EmptyAction whose end event it returns. The private helpers build the move-and-turn chain, the
 * attacker's non-projectile effects, the per-target projectile effects and the nested attack
 * subtrees. The nested-attack helper reads mAtkInfo, so it only works after GenerateActionTree has
 * stored it. Unit fields such as hp, anger, absorbHP, isDizzy, isGuard and isDead are overwritten
 * while the tree is being built, in the order targets and damages are visited, so later steps read
 * values already changed by earlier ones.
 */
using SanGuo.Battle;
using SanGuo.DB;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Battle
{
    /// <summary>
    /// Holds per-build state between GenerateActionTree, its private helpers and GetAtkAnimEndEvt:
    /// the current AttackInfo and the event that marks the end of the attack animation.
    /// </summary>
    public class AtkStage
    {
        public AtkStage()
        {
        }

        /// <summary>
        /// Chooses what starts each per-target hit. TriggeredByAtkAnimTimeEvent waits for the named
        /// time events "AtkHit1", "AtkHit2" and so on of the attacker's attack animation.
        /// TriggeredByAtkEffectArriveEvent waits for the end event of the projectile sub-effect
        /// whose attack id equals the hit index plus one.
        /// </summary>
        private enum HitTimePoint
        {
            TriggeredByAtkAnimTimeEvent,
            TriggeredByAtkEffectArriveEvent
        }

        /// <summary>
        /// Set by GenerateActionTree to the attack animation's end event, or to the current
        /// main-chain event when the skill has no AttackAction; it stays null until
        /// GenerateActionTree has run.
        /// </summary>
        private Event mAtkEndEvt;

        /// <summary>
        /// 返回攻击动作播完事件
        /// </summary>
        /// <returns></returns>
        public Event GetAtkAnimEndEvt()
        {
            return mAtkEndEvt;
        }

        /// <summary>
        /// Stored at the start of GenerateActionTree so that CreateNestedAtkActionTree and one
        /// passive-buff branch can reach the battle action and unit lookup without taking it as a
        /// parameter.
        /// </summary>
        private AttackInfo mAtkInfo;

        /// <summary>
        /// Adds a 10-cycle camera shake of amplitude 0.6 whose per-cycle time is the skill's
        /// ShakeTime; for example, a ShakeTime of 0.05 gives ten cycles of 0.05. The shake starts
        /// together with hitAnimAc, and its end triggers the given EmptyAction so the hit does not
        /// count as finished while the shake is still attached. GenerateActionTree calls it for
        /// every DAMAGE hit of a skill whose DelayTime or ShakeTime is non-zero.
        /// </summary>
        private void ShakeCameraL(EmptyAction allEnemyHitFinishAc, Skill skil, UnLoopAnimAction hitAnimAc)
        {
            ShakeCameraAction sca = new ShakeCameraAction();
            sca.GetEndEvent().AddTriggeredAction(allEnemyHitFinishAc);
            sca.maxAmplitude = 0.6f;
            sca.cycleTime = skil.ShakeTime;
            sca.cycleCount = 10;
            hitAnimAc.GetStartEvent().AddTriggeredAction(sca);//被攻击的人
        }

        /// <summary>
        /// Wires one attack into the tree rooted at rootEvt and returns the end event of finishEa.
        /// effectParentEvt is the main sequential cursor and moves forward as each phase is
        /// appended. showSkillNameParentEvt is where banners and fly texts hang, and parentEvt
        /// carries the attacker-side anger chain. Reading globalEvtActionDic[110], [120], [62],
        /// [63] and [65] happens on every call, so the dictionary must hold those keys even when
        /// specialCamera is false. With specialCamera it also needs 10, 20, 30, 40, 50 and 60 and
        /// every key the camera config refers to.
        /// </summary>
        public Event GenerateActionTree(Event rootEvt, AttackInfo atkInfo)
        {
            Event showSkillNameParentEvt;
            mAtkInfo = atkInfo;
            // Meeting point of the whole attack: the darkening, camera gates, attack animation,
            // effects and the per-target finish EmptyAction all trigger it, and its end event is
            // what the caller receives.
            EmptyAction finishEa = new EmptyAction();
            rootEvt.AddTriggeredAction(finishEa);

            // parentEvt is only advanced through InOutParamEndEvent.endEvt and fly-word results on
            // the attacker's side; effectParentEvt is the cursor every later phase appends to.
            Event parentEvt = rootEvt;
            Event effectParentEvt = rootEvt;

            // The global counter makes the per-target ids unique across attacks: target 7 in the
            // third attack built gets acId "7_3" and the forever-figure id "7_3_2".
            ++BattleGlobal.attackerNumber;

            //根据attackerUnit判断是否为奇兵技：创建奇兵技_技能特效
            if (atkInfo.attackerUnit.isBrave)
            {
                // A brave attacker gets its element's BuffEffect played as a permanent effect
                // before anything else, provided the effect name maps to a non-empty resource
                // name.
                SkillElement elem = DBStore.instance.getSkillElement((int)atkInfo.braveSkillElemId);
                if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[elem.BuffEffect]))
                {
                    // The recorded id is what RemoveAllForeverActorEffectAction later receives
                    // through GetActorEffectIdList when this actor is reborn, so permanent effects
                    // must be recorded here to be removable.
                    ForeverActorEffectIdRecorder.Instance.Record((int)atkInfo.attackerUnit.uid, elem.BuffEffect);
                    // The brave effect's endEvt becomes the cursor, so the camera entry and every
                    // later phase wait for it.
                    effectParentEvt = BattleAction.CreateActorEffectActionTree(effectParentEvt, elem.BuffEffect, (int)atkInfo.attackerUnit.uid, 0, true).endEvt;//创建的是永久特效
                }
            }

            //普通屏蔽画面动作
            if (!atkInfo.specialCamera && atkInfo.atk.type == Attack.eType.SKILL && !string.IsNullOrEmpty(atkInfo.skill.AttackAction))
            {
                // Darkening is used only for skill-type attacks with an attack animation and no
                // special camera. The attacker stays bright, and the matching "off" action is
                // added at the first hit of the whole attack.
                SetDarkActiveAction darkAc = new SetDarkActiveAction();
                darkAc.active = true;
                darkAc.brightActorIdListIfActiveIsTrue.Add((int)atkInfo.attackerUnit.uid);
                rootEvt.AddTriggeredAction(darkAc);
                // The darkening's end also triggers finishEa, so the attack's finish is wired to
                // this step too.
                darkAc.GetEndEvent().AddTriggeredAction(finishEa);
            }

            //设置相机运动镜头
            float cameraMotionDelay;
            CameraCfg camCfg = null;
            // Special-camera branch: loads the scripted camera, fills its actions with this
            // attack's actor ids, and cross-links its events with globalEvtActionDic in both
            // directions.
            if (atkInfo.specialCamera)
            {
                // Counter attacks cannot use the scripted camera; the build stops with an
                // exception instead.
                if (atkInfo.atk.type == Attack.eType.NEVER_MISS)
                {
                    throw new UnityException("wrong!");
                }

                //setup exit cam action for changing camera matrix
                camCfg = BattleCameraCfgMgr.Instance.GetCameraCfg(atkInfo.camId);
                // Called before the focus, position, trace and exit lists below are read and
                // filled with actor ids.
                camCfg.CloneAllAction();

                // Entering camera mode is appended to the cursor; both the main cursor and the
                // banner anchor move to its end, so banners appear only after the mode switch.
                EnterOrExitCameraSpecialModeAction enterAc = new EnterOrExitCameraSpecialModeAction();
                enterAc.enter = true;
                enterAc.transparentMarkId = camCfg.transparentMaskId;
                enterAc.AddActorId((int)atkInfo.attackerUnit.uid, true);
                effectParentEvt.AddTriggeredAction(enterAc);
                effectParentEvt = enterAc.GetEndEvent();

                showSkillNameParentEvt = enterAc.GetEndEvent();

                cameraMotionDelay = 0.3f;//attacker moving needs this waiting time.

                //set actor id of the entity
                List<ChangeCameraFocusAction> changeCamFocusAcList = camCfg.GetChangeCamFocusActionList();
                // Each focus action receives ids according to its entity. Attacker and Target list
                // the actors to frame. The two team-center cases only get the attacker id. The
                // before-attack center also gets the attack animation name, and the when-attack
                // center gets a focus list but no attacker id. Entity values not listed here are
                // left untouched.
                foreach (ChangeCameraFocusAction acc in changeCamFocusAcList)
                {
                    switch (acc.cameraFocusEntity)
                    {
                        case CameraFocusEntity.Attacker:
                            acc.attackerId = (int)atkInfo.attackerUnit.uid;
                            acc.focusActorIdList.Add((int)atkInfo.attackerUnit.uid);
                            break;

                        case CameraFocusEntity.Target:
                            acc.attackerId = (int)atkInfo.attackerUnit.uid;
                            foreach (UnitEX unitEx in atkInfo.destUnitExArr)
                            {
                                acc.focusActorIdList.Add((int)unitEx.uid);
                            }
                            break;

                        case CameraFocusEntity.TargetTeamCenter:
                            acc.attackerId = (int)atkInfo.attackerUnit.uid;
                            break;

                        case CameraFocusEntity.AttackerTeamCenter:
                            acc.attackerId = (int)atkInfo.attackerUnit.uid;
                            break;

                        case CameraFocusEntity.AttackerTargetCenterBeforeAttack:
                            {
                                acc.attackerId = (int)atkInfo.attackerUnit.uid;
                                // The before-attack focus is given the attack animation name in
                                // addition to the attacker and target ids.
                                acc.atkAnim = atkInfo.skill.AttackAction;

                                foreach (UnitEX unitEx in atkInfo.destUnitExArr)
                                {
                                    acc.focusActorIdList.Add((int)unitEx.uid);
                                }
                            }
                            break;

                        case CameraFocusEntity.AttackerTargetCenterWhenAttack:
                            {
                                acc.focusActorIdList.Add((int)atkInfo.attackerUnit.uid);
                                foreach (UnitEX unitEx in atkInfo.destUnitExArr)
                                {
                                    acc.focusActorIdList.Add((int)unitEx.uid);
                                }
                            }
                            break;
                    }
                }

                //set actor id of the entity
                List<ChangeCameraPositionAction> changeCamPosActionList = camCfg.GetChangeCamPositionActionList();
                // Each relative curve position is given the ids its coordinate system needs.
                // Attacker-based systems get the attacker id, TargetForward gets only the target
                // ids, and AttackerToTarget and TargetToAttacker get both.
                foreach (ChangeCameraPositionAction changeCamPosAc in changeCamPosActionList)
                {
                    foreach (RelativeAnimCurvePos relaPos in changeCamPosAc.relativePosList)
                    {
                        switch (relaPos.coordinateSys)
                        {
                            case CoordinateSystem.AttackerForward:
                            case CoordinateSystem.AttackerCampForward:
                            case CoordinateSystem.AttackerOriginForward:
                                relaPos.attackActorId = (int)atkInfo.attackerUnit.uid;
                                break;

                            case CoordinateSystem.TargetForward:
                                foreach (UnitEX unitEx in atkInfo.destUnitExArr)
                                {
                                    relaPos.targetActorIdList.Add((int)unitEx.uid);
                                }
                                break;

                            case CoordinateSystem.AttackerToTarget:
                            case CoordinateSystem.TargetToAttacker:
                                relaPos.attackActorId = (int)atkInfo.attackerUnit.uid;
                                foreach (UnitEX unitEx in atkInfo.destUnitExArr)
                                {
                                    relaPos.targetActorIdList.Add((int)unitEx.uid);
                                }
                                break;
                        }
                    }
                }

                //set actor id of the entity
                List<ChangeCameraTraceAction> changeCamTraceActionList = camCfg.GetChangeCamTraceActionList();

                // Only trace actions that follow the Attacker receive an actor id; other trace
                // entities are left as configured.
                foreach (ChangeCameraTraceAction changeCamTraceAc in changeCamTraceActionList)
                {
                    CameraTraceEntity camTraceEnt = changeCamTraceAc.camTraceEnt;
                    switch (camTraceEnt)
                    {
                        case CameraTraceEntity.Attacker:
                            changeCamTraceAc.traceActorId = (int)atkInfo.attackerUnit.uid;
                            break;
                    }
                }

                //set actor id of exit cam action
                List<EnterOrExitCameraSpecialModeAction> exitCamActionList = camCfg.GetExitCamActionList();
                // Exit actions get the attacker id with the same flag used by the enter action, so
                // the same actor is handled on the way out.
                foreach (EnterOrExitCameraSpecialModeAction exitCamAc in exitCamActionList)
                {
                    exitCamAc.AddActorId((int)atkInfo.attackerUnit.uid, true);
                }


                //bind the cam point action's end event
                List<CameraCfg.EventDesc> evtDescList = camCfg.GetEndEvtDescList();
                // Camera script to attack: each configured camera event triggers the global action
                // stored under its globalEvent number. A number with no entry in
                // globalEvtActionDic throws KeyNotFoundException.
                foreach (CameraCfg.EventDesc ed in evtDescList)
                {
                    int key = (int)ed.evtInfo.globalEvent;
                    ed.evt.AddTriggeredAction(atkInfo.globalEvtActionDic[key]);
                }

                //bind the cam evt actiom and the empty action
                Dictionary<int, EmptyAction> camRootEmptyAcDic = camCfg.GetRootEmptyAcDic();
                // Attack to camera script: each global action's end triggers the camera config's
                // root EmptyAction stored under the same key. Together with the loop above, this
                // lets attack phases and camera cuts wait on each other.
                foreach (KeyValuePair<int, EmptyAction> kvp in camRootEmptyAcDic)
                {
                    int key = kvp.Key;
                    EmptyAction ea = kvp.Value;
                    atkInfo.globalEvtActionDic[key].GetEndEvent().AddTriggeredAction(ea);
                }
            }
            else
            {
                // Without the scripted camera, banners hang directly on the root event.
                showSkillNameParentEvt = rootEvt;
                cameraMotionDelay = 0f;
            }

            if (atkInfo.specialCamera)
            {
                // First camera gate: the global actions keyed 10 and 20 run in sequence on the
                // cursor, and the cursor moves to the end of 20. The same pattern repeats later
                // with 30/40 and 50/60, each pair holding the next phase until the camera script
                // releases it.
                Action acAim = atkInfo.globalEvtActionDic[10];
                Action acDis = atkInfo.globalEvtActionDic[20];
                effectParentEvt.AddTriggeredAction(acAim);
                acAim.GetEndEvent().AddTriggeredAction(acDis);
                effectParentEvt = acDis.GetEndEvent();

                effectParentEvt.AddTriggeredAction(finishEa);
            }

            //怒气技，提示技能名
            if (atkInfo.atk.type == Attack.eType.SKILL)
            {
                // The icon check uses the skill fetched by atk.skill, while the banner's name and
                // id come from atkInfo.skill; no banner is shown when that skill is missing or has
                // no AngerPic.
                Skill sk = DBStore.instance.getSkill((int)atkInfo.atk.skill);
                if (sk != null && !string.IsNullOrEmpty(sk.AngerPic))
                {
                    AngerAttackAction aca = new AngerAttackAction();
                    // The "[b]" prefix is NGUI bold markup applied to the localized skill name.
                    aca.skillName = string.Format("[b]{0}", Game.GetLanguageByKey(atkInfo.skill.NameID));
                    aca.skillid = atkInfo.skill.ID;
                    aca.angerHeroIcon = sk.AngerPic;
                    aca.HasSelf = atkInfo.attackerUnit.isSelf;
                    showSkillNameParentEvt.AddTriggeredAction(aca);
                }
            }

            //技能元素飘字
            if (BattleGlobal.RoundIndex > 3 && atkInfo.skill.Element.Count > 0)
            {
                // Shown only from round 4 onward (RoundIndex greater than 3), and only the first
                // entry of the skill's Element list is considered.
                SkillElement skillElem = DBStore.instance.getSkillElement(atkInfo.skill.Element[0]);
                if (skillElem != null && !string.IsNullOrEmpty(skillElem.SilkBagShow))
                {
                    // Queued per attacker with priority 1; the styling matches the treasure-skill
                    // text built near the end of this method.
                    ShowSpecialTextAction ssta = new ShowSpecialTextAction();
                    ssta.actorId = (int)atkInfo.attackerUnit.uid;
                    ssta.Treasure = false;
                    ssta.TreasureId = 0;
                    ssta.textId = skillElem.SilkBagShow;
                    ssta.flyWordStyle = "Crit";
                    ssta.isQueuedShow = true;
                    ssta.queueId = (int)atkInfo.attackerUnit.uid;
                    ssta.queuePriority = 1;
                    ssta.strokeCustomEffect = true;
                    ssta.strokeEffectStyle = UILabel.Effect.Outline;
                    ssta.strokeColor = new Color(0.2039216f, 0.1372549f, 0);
                    ssta.frontCustomSize = 20;
                    ssta.frontStyle = FontStyle.Normal;
                    ssta.applyCustomGradient = true;
                    ssta.gradientTopColor = new Color(1, 0.9137255f, 0.6117647f);
                    ssta.gradientBottomColor = new Color(1, 0.4235294f, 0);
                    showSkillNameParentEvt.AddTriggeredAction(ssta);
                }
            }

            // hitAnimAc is used for the skill's StartAction animation. resultAnimAc is replaced
            // for every damage entry, and restoreAnimAc is reassigned several times to whichever
            // Idle restore was built last.
            UnLoopAnimAction hitAnimAc = null;
            UnLoopAnimAction atkAnimAc = null;
            UnLoopAnimAction resultAnimAc = null;
            UnLoopAnimAction restoreAnimAc = null;

            // Counter attacks announce themselves with priority 1000, far above the priority 1
            // used by the other queued texts of this attack.
            if (atkInfo.atk.type == Attack.eType.NEVER_MISS)//反击文字
            {
                ShowSpecialTextAction ssta = new ShowSpecialTextAction();
                ssta.actorId = (int)atkInfo.attackerUnit.uid;
                ssta.textId = "Counter";
                ssta.flyWordStyle = "6";
                ssta.isQueuedShow = true;
                ssta.queueId = (int)atkInfo.attackerUnit.uid;
                ssta.queuePriority = 1000;
                effectParentEvt.AddTriggeredAction(ssta);
            }

            // Meeting point for the pre-attack phase: it hangs on the cursor directly and is also
            // triggered by the turn and by the StartAction animation's end, and the cursor later
            // jumps to its end.
            EmptyAction allEnemyHitPlayTimeFinishEa = new EmptyAction();
            effectParentEvt.AddTriggeredAction(allEnemyHitPlayTimeFinishEa);

            //原地技能：攻击方转向目标
            if (atkInfo.skill.MoveType == 4 && !string.IsNullOrEmpty(atkInfo.skill.StartAction))
            {
                // Skipped when the only target is the attacker itself: a self-buff with
                // destUnitExArr = [attacker] does not turn. One other target, or any two targets,
                // do turn.
                if (atkInfo.destUnitExArr.Length != 1 || atkInfo.destUnitExArr[0].uid != atkInfo.attackerUnit.uid)
                {
                    ChangeActorLookDirAction cLook = new ChangeActorLookDirAction();
                    cLook.actorId = (int)atkInfo.attackerUnit.uid;
                    cLook.isInstant = false;
                    cLook.changeActorDirMode = ChangeActorDirMode.UseActorId;
                    foreach (UnitEX atattacker in atkInfo.destUnitExArr)
                    {
                        cLook.destActorIdList.Add((int)atattacker.uid);
                    }
                    cLook.GetEndEvent().AddTriggeredAction(allEnemyHitPlayTimeFinishEa);
                    effectParentEvt.AddTriggeredAction(cLook);
                    // Moving the cursor to the turn's end makes the StartAction animation wait
                    // until the turn is done.
                    effectParentEvt = cLook.GetEndEvent();
                }
            }

            if (!string.IsNullOrEmpty(atkInfo.skill.StartAction)) //如果存在仪式动作，播放仪式动作
            {
                // StartAction animation; its end feeds the pre-attack meeting point.
                hitAnimAc = new UnLoopAnimAction();
                hitAnimAc.actorId = (int)atkInfo.attackerUnit.uid;
                hitAnimAc.anim = atkInfo.skill.StartAction;
                hitAnimAc.isCross = true;
                hitAnimAc.fadeLength = 0.1f;
                hitAnimAc.GetEndEvent().AddTriggeredAction(allEnemyHitPlayTimeFinishEa);
                effectParentEvt.AddTriggeredAction(hitAnimAc);
                // The cursor moves to the animation's start, not its end, so the StartEffect below
                // begins together with the animation.
                effectParentEvt = hitAnimAc.GetStartEvent();
            }

            // The StartEffect is created only when a StartAction exists and the effect name maps
            // to a non-empty resource; its asset id is recorded for BattlePlayer.
            if (!string.IsNullOrEmpty(atkInfo.skill.StartAction) && !string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[atkInfo.skill.StartEffect]))
            {
                BattleAction.CreateActorEffectActionTree(effectParentEvt, atkInfo.skill.StartEffect, (int)atkInfo.attackerUnit.uid, 0, false);//仪式特效
                BattlePlayer.RecordEffectAssetId(atkInfo.skill.StartEffect);
            }

            // Everything after this waits for the pre-attack meeting point rather than for any
            // single step before it.
            effectParentEvt = allEnemyHitPlayTimeFinishEa.GetEndEvent();

            if (atkInfo.specialCamera)
            {
                // Second camera gate (keys 30 and 40) before the attacker moves.
                Action asAim = atkInfo.globalEvtActionDic[30];
                Action asDis = atkInfo.globalEvtActionDic[40];
                effectParentEvt.AddTriggeredAction(asAim);
                asAim.GetEndEvent().AddTriggeredAction(asDis);
                effectParentEvt = asDis.GetEndEvent();
                effectParentEvt.AddTriggeredAction(finishEa);
            }

            //攻击方转向并移动
            if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.skill.MoveType != 4)
            {
                // Move and turn are built only for skills with an attack animation that are not
                // in-place (MoveType 4). The returned action is the turn that follows the move, so
                // the cursor waits for both.
                Action chandirAc = CreateChangeDirAndMoveActorActionForAttack(effectParentEvt, atkInfo.attackerUnit, atkInfo.skill.AttackAction, atkInfo.destUnitExArr, atkInfo.skill, (atkInfo.atk.type == Attack.eType.NEVER_MISS));
                if (chandirAc != null)
                {
                    effectParentEvt = chandirAc.GetEndEvent();

                    // MoveType 3 is the instant move and gets no Idle restore. Other move types
                    // cross-fade to Idle, and the cursor moves to the restore's start so the
                    // attack animation begins with it.
                    if (atkInfo.skill.MoveType != 3)
                    {
                        restoreAnimAc = new UnLoopAnimAction();
                        restoreAnimAc.actorId = (int)atkInfo.attackerUnit.uid;
                        restoreAnimAc.anim = "Idle";
                        restoreAnimAc.isCross = true;
                        restoreAnimAc.fadeLength = 0.1f;
                        effectParentEvt.AddTriggeredAction(restoreAnimAc);
                        effectParentEvt = restoreAnimAc.GetStartEvent();
                    }
                }

            }

            //攻击方攻击动作
            if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction))
            {
                if (atkInfo.specialCamera)
                {
                    // Third camera gate (keys 50 and 60) right before the attack animation.
                    Action raAim = atkInfo.globalEvtActionDic[50];
                    Action raDis = atkInfo.globalEvtActionDic[60];
                    effectParentEvt.AddTriggeredAction(raAim);
                    raAim.GetEndEvent().AddTriggeredAction(raDis);
                    effectParentEvt = raDis.GetEndEvent();

                    effectParentEvt.AddTriggeredAction(finishEa);
                }

                atkAnimAc = new UnLoopAnimAction();

                // canBeInterrupted is false so the animation plays through. Its end feeds
                // finishEa, and the cursor moves to its end for the steps that must follow the
                // swing.
                atkAnimAc.GetEndEvent().AddTriggeredAction(finishEa);

                atkAnimAc.actorId = (int)atkInfo.attackerUnit.uid;
                atkAnimAc.anim = atkInfo.skill.AttackAction;
                atkAnimAc.isCross = true;
                atkAnimAc.fadeLength = 0.05f;
                atkAnimAc.canBeInterrupted = false;
                effectParentEvt.AddTriggeredAction(atkAnimAc);//攻击方当前技能动画播放
                effectParentEvt = atkAnimAc.GetEndEvent();

                if (atkInfo.atk.type == Attack.eType.SKILL)
                {
                    // The skill pause starts with the attack animation; the matching
                    // BattleResumeEffect is attached at the first hit of the whole attack.
                    BattlePauseEffect pauseEffect = new BattlePauseEffect();
                    pauseEffect.attackerID = (int)atkInfo.atk.attacker;
                    atkAnimAc.GetStartEvent().AddTriggeredAction(pauseEffect);
                }

                //攻击方恢复姿势
                restoreAnimAc = new UnLoopAnimAction();
                restoreAnimAc.actorId = (int)atkInfo.attackerUnit.uid;
                restoreAnimAc.anim = "Idle";
                restoreAnimAc.isCross = true;
                restoreAnimAc.fadeLength = 0.1f;
                atkAnimAc.GetEndEvent().AddTriggeredAction(restoreAnimAc);

                // Exposed through GetAtkAnimEndEvt so callers can chain work after the swing
                // without waiting for the hit reactions.
                mAtkEndEvt = atkAnimAc.GetEndEvent();

            }
            else
            {
                // With no attack animation the current cursor stands in as the animation end.
                mAtkEndEvt = effectParentEvt;
            }


            // Snapshot used at the end: the attacker's hp after all built changes must equal this
            // value plus atk.hp, otherwise the HUD is corrected.
            int attackerOriginHp = atkInfo.attackerUnit.hp;
            if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.skill.MoveType == 4)
            {
                // In-place skills turn the attacker back to its own camp's forward after the
                // attack animation: camp Self for own units, camp Enemy otherwise.
                ChangeActorLookDirAction cLook = new ChangeActorLookDirAction();
                cLook.GetEndEvent().AddTriggeredAction(finishEa);
                cLook.actorId = (int)atkInfo.attackerUnit.uid;
                cLook.isInstant = false;

                cLook.changeActorDirMode = ChangeActorDirMode.UseCampForward;
                if (atkInfo.attackerUnit.isSelf)
                {
                    cLook.campThatUsedItsForward = Camp.Self;
                }
                else
                {
                    cLook.campThatUsedItsForward = Camp.Enemy;
                }
                effectParentEvt.AddTriggeredAction(cLook);
                effectParentEvt = cLook.GetEndEvent();
            }


            ////攻击特效判定
            HitTimePoint hitTimePoint = HitTimePoint.TriggeredByAtkAnimTimeEvent;
            bool attackerEffectHasDest = false;
            // atkAnimAc is non-null here because a non-empty AttackAction always created it above.
            // Non-projectile sub-effects hang on the animation start, and the out flag reports
            // whether projectile sub-effects exist.
            if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction) && !string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[atkInfo.skill.AttackEffect]))
            {
                effectParentEvt = CreateActorEffectActionTreeExcludeDestEffect(atkAnimAc.GetStartEvent(), atkInfo.skill.AttackEffect, (int)atkInfo.attackerUnit.uid, out attackerEffectHasDest).GetEndEvent();
                effectParentEvt.AddTriggeredAction(finishEa);
            }

            if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.atk.type == Attack.eType.SKILL)
            {
                bool dummyCheck;
                // The anger aura is added the same way but its destination flag is discarded, so
                // it never changes hit timing; this result replaces the cursor set just above.
                effectParentEvt = CreateActorEffectActionTreeExcludeDestEffect(atkAnimAc.GetStartEvent(), "AngerEffect", (int)atkInfo.attackerUnit.uid, out dummyCheck).GetEndEvent();
                effectParentEvt.AddTriggeredAction(finishEa);
            }

            if (attackerEffectHasDest)
            {
                hitTimePoint = HitTimePoint.TriggeredByAtkEffectArriveEvent;
            }

            Dictionary<int, Event> atkDestEffectEndEvtDic = null;
            Event destEffectAttachPoint = null;
            Event allTargetHitTimePoint = null;
            Event destEffectAttachPoint1 = null;
            // The same hitting effect name is used for every target and every hit.
            string hitEffectName = atkInfo.skill.HittingEffect;

            uint targetID;
            List<Damage> dList;
            // Hit i waits for the time event named with i plus one, e.g. the third damage entry
            // waits for "AtkHit3".
            string hitPlayTimeEvtName = "AtkHit";
            int damageListCount;
            // Filled by the scene hitting effect built for the first target and reused as the
            // delay for all later targets.
            float hitSceneEffectDelay = 0;

            // Meeting point for everything per-target; it feeds finishEa, and the attacker HP
            // correction later hangs on its end.
            EmptyAction hitPlayFinishEa = new EmptyAction();
            hitPlayFinishEa.GetEndEvent().AddTriggeredAction(finishEa);

            // Each flag makes a step happen once per attack, not once per hit. They cover the
            // attacker anger gain, the scene hitting effect limited to the first target, the
            // camera check wiring, the resume and undarken, and the passive effects.
            bool isShowAbsorbeAngryEnd = false;
            bool isWholeAtkHasDamageChainedEvtParsed = false;
            bool multiAtkFigureWillDelay = false;
            bool showAsOneFigure = false;
            bool isWholeAtkBuffChainedEvtParsed = false;

            Action shakeCameraAfterAllHitAc = null;
            // The nested-attack trigger exists only when this is not a counter attack and nested
            // attacks are present; the same condition guards every later use, so it is never null
            // where used.
            if (atkInfo.atk.type != Attack.eType.NEVER_MISS)
            {
                if (atkInfo.nestedAtkList != null && atkInfo.nestedAtkList.Count > 0)
                {
                    shakeCameraAfterAllHitAc = new EmptyAction();
                }
            }

            // Keys 110 and 120 are read on every call. They are wired only with the scripted
            // camera and an attack animation: animation start, then 110, then 120, then finishEa.
            // The same pair also gates projectile launch.
            Action wholeCamCompleteCheckAc1 = atkInfo.globalEvtActionDic[110];
            Action wholeCamCompleteCheckAc2 = atkInfo.globalEvtActionDic[120];
            if (atkInfo.specialCamera && !string.IsNullOrEmpty(atkInfo.skill.AttackAction))
            {
                atkAnimAc.GetStartEvent().AddTriggeredAction(wholeCamCompleteCheckAc1);
                wholeCamCompleteCheckAc1.GetEndEvent().AddTriggeredAction(wholeCamCompleteCheckAc2);
                wholeCamCompleteCheckAc2.GetEndEvent().AddTriggeredAction(finishEa);
            }

            // Keys 62 and 63 gate the first hit when hits follow the animation's time events; key
            // 65 runs after the last reaction of each target under the scripted camera.
            Action changeCamCompleteCheckAc1 = atkInfo.globalEvtActionDic[62];
            Action changeCamCompleteCheckAc2 = atkInfo.globalEvtActionDic[63];
            Action hitCamHangAc = atkInfo.globalEvtActionDic[65];

            /////////////////// 攻击方攻击目标的扣血类型与特效编排
            foreach (KeyValuePair<uint, List<Damage>> kvp in atkInfo.destUnitDamageListDic)
            {
                targetID = kvp.Key;
                // Builds the per-target ids from the target and the attack counter; only the "_2"
                // forever-figure id is used by the figure actions further down.
                string acId = string.Format("{0}_{1}", targetID, BattleGlobal.attackerNumber);
                string acIdForFigureIconNode = acId + "_1";
                string acIdForFigureForeverNode = acId + "_2";
                // This UnitEX is updated in place below (hp, absorbHP, anger, isDizzy, isGuard,
                // isDead), so later hits of the same target read the updated values.
                UnitEX unitEx = atkInfo.battleAction.GetUnitByID(targetID);
                dList = kvp.Value;

                Dictionary<uint, uint> treasureIdNeedToSetTRStatusDic = new Dictionary<uint, uint>();
                // For each parried damage on a unit in mGetTRIdDic, one text carrying only that
                // unit's id as TreasureId is shown; the dictionary stops a unit with several
                // parried entries from getting repeated texts.
                dList.ForEach(x =>
                {
                    if (InterCmdCtrl.sInstance.mGetTRIdDic.ContainsKey(x.unit))
                    {
                        if (x.parry == true)
                        {
                            if (!treasureIdNeedToSetTRStatusDic.ContainsKey(x.unit))
                            {
                                ShowSpecialTextAction ssta = new ShowSpecialTextAction();

                                ssta.TreasureId =(int)x.unit;
                                showSkillNameParentEvt.AddTriggeredAction(ssta);
                            }
                            treasureIdNeedToSetTRStatusDic[x.unit] = x.unit;
                        }
                    }
                });

                // Projectile effects are rebuilt for each target other than the attacker. The
                // returned dictionary maps attack id to projectile end and is overwritten per
                // target. With the scripted camera, launch waits for global actions 110 and 120.
                if (hitTimePoint == HitTimePoint.TriggeredByAtkEffectArriveEvent && !string.IsNullOrEmpty(atkInfo.skill.AttackAction) && targetID != atkInfo.atk.attacker)
                {
                    if (atkInfo.specialCamera)
                    {
                        atkDestEffectEndEvtDic = CreateActorDestEffectActionTree(atkAnimAc.GetStartEvent(), atkInfo.skill.AttackEffect, (int)atkInfo.attackerUnit.uid, (int)targetID, wholeCamCompleteCheckAc1, wholeCamCompleteCheckAc2);
                    }
                    else
                    {
                        atkDestEffectEndEvtDic = CreateActorDestEffectActionTree(atkAnimAc.GetStartEvent(), atkInfo.skill.AttackEffect, (int)atkInfo.attackerUnit.uid, (int)targetID, null, null);
                    }
                }

                // Per target: false until the running-total figure has been created for a
                // multi-hit target.
                bool show1stNumAfterGetUnitLocal = false;

                UnLoopAnimAction multiTargetStatusAnimAc = null;
                Property firstProp = null;

                // Decided once from the first damage entry and then reused for every hit of this
                // target.
                bool isHardModeFatalSituation = false;

                string identifyString = string.Empty;

                damageListCount = dList.Count;

                // Running total for multi-hit targets, the sum of absolute HP and shield values
                // across hits.
                int hp2AbsorbeNum = 0;
                ShowFigureAction showFigureAc = null;

                // When any damage for this target carries CERTAIN_WORD_KILL, hit animations are
                // suppressed for all of its damage entries.
                bool certainWordShowSingleHurt = HasProperty(dList, Property.eType.CERTAIN_WORD_KILL);

                for (int i = 0; i < damageListCount; i++)
                {
                    ///////// handle first damage
                    if (i == 0)
                    {
                        // The first state buff that passes CheckTriggerTenacity sets
                        // identifyString to its ActionEffect and ends the scan. If none passes,
                        // the flag ends false; an empty stateBuffs list leaves it false too.
                        foreach (uint us in dList[i].stateBuffs)
                        {
                            isHardModeFatalSituation = CheckTriggerTenacity((int)us);
                            if (isHardModeFatalSituation)
                            {
                                SkillElement elem = DBStore.instance.getSkillElement((int)us);
                                identifyString = elem.ActionEffect;
                                break;
                            }
                        }
                    }

                    // One reaction animation per damage entry; its end feeds the per-target
                    // meeting point.
                    resultAnimAc = new UnLoopAnimAction();
                    resultAnimAc.GetEndEvent().AddTriggeredAction(hitPlayFinishEa);

                    resultAnimAc.actorId = (int)targetID;
                    bool show1stNumAfterGetUnit;
                    // A DEAD status is checked before the damage type. For a counter attack, Die
                    // plays only when isLastCounterAtk is true. Otherwise only the last entry
                    // plays Die, so three entries that all carry DEAD play Hit, Hit, Die. isCross
                    // is false, so the clip switches without a cross-fade.
                    if (dList[i].status == Status.DEAD)
                    {
                        show1stNumAfterGetUnit = true;
                        if (atkInfo.atk.type == Attack.eType.NEVER_MISS)
                        {
                            if (atkInfo.isLastCounterAtk)
                            {
                                resultAnimAc.anim = "Die";
                            }
                            else
                            {
                                resultAnimAc.anim = "Hit";
                            }
                        }
                        else
                        {
                            if (i == damageListCount - 1)
                            {
                                resultAnimAc.anim = "Die";
                            }
                            else
                            {
                                resultAnimAc.anim = "Hit";
                            }
                        }

                        resultAnimAc.isCross = false;

                    }
                    else if (dList[i].type == Damage.eType.DAMAGE)
                    {
                        // Only the first HP property decides the reaction. A value of -120, or 0
                        // flagged as hurt, plays Hit (or Guard while guarding) and counts as a
                        // visible hit. A missing HP property or a value of 80 plays Dizzy, Guard
                        // or Idle with a 0.3 cross-fade.
                        firstProp = FindProperty(dList[i].props, Property.eType.HP);
                        bool playHitAnim;
                        if (firstProp == null)
                        {
                            playHitAnim = false;
                            show1stNumAfterGetUnit = false;
                        }
                        else if (firstProp.value < 0 || (firstProp.value == 0 && firstProp.hurt))
                        {
                            playHitAnim = true;
                            show1stNumAfterGetUnit = true;
                        }
                        else
                        {
                            playHitAnim = false;
                            show1stNumAfterGetUnit = false;
                        }
                        // Certain-kill damage never plays the hit animation, but
                        // show1stNumAfterGetUnit keeps the value chosen above.
                        if (certainWordShowSingleHurt)
                        {
                            playHitAnim = false;
                        }

                        if (playHitAnim)
                        {
                            resultAnimAc.anim = "Hit";
                            if (unitEx.isGuard)
                            {
                                resultAnimAc.anim = "Guard";
                            }
                            resultAnimAc.isCross = false;
                        }
                        else
                        {
                            if (unitEx.isDizzy)
                            {
                                resultAnimAc.anim = "Dizzy";
                            }
                            else if (unitEx.isGuard)
                            {
                                resultAnimAc.anim = "Guard";
                            }
                            else
                            {
                                resultAnimAc.anim = "Idle";
                            }
                            resultAnimAc.isCross = true;
                            resultAnimAc.fadeLength = 0.3f;
                        }
                    }
                    else if (dList[i].type == Damage.eType.DODGE)
                    {
                        // A dodge plays Duck and a "Dodge" text. The text is queued only when the
                        // target has a single damage entry, so multi-hit dodges are not held in
                        // the queue.
                        show1stNumAfterGetUnit = false;

                        resultAnimAc.anim = "Duck";
                        resultAnimAc.isCross = false;

                        bool needQueueShow;
                        if (dList.Count > 1)
                        {
                            needQueueShow = false;
                        }
                        else
                        {
                            needQueueShow = true;
                        }

                        ShowSpecialTextAction ssta = new ShowSpecialTextAction();
                        ssta.actorId = (int)targetID;
                        ssta.textId = "Dodge";
                        ssta.flyWordStyle = "std";
                        ssta.isQueuedShow = needQueueShow;
                        ssta.queueId = (int)targetID;
                        ssta.queuePriority = 1;
                        resultAnimAc.GetStartEvent().AddTriggeredAction(ssta);

                    }
                    else if ((int)dList[i].type == (int)Damage.eType.GUARD)
                    {
                        // GUARD covers both real guard entries and the placeholder GUARD entries
                        // added for targets without damage. SkillEffectType 4 plays Duck; anything
                        // else settles into Idle.
                        show1stNumAfterGetUnit = false;

                        if (atkInfo.skill.SkillEffectType == 4)
                        {
                            resultAnimAc.anim = "Duck";
                            resultAnimAc.isCross = false;
                        }
                        else
                        {
                            resultAnimAc.anim = "Idle";
                            resultAnimAc.isCross = true;
                            resultAnimAc.fadeLength = 0.3f;
                        }
                    }
                    else
                    {
                        // Any other damage type stops the build with an exception.
                        throw new UnityException("wrong");
                    }

                    ////////// handle every damage
                    if (dList[i].type == Damage.eType.DAMAGE)
                    {
                        // A skill with a non-zero DelayTime or ShakeTime gets the long shake on
                        // every DAMAGE hit. Otherwise visible hits shake briefly: crits at 0.24
                        // amplitude for 3 cycles, normal hits at 0.1 for 2 cycles, both with 0.08
                        // cycles.
                        if (atkInfo.skill.DelayTime != 0 || atkInfo.skill.ShakeTime != 0)
                        {
                            ShakeCameraL(hitPlayFinishEa, atkInfo.skill, resultAnimAc);
                        }
                        else if (show1stNumAfterGetUnit)
                        {
                            //受击晃动
                            if (dList[i].crit)
                            {
                                ShakeCameraAction sca = new ShakeCameraAction();
                                sca.GetEndEvent().AddTriggeredAction(hitPlayFinishEa);
                                sca.maxAmplitude = 0.24f;
                                sca.cycleTime = 0.08f;
                                sca.cycleCount = 3;
                                resultAnimAc.GetStartEvent().AddTriggeredAction(sca);
                            }
                            else
                            {
                                ShakeCameraAction sca = new ShakeCameraAction();
                                sca.GetEndEvent().AddTriggeredAction(hitPlayFinishEa);
                                sca.maxAmplitude = 0.1f;
                                sca.cycleTime = 0.08f;
                                sca.cycleCount = 2;
                                resultAnimAc.GetStartEvent().AddTriggeredAction(sca);//被攻击的人
                            }
                        }

                        if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction))
                        {

                            // Every DAMAGE hit of a skill with an attack animation also gets a
                            // jump reaction, told the attacker's animation and the hit index so
                            // each entry maps to its own hit.
                            MakeActorJumpAction makeJumpAct = new MakeActorJumpAction();


                            makeJumpAct.GetEndEvent().AddTriggeredAction(hitPlayFinishEa);
                            makeJumpAct.atkActorId = (int)atkInfo.attackerUnit.uid;
                            makeJumpAct.jumpActorId = (int)targetID;
                            makeJumpAct.atkAnim = atkInfo.skill.AttackAction;
                            makeJumpAct.multiAtkHitIndex = i;

                            resultAnimAc.GetStartEvent().AddTriggeredAction(makeJumpAct);//被击的人
                        }

                    }

                    // The hit point defaults to the cursor. With an attack animation it becomes
                    // either the time event for this hit or the projectile end for attack id i +
                    // 1. A target that is the attacker keeps the cursor, because no projectile was
                    // built for it.
                    allTargetHitTimePoint = effectParentEvt;
                    if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction))
                    {
                        switch (hitTimePoint)
                        {
                            case HitTimePoint.TriggeredByAtkAnimTimeEvent:
                                allTargetHitTimePoint = atkAnimAc.GetTimeEvent(hitPlayTimeEvtName + (i + 1).ToString());
                                break;

                            case HitTimePoint.TriggeredByAtkEffectArriveEvent:
                                if (targetID != atkInfo.atk.attacker)
                                {
                                    allTargetHitTimePoint = atkDestEffectEndEvtDic[(i + 1)];
                                }
                                break;
                        }
                    }

                    // On the very first hit of the whole attack, the skill pause is resumed and
                    // the screen darkening is switched off, each at most once.
                    if (!showAsOneFigure)
                    {
                        showAsOneFigure = true;
                        if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.atk.type == Attack.eType.SKILL)
                        {
                            BattleResumeEffect resumeEffect = new BattleResumeEffect();
                            resumeEffect.attackerID = (int)atkInfo.atk.attacker;
                            allTargetHitTimePoint.AddTriggeredAction(resumeEffect);
                        }

                        if ((!atkInfo.specialCamera) && (atkInfo.atk.type == Attack.eType.SKILL && !string.IsNullOrEmpty(atkInfo.skill.AttackAction)))
                        {
                            SetDarkActiveAction darkAc = new SetDarkActiveAction();
                            darkAc.active = false;
                            allTargetHitTimePoint.AddTriggeredAction(darkAc);
                        }
                    }

                    // Under the scripted camera with animation-based timing, the first hit wires
                    // global actions 62, 63 and finishEa once. The first hit of every target is
                    // then moved to the end of action 63.
                    if (atkInfo.specialCamera && i == 0 && hitTimePoint != HitTimePoint.TriggeredByAtkEffectArriveEvent)
                    {
                        if (!multiAtkFigureWillDelay)
                        {
                            multiAtkFigureWillDelay = true;
                            allTargetHitTimePoint.AddTriggeredAction(changeCamCompleteCheckAc1);
                            changeCamCompleteCheckAc1.GetEndEvent().AddTriggeredAction(changeCamCompleteCheckAc2);
                            changeCamCompleteCheckAc2.GetEndEvent().AddTriggeredAction(finishEa);
                        }
                        allTargetHitTimePoint = changeCamCompleteCheckAc2.GetEndEvent();
                    }

                    /////////累加输出给攻击方的怒气条 
                    if (!isShowAbsorbeAngryEnd)
                    {
                        // The attacker's anger gain is applied once, on the first hit. The HUD
                        // tree returns the new anger value, and paramEndEvent links it to the
                        // previous attacker-side chain so parentEvt can advance.
                        if (atkInfo.atk.anger != 0)
                        {
                            InOutParamEndEvent paramEndEvent = new InOutParamEndEvent();
                            paramEndEvent.anotherParentEvt = parentEvt;

                            atkInfo.attackerUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(allTargetHitTimePoint, (int)atkInfo.attackerUnit.uid, atkInfo.attackerUnit.anger, atkInfo.atk.anger, atkInfo.attackerUnit.maxAnger, paramEndEvent);
                            parentEvt = paramEndEvent.endEvt;

                            // A negative anger after the change is only logged; the value is kept
                            // as returned.
                            if (atkInfo.attackerUnit.anger < 0)
                            {
                                Debug.LogWarning(string.Format("------attackerId = {0}, attackerModel = {1}, attackerUnit.anger = {2}, mainAtk.anger = {3}", atkInfo.attackerUnit.uid, atkInfo.attackerUnit.model, atkInfo.attackerUnit.anger, atkInfo.atk.anger));
                            }
                        }

                        isShowAbsorbeAngryEnd = true;
                    }

                    // Reset for each hit: it stays null unless a tenacity or hitting effect is
                    // built for this hit.
                    destEffectAttachPoint = null;
                    //坚不可摧特效
                    if (isHardModeFatalSituation && !string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[identifyString]))
                    {
                        // Tenacity effect on the target at the hit point, joined through an
                        // EmptyAction so the reaction waits for the effect's endEvt. Its
                        // finishEvt, when present, also feeds the target meeting point.
                        EmptyAction emptyAction = new EmptyAction();
                        allTargetHitTimePoint.AddTriggeredAction(emptyAction);

                        EffectEvtGrp effectEvtGrp = BattleAction.CreateActorEffectActionTree(allTargetHitTimePoint, identifyString, (int)targetID, 0, false);
                        effectEvtGrp.endEvt.AddTriggeredAction(emptyAction);
                        destEffectAttachPoint = emptyAction.GetEndEvent();
                        if (effectEvtGrp.finishEvt != null) effectEvtGrp.finishEvt.AddTriggeredAction(hitPlayFinishEa);
                    }

                    //创建受击特效
                    if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction) && !string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[atkInfo.skill.HittingEffect]) && !(targetID == atkInfo.atk.attacker))
                    {
                        // The hitting effect applies only with an attack animation, a non-empty
                        // resource name, and a target other than the attacker. bulletParentEvt
                        // collects the scene effect and the actor effect.
                        EmptyAction bulletParentEvt;

                        EffectEvtGrp effectEvtGrp;

                        bulletParentEvt = new EmptyAction();

                        allTargetHitTimePoint.AddTriggeredAction(bulletParentEvt);

                        // Only the first target's hits build the scene hitting effect. Later
                        // targets replace it with a plain delay of the length that first build
                        // reported; a reported 0.4, for example, delays them by 0.4.
                        if (isWholeAtkHasDamageChainedEvtParsed)
                        {
                            DelayAction da = new DelayAction(hitSceneEffectDelay);
                            allTargetHitTimePoint.AddTriggeredAction(da);
                            da.GetEndEvent().AddTriggeredAction(bulletParentEvt);
                        }
                        else
                        {

                            Camp camp;
                            if (unitEx.isSelf)
                            {
                                camp = Camp.Self;
                            }
                            else
                            {
                                camp = Camp.Enemy;
                            }

                            // The scene effect is placed for the target's camp: Self for own
                            // units, Enemy otherwise. Its out value becomes the delay used for
                            // later targets.
                            effectEvtGrp = atkInfo.battleAction.CreateSceneHittingEffectActionTree(allTargetHitTimePoint,hitEffectName, camp, (int)targetID, out hitSceneEffectDelay);
                            effectEvtGrp.endEvt.AddTriggeredAction(bulletParentEvt);
                            if (effectEvtGrp.finishEvt != null) effectEvtGrp.finishEvt.AddTriggeredAction(hitPlayFinishEa);
                        }

                        // The actor-side hitting effect is built on the target for every
                        // qualifying hit, and its end makes the reaction wait as well.
                        effectEvtGrp = BattleAction.CreateActorEffectActionTree(allTargetHitTimePoint, hitEffectName, (int)targetID, 0, false);
                        effectEvtGrp.endEvt.AddTriggeredAction(bulletParentEvt);
                        destEffectAttachPoint = bulletParentEvt.GetEndEvent();
                        if (effectEvtGrp.finishEvt != null)
                        {
                            effectEvtGrp.finishEvt.AddTriggeredAction(hitPlayFinishEa);
                        }
                    }

                    // Reactions start at the hit point, or at the end of the effect join when a
                    // tenacity or hitting effect was built for this hit.
                    if (destEffectAttachPoint == null)
                    {
                        destEffectAttachPoint1 = allTargetHitTimePoint;
                    }
                    else
                    {
                        destEffectAttachPoint1 = destEffectAttachPoint;
                    }

                    // Each target's last hit also triggers the nested-attack trigger, whose end
                    // starts the nested attacks.
                    if (i == damageListCount - 1 && atkInfo.atk.type != Attack.eType.NEVER_MISS && atkInfo.nestedAtkList != null && atkInfo.nestedAtkList.Count > 0)
                    {
                        destEffectAttachPoint1.AddTriggeredAction(shakeCameraAfterAllHitAc);
                    }
                    destEffectAttachPoint1.AddTriggeredAction(resultAnimAc);

                    if (dList[i].type == Damage.eType.DAMAGE)
                    {
                        // Buff changes start with the reaction. The returned status is copied into
                        // isDizzy or isGuard, which later hits and the final restore read when
                        // choosing animations.
                        BattleAction.DizzyStatus resultState;
                        Event buffChangeEvtRoot = atkInfo.battleAction.CreateBuffChangeActionTree(destEffectAttachPoint1, (int)targetID, dList[i].buffs, out resultState);
                        if (resultState == BattleAction.DizzyStatus.attachDizzy)
                        {
                            unitEx.isDizzy = true;
                        }
                        else if (resultState == BattleAction.DizzyStatus.dettachDizzy)
                        {
                            unitEx.isDizzy = false;
                        }
                        else if (resultState == BattleAction.DizzyStatus.attachGuard)
                        {
                            unitEx.isGuard = true;
                        }
                        else if (resultState == BattleAction.DizzyStatus.dettachGuard)
                        {
                            unitEx.isGuard = false;
                        }

                        buffChangeEvtRoot.AddTriggeredAction(hitPlayFinishEa);
                    }

                    //最后一次受击
                    if (i == damageListCount - 1)
                    {
                        // The last reaction is kept for the death, rebirth or restore steps after
                        // the loop. Under the scripted camera it also triggers global action 65
                        // when it ends.
                        multiTargetStatusAnimAc = resultAnimAc;
                        if (atkInfo.specialCamera)
                        {
                            multiTargetStatusAnimAc.GetEndEvent().AddTriggeredAction(hitCamHangAc);
                        }
                        // For CHANGE buff entries of the last hit, ParseBuffEffect builds their
                        // effect chains after the last reaction ends; each chain end feeds the
                        // target meeting point.
                        foreach (BuffChange bc in dList[i].buffs)
                        {
                            if (bc.type == BuffChange.eType.CHANGE)
                            {
                                Event chainedEvt = InterCmdCtrl.ParseBuffEffect(multiTargetStatusAnimAc.GetEndEvent(), targetID, bc.effects, atkInfo.unitDic, atkInfo.battleAction.isInJumpToEndMode);
                                chainedEvt.AddTriggeredAction(hitPlayFinishEa);
                            }
                        }
                    }

                    // Two chains start at the reaction: effectParentEvtValue carries target-side
                    // numbers and texts, and parentEvtValue carries attacker-side ones. Both feed
                    // the meeting point after the passive step.
                    Event effectParentEvtValue = resultAnimAc.GetStartEvent();
                    Event parentEvtValue = resultAnimAc.GetStartEvent();

                    ///////区别处理 扣血类型
                    if (dList[i].type == Damage.eType.DAMAGE)
                    {
                        Event newParentEvt;
                        foreach (Property prop in dList[i].props)
                        {
                            //生命值
                            if (prop.prop == (uint)Property.eType.HP)
                            {  
                                // The shield values of the same damage entry are summed as the
                                // absorb delta. For multi-hit targets the running total gains
                                // abs(HP) plus abs(shield sum); HP -300 with shield -50 adds 350.
                                int absorbeNum = 0;
                                foreach (Property pro in dList[i].props)
                                {
                                    if (pro.prop == (uint)Property.eType.SHIELD || pro.prop == (uint)Property.eType.SHIELD2 || pro.prop == (uint)Property.eType.SHIELD3)
                                    {
                                        absorbeNum += pro.value;
                                    }
                                }
                                bool currShow1stNumAfterGetUnit;
                                bool showHp;
                                // A single-hit target queues its HP number for the target;
                                // multi-hit numbers are not queued and are flagged as multi-hit.
                                if (damageListCount > 1)
                                {
                                    currShow1stNumAfterGetUnit = false;
                                    hp2AbsorbeNum += UnityEngine.Mathf.Abs(prop.value);

                                    hp2AbsorbeNum += UnityEngine.Mathf.Abs(absorbeNum);

                                    showHp = true;
                                }
                                else
                                {
                                    currShow1stNumAfterGetUnit = true;
                                    showHp = false;
                                }

                                //创建扣血动作
                                ChangeHpParam changeParam = new ChangeHpParam();
                                changeParam.actorId = (int)targetID;
                                changeParam.originHp = unitEx.hp;
                                changeParam.maxHp = unitEx.hpMax;
                                changeParam.deltaAbsorbHP = absorbeNum;
                                // absorbHP is updated by the delta before being passed on, and the
                                // HP tree's return value becomes the unit's new hp for later hits.
                                unitEx.absorbHP = unitEx.absorbHP + changeParam.deltaAbsorbHP;
                                changeParam.absorbHP = unitEx.absorbHP;
                                changeParam.hurtVal = prop.value;
                                changeParam.isHurt = prop.hurt;
                                changeParam.isCrit = dList[i].crit;
                                changeParam.isParry = dList[i].parry;
                                changeParam.isQueuedShow = currShow1stNumAfterGetUnit;
                                changeParam.queueId = (int)targetID;
                                changeParam.queuePriority = 0;
                                changeParam.isMultiAtk = showHp;
                                unitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(effectParentEvtValue, changeParam, out newParentEvt);
                                effectParentEvtValue = newParentEvt;
                            }
                            else if (prop.prop == (uint)Property.eType.SHIELD || prop.prop == (uint)Property.eType.SHIELD2 || prop.prop == (uint)Property.eType.SHIELD3)
                            {
                                // A shield-only change is built only when the entry has no HP
                                // property, because the HP branch already folded the shields into
                                // its absorb delta; its hurtVal is 0 and it is always queued.
                                bool hasHPProp = false;
                                foreach (Property pro in dList[i].props)
                                {
                                    if (pro.prop == (uint)Property.eType.HP)
                                    {
                                        hasHPProp = true;
                                        break;
                                    }
                                }
                                if (!hasHPProp)
                                {
                                    // For multi-hit targets the shield value is added to the
                                    // running total as an absolute number.
                                    if (damageListCount > 1)
                                    {
                                        hp2AbsorbeNum += UnityEngine.Mathf.Abs(prop.value);
                                    }

                                    //创建扣血动作
                                    ChangeHpParam changeParam = new ChangeHpParam();
                                    changeParam.actorId = (int)targetID;
                                    changeParam.originHp = unitEx.hp;
                                    changeParam.maxHp = unitEx.hpMax;
                                    changeParam.deltaAbsorbHP = prop.value;
                                    unitEx.absorbHP = unitEx.absorbHP + changeParam.deltaAbsorbHP;
                                    changeParam.absorbHP = unitEx.absorbHP;
                                    changeParam.hurtVal = 0;
                                    changeParam.isHurt = true;
                                    changeParam.isCrit = dList[i].crit;
                                    changeParam.isParry = dList[i].parry;
                                    changeParam.isQueuedShow = true;
                                    changeParam.queueId = (int)targetID;
                                    changeParam.queuePriority = 0;
                                    changeParam.isMultiAtk = false;
                                    unitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(effectParentEvtValue,
                                        changeParam, out newParentEvt);
                                    effectParentEvtValue = newParentEvt;
                                }
                            }

                            ////处理怒气条
                            else if (prop.prop == (uint)Property.eType.ANGER)
                            {
                                InOutParamEndEvent paramEndEvent = new InOutParamEndEvent();
                                paramEndEvent.anotherParentEvt = parentEvt;


                                // Target anger change with a "Fury-Blue" fly word. Its sign style
                                // is Negetive when the property is flagged hurt and Positive
                                // otherwise.
                                unitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(effectParentEvtValue, (int)targetID, unitEx.anger, prop.value, unitEx.maxAnger, paramEndEvent);
                                SgnBeforeZero zero;
                                if (prop.hurt)
                                {
                                    zero = SgnBeforeZero.Negetive;
                                }
                                else zero = SgnBeforeZero.Positive;
                                effectParentEvtValue = atkInfo.battleAction.CreateFlyWordAction(effectParentEvtValue, (int)targetID, "Fury-Blue", prop.value, true,
                                    zero, BattleGlobal.flyWordStyle_Status, true, (int)targetID, 100, FlyWorldGradientType.Buff, false, 0.0f);
                            }
                            else if (prop.prop == 24)
                            {
                                // Properties with id 24 are skipped entirely for the target.
                                continue;
                            }
                            //吸怒气
                            else if (prop.prop == (uint)Property.eType.DEC_ANGRY)
                            {
                                if (BattleHudSys.BattleDebugSign) Debug.Log("kkkkkkkkkk吸怒气");
                                InOutParamEndEvent paramEndEvent = new InOutParamEndEvent();
                                paramEndEvent.anotherParentEvt = parentEvt;

                                // Anger drain: the attacker gains prop.value on the attacker
                                // chain, and the target loses the same amount. Each side gets its
                                // own fly word, the attacker's with 0.2 as the last argument.
                                atkInfo.attackerUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(effectParentEvtValue, (int)atkInfo.attackerUnit.uid,
                                atkInfo.attackerUnit.anger, prop.value, atkInfo.attackerUnit.maxAnger, paramEndEvent);
                                parentEvt = paramEndEvent.endEvt;

                                unitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(effectParentEvtValue, (int)targetID, unitEx.anger, -prop.value, unitEx.maxAnger, null);
                                SgnBeforeZero zero = SgnBeforeZero.Positive;
                                parentEvt = atkInfo.battleAction.CreateFlyWordAction(parentEvt, (int)atkInfo.attackerUnit.uid, "Fury-Blue", prop.value, true,
                                    zero, BattleGlobal.flyWordStyle_Status, true, (int)targetID, 100, FlyWorldGradientType.Buff, false, 0.2f);
                                effectParentEvtValue = atkInfo.battleAction.CreateFlyWordAction(effectParentEvtValue, (int)targetID, "Fury-Blue", -prop.value, true,
                                    zero, BattleGlobal.flyWordStyle_Status, true, (int)targetID, 100, FlyWorldGradientType.Buff, false, 0.0f);
                            }
                            //击杀回怒
                            else if (prop.prop == 503)
                            {
                                if (BattleHudSys.BattleDebugSign) Debug.Log("kkkkkkkkkk击杀回怒");
                                // Properties with id 503 add anger to the target, with the fly
                                // word taken from role base entry 214. Both entries 214 and 213
                                // must exist, otherwise nothing is built.
                                RoleBase angerWordRole = DBStore.instance.getRoleBase(214);
                                RoleBase angerWordRole2 = DBStore.instance.getRoleBase(213);
                                if (angerWordRole != null && angerWordRole2 != null)
                                {
                                    InOutParamEndEvent paramEndEvent = new InOutParamEndEvent();
                                    paramEndEvent.anotherParentEvt = parentEvt;

                                    unitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(effectParentEvtValue, (int)targetID, unitEx.anger, prop.value, unitEx.maxAnger, paramEndEvent);
                                    SgnBeforeZero zero = SgnBeforeZero.Positive;
                                    effectParentEvtValue = atkInfo.battleAction.CreateFlyWordAction(effectParentEvtValue, (int)targetID, angerWordRole.Value, prop.value, true,
                                        zero, BattleGlobal.flyWordStyle_Status, true, (int)targetID, 100, FlyWorldGradientType.Buff, false, 0.0f);
                                }
                            }
                            else if (prop.prop == (uint)Property.eType.CERTAIN_WORD_KILL || prop.prop == 505)
                            {
                                // CERTAIN_WORD_KILL and property 505 become an HP change using the
                                // property value, with no absorb delta and always queued.
                                ChangeHpParam changeParam = new ChangeHpParam();
                                changeParam.actorId = (int)targetID;
                                changeParam.originHp = unitEx.hp;
                                changeParam.maxHp = unitEx.hpMax;
                                changeParam.deltaAbsorbHP = 0;
                                unitEx.absorbHP = unitEx.absorbHP + changeParam.deltaAbsorbHP;
                                changeParam.absorbHP = unitEx.absorbHP;
                                changeParam.hurtVal = prop.value;
                                changeParam.isHurt = prop.hurt;
                                changeParam.isCrit = dList[i].crit;
                                changeParam.isParry = dList[i].parry;
                                changeParam.isQueuedShow = true;
                                changeParam.queueId = (int)targetID;
                                changeParam.queuePriority = 0;
                                changeParam.isMultiAtk = false;
                                unitEx.hp = atkInfo.battleAction.CreateChangeHpActionTree(effectParentEvtValue, changeParam, out newParentEvt);
                                effectParentEvtValue = newParentEvt;
                            }
                            else
                            {
                                //攻击者回血或扣血
                                if (prop.prop == 82 || prop.prop == 83)
                                {
                                    // Properties 82 and 83 change the attacker's HP on the
                                    // attacker chain: 82 is shown as not hurt and 83 as hurt. The
                                    // queue is the target's when the skill is not in-place and has
                                    // exactly one target, otherwise the attacker's.
                                    int hpQueueId;
                                    if (atkInfo.skill.MoveType != 4 && atkInfo.destUnitDamageListDic.Count == 1)
                                    {
                                        hpQueueId = (int)targetID;
                                    }
                                    else
                                    {
                                        hpQueueId = (int)atkInfo.attackerUnit.uid;
                                    }

                                    // The absorb delta for the attacker comes from properties 501,
                                    // 502 and 506 of the same damage entry.
                                    int absorbeNum = 0;
                                    foreach (Property pro in dList[i].props)
                                    {
                                        if (pro.prop == 501 || pro.prop == 502 || pro.prop == 506)
                                        {
                                            absorbeNum += pro.value;
                                        }
                                    }

                                    ChangeHpParam changeParam = new ChangeHpParam();
                                    changeParam.actorId = (int)atkInfo.attackerUnit.uid;
                                    changeParam.originHp = atkInfo.attackerUnit.hp;
                                    changeParam.deltaAbsorbHP = absorbeNum;
                                    atkInfo.attackerUnit.absorbHP = atkInfo.attackerUnit.absorbHP + changeParam.deltaAbsorbHP;
                                    changeParam.absorbHP = atkInfo.attackerUnit.absorbHP;
                                    changeParam.maxHp = atkInfo.attackerUnit.hpMax;
                                    changeParam.hurtVal = prop.value;
                                    if (prop.prop == 82)
                                    {
                                        changeParam.isHurt = false;
                                    }
                                    else
                                    {
                                        changeParam.isHurt = true;
                                    }
                                    changeParam.isCrit = false;
                                    changeParam.isQueuedShow = true;
                                    changeParam.queueId = hpQueueId;
                                    changeParam.queuePriority = 1;
                                    atkInfo.attackerUnit.hp = atkInfo.battleAction.CreateChangeHpActionTree(parentEvtValue, changeParam, out newParentEvt);
                                    parentEvtValue = newParentEvt;
                                }

                                // Every property not matched above, 82 and 83 included, is also
                                // looked up as a SkillBase id; a missing entry is only logged.
                                // Properties listed in propTypeThatShowPercentDic show as percent.
                                SkillBase skillBase = DBStore.instance.getSkillBase((int)prop.prop);
                                if (skillBase == null)
                                {
                                    Debug.LogError("skillBase == null , skillBase Id = " + prop.prop);
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(skillBase.BuffName))
                                    {
                                        SgnBeforeZero zero;
                                        bool showPercent;
                                        if (BattleGlobal.propTypeThatShowPercentDic.ContainsKey(prop.prop)) showPercent = true;
                                        else showPercent = false;

                                        if (prop.hurt) zero = SgnBeforeZero.Negetive;
                                        else zero = SgnBeforeZero.Positive;

                                        // Target 1 puts the fly word on the attacker chain and
                                        // Target 2 on the target chain; any other Target value
                                        // shows no text.
                                        if (skillBase.Target == 1)
                                        {
                                            parentEvtValue = atkInfo.battleAction.CreateFlyWordAction(parentEvtValue, (int)atkInfo.attackerUnit.uid, skillBase.BuffName, prop.value, true,
                                                zero, skillBase.FlySyle.ToString(), true, (int)atkInfo.attackerUnit.uid, 9, FlyWorldGradientType.Attack, showPercent, 0.0f);
                                        }
                                        else if (skillBase.Target == 2)
                                        {
                                            effectParentEvtValue = atkInfo.battleAction.CreateFlyWordAction(effectParentEvtValue, (int)targetID, skillBase.BuffName, prop.value, true,
                                                zero, skillBase.FlySyle.ToString(), true, (int)targetID, 9, FlyWorldGradientType.Attack, showPercent, 0.0f);
                                        }
                                    }

                                    // The SkillBase hitting effect plays on the target at the
                                    // reaction start and feeds the meeting point. Its AttackEffect
                                    // plays on the attacker without feeding it.
                                    if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skillBase.HittingEffect]))
                                    {
                                        EffectEvtGrp skillBaseEffectGrp = BattleAction.CreateActorEffectActionTree(resultAnimAc.GetStartEvent(), skillBase.HittingEffect, (int)targetID, 0, false);
                                        BattlePlayer.RecordEffectAssetId(skillBase.HittingEffect);
                                        if (skillBaseEffectGrp.finishEvt != null)
                                        {
                                            skillBaseEffectGrp.finishEvt.AddTriggeredAction(hitPlayFinishEa);
                                        }
                                        skillBaseEffectGrp.endEvt.AddTriggeredAction(hitPlayFinishEa);
                                    }

                                    if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skillBase.AttackEffect]))
                                    {
                                        BattleAction.CreateActorEffectActionTree(resultAnimAc.GetStartEvent(), skillBase.AttackEffect, (int)atkInfo.attackerUnit.uid, 0, false);
                                        BattlePlayer.RecordEffectAssetId(skillBase.AttackEffect);
                                    }
                                }
                            }
                        }

                        //波及的其他目标
                        if (dList[i].damageother != null)
                        {
                            // Splash damage on other units chains after the target's own numbers.
                            // Only HP, shield and 503 properties are handled for them.
                            foreach (Damage dc in dList[i].damageother)
                            {
                                if (dc.status == Status.DEAD)
                                {
                                    // AddDie is called right away while the tree is being built,
                                    // not when the tree plays.
                                    InterCmdCtrl.sInstance.mBattleSceneSys.GetActorFormId((int)dc.unit).AddDie();
                                }


                                UnitEX unitEx_otherDamage = atkInfo.battleAction.GetUnitByID(dc.unit);

                                foreach (Property prop in dc.props)
                                {

                                    if (prop.prop == (uint)Property.eType.HP)
                                    {
                                        //生命值
                                        int absorbeNum = 0;
                                        foreach (Property pro in dc.props)
                                        {
                                            if (pro.prop == (uint)Property.eType.SHIELD || pro.prop == (uint)Property.eType.SHIELD2 || pro.prop == (uint)Property.eType.SHIELD3)
                                            {
                                                absorbeNum += pro.value;
                                            }
                                        }

                                        //创建扣血动作
                                        ChangeHpParam changeParam = new ChangeHpParam();
                                        changeParam.actorId = (int)dc.unit;
                                        changeParam.originHp = unitEx_otherDamage.hp;
                                        changeParam.maxHp = unitEx_otherDamage.hpMax;
                                        changeParam.deltaAbsorbHP = absorbeNum;
                                        unitEx_otherDamage.absorbHP = unitEx_otherDamage.absorbHP + changeParam.deltaAbsorbHP;
                                        changeParam.absorbHP = unitEx_otherDamage.absorbHP;
                                        changeParam.hurtVal = prop.value;
                                        changeParam.isHurt = prop.hurt;
                                        changeParam.isCrit = dc.crit;
                                        changeParam.isParry = dc.parry;
                                        changeParam.isQueuedShow = true;
                                        changeParam.queueId = (int)dc.unit;
                                        changeParam.queuePriority = 0;
                                        changeParam.isMultiAtk = false;
                                        unitEx_otherDamage.hp = atkInfo.battleAction.CreateChangeHpActionTree(effectParentEvtValue, changeParam, out newParentEvt);
                                        effectParentEvtValue = newParentEvt;
                                    }
                                    else if (prop.prop == (uint)Property.eType.SHIELD || prop.prop == (uint)Property.eType.SHIELD2 || prop.prop == (uint)Property.eType.SHIELD3)
                                    {
                                        bool hasHPProp = false;
                                        foreach (Property pro in dc.props)
                                        {
                                            if (pro.prop == (uint)Property.eType.HP)
                                            {
                                                hasHPProp = true;
                                                break;
                                            }
                                        }
                                        if (!hasHPProp)
                                        {
                                            //创建扣血动作
                                            ChangeHpParam changeParam = new ChangeHpParam();
                                            changeParam.actorId = (int)dc.unit;
                                            changeParam.originHp = unitEx_otherDamage.hp;
                                            changeParam.maxHp = unitEx_otherDamage.hpMax;
                                            changeParam.deltaAbsorbHP = prop.value;
                                            unitEx_otherDamage.absorbHP = unitEx_otherDamage.absorbHP + changeParam.deltaAbsorbHP;
                                            changeParam.absorbHP = unitEx_otherDamage.absorbHP;
                                            changeParam.hurtVal = 0;
                                            changeParam.isHurt = true;
                                            changeParam.isCrit = dc.crit;
                                            changeParam.isParry = dc.parry;
                                            changeParam.isQueuedShow = true;
                                            changeParam.queueId = (int)dc.unit;
                                            changeParam.queuePriority = 0;
                                            changeParam.isMultiAtk = false;
                                            unitEx_otherDamage.hp = atkInfo.battleAction.CreateChangeHpActionTree(effectParentEvtValue,
                                                changeParam, out newParentEvt);
                                            effectParentEvtValue = newParentEvt;
                                        }
                                    }
                                    else if (prop.prop == 503)
                                    {
                                        RoleBase angerWordRole = DBStore.instance.getRoleBase(214);
                                        if (angerWordRole != null)
                                        {
                                            // Splash anger uses role base entry 214 only and
                                            // passes no end-event holder, so the attacker-side
                                            // chain is left as it is.
                                            unitEx_otherDamage.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(effectParentEvtValue, (int)dc.unit, unitEx_otherDamage.anger, prop.value, unitEx_otherDamage.maxAnger, null);
                                            SgnBeforeZero zero = SgnBeforeZero.Positive;
                                            effectParentEvtValue = atkInfo.battleAction.CreateFlyWordAction(effectParentEvtValue, (int)dc.unit, angerWordRole.Value, prop.value, true,
                                                zero, BattleGlobal.flyWordStyle_Status, true, (int)dc.unit, 100, FlyWorldGradientType.Buff, false, 0.0f);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (dList[i].type == Damage.eType.DODGE)
                    {
                        // For a dodged entry only the anger drain is applied; every other property
                        // of it is ignored.
                        foreach (Property prop in dList[i].props)
                        {
                            //吸怒气
                            if (prop.prop == (uint)Property.eType.DEC_ANGRY)
                            {
                                if (BattleHudSys.BattleDebugSign) Debug.Log("kkkkkkkkkk吸怒气");
                                InOutParamEndEvent paramEndEvent = new InOutParamEndEvent();
                                paramEndEvent.anotherParentEvt = parentEvt;

                                atkInfo.attackerUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(effectParentEvtValue, (int)atkInfo.attackerUnit.uid, atkInfo.attackerUnit.anger, prop.value, atkInfo.attackerUnit.maxAnger, paramEndEvent);
                                parentEvt = paramEndEvent.endEvt;

                                unitEx.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(effectParentEvtValue, (int)targetID, unitEx.anger, -prop.value, unitEx.maxAnger, null);
                                SgnBeforeZero zero = SgnBeforeZero.Positive;
                                parentEvt = atkInfo.battleAction.CreateFlyWordAction(parentEvt, (int)atkInfo.attackerUnit.uid, "Fury-Blue", prop.value, true,
                                    zero, BattleGlobal.flyWordStyle_Status, true, (int)targetID, 100, FlyWorldGradientType.Buff, false, 0.2f);
                                effectParentEvtValue = atkInfo.battleAction.CreateFlyWordAction(effectParentEvtValue, (int)targetID, "Fury-Blue", -prop.value, true,
                                    zero, BattleGlobal.flyWordStyle_Status, true, (int)targetID, 100, FlyWorldGradientType.Buff, false, 0.0f);
                            }
                        }
                    }

                    Event multiTargetPropChangeShowActionRootEvt = null;
                    // For multi-hit targets, the first hit creates a forever figure showing the
                    // running total and keyed by the "_2" id. Later hits root their updates at the
                    // reaction start instead.
                    if (damageListCount > 1)
                    {
                        if (show1stNumAfterGetUnitLocal)
                        {
                            multiTargetPropChangeShowActionRootEvt = resultAnimAc.GetStartEvent();
                        }
                        else
                        {
                            EmptyAction ea = new EmptyAction();

                            showFigureAc = new ShowFigureAction();
                            showFigureAc.GetEndEvent().AddTriggeredAction(ea);
                            showFigureAc.actorId = (int)targetID;
                            showFigureAc.preWordId = string.Empty;
                            // SkillEffectType 2 uses the "CureCrit" prefix and every other type
                            // uses "HurtCrit"; the update action below picks its prefix the same
                            // way.
                            if (atkInfo.skill.SkillEffectType == 2)
                            {
                                showFigureAc.figurePrefix = "CureCrit";
                            }
                            else
                            {
                                showFigureAc.figurePrefix = "HurtCrit";
                            }

                            showFigureAc.gradientColorType = FlyWorldGradientType.Attack;
                            showFigureAc.figure = hp2AbsorbeNum;
                            showFigureAc.showSgn = false;
                            showFigureAc.sgnBeforeZero = SgnBeforeZero.None;
                            showFigureAc.postWordId = string.Empty;
                            showFigureAc.alignMode = CharacterCombination.AlignMode.Left;
                            showFigureAc.flyWordStyle = "DoubleHitTotalHurt";

                            showFigureAc.isForever = true;
                            showFigureAc.idWhenForever = acIdForFigureForeverNode;

                            showFigureAc.isQueuedShow = false;
                            resultAnimAc.GetStartEvent().AddTriggeredAction(showFigureAc);

                            multiTargetPropChangeShowActionRootEvt = ea.GetEndEvent();

                            show1stNumAfterGetUnitLocal = true;
                        }
                    }

                    ////被动效果（整次攻击只处理一次）
                    if (!isWholeAtkBuffChainedEvtParsed)
                    {
                        // Passive effects are built once per attack, during the first hit of the
                        // first target visited. A 0.3 delay comes first when the skill has an
                        // attack animation and passive effects exist.
                        isWholeAtkBuffChainedEvtParsed = true;
                        if (!string.IsNullOrEmpty(atkInfo.skill.AttackAction) && atkInfo.passiveEffectListDic.Count > 0)
                        {
                            DelayAction da = new DelayAction(0.3f);
                            effectParentEvtValue.AddTriggeredAction(da);
                            effectParentEvtValue = da.GetEndEvent();
                        }
                        SkillElement skillElem = null;
                        SgnBeforeZero zero;
                        bool showPercent;

                        foreach (KeyValuePair<uint, List<PassiveEffect>> passiveKvp in atkInfo.passiveEffectListDic)
                        {
                            UnitEX unitEx1 = atkInfo.battleAction.GetUnitByID(passiveKvp.Key);

                            foreach (PassiveEffect eff in passiveKvp.Value)
                            {
                                // Types 0 and 1 play the element's hitting effect, apply anger or
                                // HP changes and show the element's BuffName. Other types with a
                                // buffChange only build a buff tree. isAttacker == 1 routes each
                                // to the attacker chain, anything else to eff.unit.
                                if (eff.type == 1 || eff.type == 0)
                                {
                                    skillElem = DBStore.instance.getSkillElement((int)eff.elem);
                                    if (skillElem == null)
                                    {
                                        Debug.LogError("SkillElem id = " + eff.elem);
                                    }
                                    if (skillElem != null && !string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skillElem.HittingEffect]))
                                    {
                                        if (eff.isAttacker == 1)
                                        {
                                            parentEvtValue = BattleAction.CreateActorEffectActionTree(parentEvtValue, skillElem.HittingEffect, (int)atkInfo.attackerUnit.uid, 0, false).endEvt;
                                        }
                                        else
                                        {
                                            effectParentEvtValue = BattleAction.CreateActorEffectActionTree(effectParentEvtValue, skillElem.HittingEffect, (int)eff.unit, 0, false).endEvt;
                                        }
                                    }

                                    // A KishinSuccess change is only logged; no action is built
                                    // for it here.
                                    if (eff.change.prop == (uint)Property.eType.KishinSuccess)
                                    {
                                        Debug.LogWarning("有人死亡prop = " + eff.change.prop + "//hurt = " + eff.change.hurt + "//value = " + eff.change.value);
                                    }

                                    if (eff.change.prop == (uint)Property.eType.ANGER)
                                    {
                                        if (eff.isAttacker == 1)
                                        {
                                            InOutParamEndEvent paramEndEvent = new InOutParamEndEvent();
                                            paramEndEvent.anotherParentEvt = parentEvt;

                                            atkInfo.attackerUnit.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(parentEvtValue, (int)atkInfo.attackerUnit.uid,
                                            atkInfo.attackerUnit.anger, eff.change.value, atkInfo.attackerUnit.maxAnger, paramEndEvent);
                                            parentEvt = paramEndEvent.endEvt;
                                        }
                                        else
                                        {
                                            unitEx1.anger = atkInfo.battleAction.CreateChangeAngerHudActionTree(effectParentEvtValue, (int)eff.unit, unitEx1.anger, eff.change.value, unitEx1.maxAnger, null);
                                        }
                                    }
                                    else if (eff.change.prop == (uint)Property.eType.HP)
                                    {
                                        if (eff.isAttacker == 1)
                                        {
                                            // Passive HP changes pass no absorb delta and keep the
                                            // unit's current absorbHP; attacker changes use queue
                                            // priority 1 and others 0.
                                            ChangeHpParam changeParam = new ChangeHpParam();
                                            changeParam.actorId = (int)atkInfo.attackerUnit.uid;
                                            changeParam.originHp = atkInfo.attackerUnit.hp;
                                            changeParam.deltaAbsorbHP = 0;
                                            changeParam.absorbHP = atkInfo.attackerUnit.absorbHP;
                                            changeParam.maxHp = atkInfo.attackerUnit.hpMax;
                                            changeParam.hurtVal = eff.change.value;
                                            changeParam.isHurt = eff.change.hurt;
                                            changeParam.isCrit = false;
                                            changeParam.isQueuedShow = true;
                                            changeParam.queueId = (int)atkInfo.attackerUnit.uid;
                                            changeParam.queuePriority = 1;
                                            changeParam.isMultiAtk = false;
                                            Event attackerHpEndEvt;
                                            atkInfo.attackerUnit.hp = atkInfo.battleAction.CreateChangeHpActionTree(parentEvtValue, changeParam, out attackerHpEndEvt);
                                            parentEvtValue = attackerHpEndEvt;
                                        }
                                        else
                                        {
                                            ChangeHpParam changeParam = new ChangeHpParam();
                                            changeParam.actorId = (int)eff.unit;
                                            changeParam.originHp = unitEx1.hp;
                                            changeParam.deltaAbsorbHP = 0;
                                            changeParam.absorbHP = unitEx1.absorbHP;
                                            changeParam.maxHp = unitEx1.hpMax;
                                            changeParam.hurtVal = eff.change.value;
                                            changeParam.isHurt = eff.change.hurt;
                                            changeParam.isCrit = false;
                                            changeParam.isQueuedShow = true;
                                            changeParam.queueId = (int)eff.unit;
                                            changeParam.queuePriority = 0;
                                            changeParam.isMultiAtk = false;
                                            Event targetHpEndEvt;
                                            unitEx1.hp = atkInfo.battleAction.CreateChangeHpActionTree(effectParentEvtValue, changeParam, out targetHpEndEvt);
                                            effectParentEvtValue = targetHpEndEvt;
                                        }
                                    }

                                    // Uses the element fetched for this effect; when that lookup
                                    // returned null, no text is shown.
                                    if (skillElem != null && !string.IsNullOrEmpty(skillElem.BuffName))
                                    {
                                        if (BattleGlobal.propTypeThatShowPercentDic.ContainsKey(eff.change.prop)) showPercent = true;
                                        else showPercent = false;

                                        if (eff.change.hurt) zero = SgnBeforeZero.Negetive;
                                        else zero = SgnBeforeZero.Positive;

                                        if (eff.isAttacker == 1)
                                        {
                                            parentEvtValue = atkInfo.battleAction.CreateFlyWordAction(parentEvtValue, (int)atkInfo.attackerUnit.uid, skillElem.BuffName,
                                                eff.change.value, true,
                                                zero, skillElem.FlySyle.ToString(), true, (int)atkInfo.attackerUnit.uid, skillElem.FlyOrder, FlyWorldGradientType.Buff, showPercent, 0.0f);
                                        }
                                        else
                                        {
                                            effectParentEvtValue = atkInfo.battleAction.CreateFlyWordAction(effectParentEvtValue, (int)eff.unit, skillElem.BuffName,
                                                eff.change.value, true,
                                                zero, skillElem.FlySyle.ToString(), true, (int)eff.unit, skillElem.FlyOrder, FlyWorldGradientType.Buff, showPercent, 0.0f);
                                        }
                                    }
                                }

                                else if (eff.buffChange != null)
                                {
                                    BattleAction.DizzyStatus resultState;
                                    Event buffChangeEvtRoot;

                                    List<BuffChange> buffChangeList = new List<BuffChange>();
                                    buffChangeList.Add(eff.buffChange);

                                    // A single buff change is wrapped in a list and hung on the
                                    // current reaction's attach point. Attacker-side results feed
                                    // the per-target meeting point, and other units' results feed
                                    // finishEa.
                                    if (eff.isAttacker == 1)
                                    {
                                        buffChangeEvtRoot = atkInfo.battleAction.CreateBuffChangeActionTree(destEffectAttachPoint1, (int)atkInfo.attackerUnit.uid, buffChangeList,out resultState);
                                        if (resultState == BattleAction.DizzyStatus.attachDizzy)
                                        {
                                            atkInfo.attackerUnit.isDizzy = true;
                                        }
                                        else if (resultState == BattleAction.DizzyStatus.dettachDizzy)
                                        {
                                            atkInfo.attackerUnit.isDizzy = false;
                                        }
                                        else if (resultState == BattleAction.DizzyStatus.attachGuard)
                                        {
                                            atkInfo.attackerUnit.isGuard = true;
                                        }
                                        else if (resultState == BattleAction.DizzyStatus.dettachGuard)
                                        {
                                            atkInfo.attackerUnit.isGuard = false;
                                        }

                                        buffChangeEvtRoot.AddTriggeredAction(hitPlayFinishEa);
                                    }
                                    else
                                    {
                                        // This branch reaches the battle action through mAtkInfo,
                                        // which was set to atkInfo at the start, so it is the same
                                        // object.
                                        buffChangeEvtRoot = mAtkInfo.battleAction.CreateBuffChangeActionTree(destEffectAttachPoint1, (int)eff.unit, buffChangeList, out resultState);
                                        if (resultState == BattleAction.DizzyStatus.attachDizzy)
                                        {
                                            unitEx1.isDizzy = true;
                                        }
                                        else if (resultState == BattleAction.DizzyStatus.dettachDizzy)
                                        {
                                            unitEx1.isDizzy = false;
                                        }
                                        else if (resultState == BattleAction.DizzyStatus.attachGuard)
                                        {
                                            unitEx1.isGuard = true;
                                        }
                                        else if (resultState == BattleAction.DizzyStatus.dettachGuard)
                                        {
                                            unitEx1.isGuard = false;
                                        }
                                        buffChangeEvtRoot.AddTriggeredAction(finishEa);
                                    }
                                }
                            }
                        }
                    }
                    // Both chains of this hit end in the target meeting point, so the attack's
                    // finish also waits for every number and text of the hit.
                    effectParentEvtValue.AddTriggeredAction(hitPlayFinishEa);
                    parentEvtValue.AddTriggeredAction(hitPlayFinishEa);

                    // Running-total update for multi-hit targets. It starts from the root event
                    // with 0.3 as the extra argument and again after the figure's end. Hits of
                    // 200, 150 and 100 show 200, 350 and 450.
                    if (damageListCount > 1 && show1stNumAfterGetUnitLocal)
                    {
                        SetForeverFlyFigureContentAction retcc = new SetForeverFlyFigureContentAction();
                        retcc.idWhenForever = acIdForFigureForeverNode;
                        retcc.preWordId = string.Empty;
                        if (atkInfo.skill.SkillEffectType == 2)
                        {
                            retcc.figurePrefix = "CureCrit";
                        }
                        else
                        {
                            retcc.figurePrefix = "HurtCrit";
                        }
                        retcc.figure = hp2AbsorbeNum;
                        retcc.showSgn = false;
                        retcc.sgnBeforeZero = SgnBeforeZero.None;
                        retcc.postWordId = string.Empty;
                        retcc.gradientType = FlyWorldGradientType.Attack;
                        retcc.alignMode = CharacterCombination.AlignMode.Left;
                        multiTargetPropChangeShowActionRootEvt.AddTriggeredAction(retcc, 0.3f, true);//显示单人累加伤害。 

                        showFigureAc.GetEndEvent().AddTriggeredAction(retcc);

                        retcc.GetEndEvent().AddTriggeredAction(finishEa);

                        if (i == damageListCount - 1)
                        {
                            // On the last hit the forever figure is stopped from the reaction
                            // start with 1.2 as the extra argument, and again after the last
                            // update ends; both feed the meeting point.
                            StopForeverFlyWordAction sfa = new StopForeverFlyWordAction();
                            sfa.GetEndEvent().AddTriggeredAction(hitPlayFinishEa);
                            sfa.flyWordType = FlyWordType.Figure;
                            sfa.idWhenForever = acIdForFigureForeverNode;

                            resultAnimAc.GetStartEvent().AddTriggeredAction(sfa, 1.2f, true);

                            retcc.GetEndEvent().AddTriggeredAction(sfa);
                        }
                    }
                }
                if (!isWholeAtkHasDamageChainedEvtParsed)
                {
                    // Set after the first target's whole loop, so every hit of the first target
                    // builds the scene hitting effect and all later targets use the delay instead.
                    isWholeAtkHasDamageChainedEvtParsed = true;
                }
                bool markIsKillTheUnit;
                // Death comes from the last entry's status. For a counter attack it counts only on
                // the last counter, and a unit already marked dead also counts as killed.
                if (dList[damageListCount - 1].status == Status.DEAD)
                {
                    if (atkInfo.atk.type == Attack.eType.NEVER_MISS)
                    {
                        if (atkInfo.isLastCounterAtk)
                        {
                            markIsKillTheUnit = true;
                        }
                        else
                        {
                            markIsKillTheUnit = false;
                        }
                    }
                    else
                    {
                        markIsKillTheUnit = true;
                    }
                }
                else if (unitEx.isDead)
                {
                    markIsKillTheUnit = true;
                }
                else markIsKillTheUnit = false;

                if (markIsKillTheUnit)
                {
                    Rebirth rb = dList[damageListCount - 1].rebirth;
                    // With no rebirth, kill slow motion can play when there is no scripted camera.
                    // It sets time scale ×0.2 at the last reaction's start, enables motion blur,
                    // waits 2 with time scale ignored, disables blur and restores the stored time
                    // scale.
                    if (rb == null)
                    {
                        //progressive dying
                        if ((!atkInfo.specialCamera) && atkInfo.battleAction.IsWillPlayKillSlowEffect(unitEx))
                        {
                            ChangeTimeScaleAction tsc11 = new ChangeTimeScaleAction();
                            tsc11.changeTimeScaleMode = ChangeTimeScaleAction.ChangeTimeScaleMode.UseTimeScaleMultiple;
                            tsc11.multiple = 0.2f;
                            multiTargetStatusAnimAc.GetStartEvent().AddTriggeredAction(tsc11);

                            SetCamMotionBlurActiveAction disableBlurAc = new SetCamMotionBlurActiveAction();
                            disableBlurAc.active = true;
                            tsc11.GetEndEvent().AddTriggeredAction(disableBlurAc);

                            DelayAction delayAc = new DelayAction();
                            delayAc.delayTime = 2;
                            delayAc.effectByTimeScale = false;
                            disableBlurAc.GetEndEvent().AddTriggeredAction(delayAc);

                            disableBlurAc = new SetCamMotionBlurActiveAction();
                            disableBlurAc.active = false;
                            delayAc.GetEndEvent().AddTriggeredAction(disableBlurAc);

                            ChangeTimeScaleAction tsc22 = new ChangeTimeScaleAction();
                            tsc22.changeTimeScaleMode = ChangeTimeScaleAction.ChangeTimeScaleMode.UseStoredTimeScale;
                            disableBlurAc.GetEndEvent().AddTriggeredAction(tsc22);
                            tsc22.GetEndEvent().AddTriggeredAction(hitPlayFinishEa);
                        }

                        // The death tree starts after the last reaction ends, with 0.3 as the last
                        // argument. isDead is set now so later attacks built for this unit take
                        // the killed path.
                        Event dieEvt = atkInfo.battleAction.CreateActorDieActionTree(multiTargetStatusAnimAc.GetEndEvent(), (int)targetID, multiTargetStatusAnimAc, 0.3f);
                        dieEvt.AddTriggeredAction(hitPlayFinishEa);
                        unitEx.isDead = true;
                    }
                    else//复活
                    {
                        // On rebirth, the permanent effects recorded for this actor and its buff
                        // icons are cleared at the last reaction's start; own heroes and NPCs have
                        // their skill forbid flag cleared.
                        RemoveAllForeverActorEffectAction raf = new RemoveAllForeverActorEffectAction();
                        raf.actorId = (int)targetID;
                        raf.actorEffectList = ForeverActorEffectIdRecorder.Instance.GetActorEffectIdList((int)targetID);
                        multiTargetStatusAnimAc.GetStartEvent().AddTriggeredAction(raf);
                        ClearBuffIconAction cbia = new ClearBuffIconAction();
                        cbia.actorId = (int)targetID;
                        multiTargetStatusAnimAc.GetStartEvent().AddTriggeredAction(cbia);

                        if (unitEx.isSelf)
                        {
                            if (unitEx.unitType == UnitEX.UnitType.Hero || unitEx.unitType == UnitEX.UnitType.Npc)
                            {
                                HeroSkillMgr.Instance.SetForbid(targetID, false);
                            }
                        }

                        // The rebirth tree starts after the last reaction ends and feeds the
                        // meeting point.
                        Event rebirthEvt = atkInfo.battleAction.CreateRebirthActionTree(multiTargetStatusAnimAc.GetEndEvent(), (int)targetID, rb);
                        rebirthEvt.AddTriggeredAction(hitPlayFinishEa);
                    }
                }
                else
                {
                    // A surviving target other than the attacker returns to Idle unless it is
                    // dizzy or guarding. Dizzy and Guard each add their own clip, and both play if
                    // both flags are set.
                    if (targetID != atkInfo.attackerUnit.uid)
                    {
                        if (!unitEx.isDizzy && !unitEx.isGuard)
                        {
                            restoreAnimAc = new UnLoopAnimAction();
                            restoreAnimAc.actorId = (int)targetID;
                            restoreAnimAc.anim = "Idle";
                            restoreAnimAc.isCross = true;
                            restoreAnimAc.fadeLength = 0.2f;
                            multiTargetStatusAnimAc.GetEndEvent().AddTriggeredAction(restoreAnimAc);
                        }
                    }
                    if (unitEx.isDizzy)
                    {
                        UnLoopAnimAction ac = new UnLoopAnimAction();
                        ac.actorId = (int)targetID;
                        ac.anim = "Dizzy";
                        ac.isCross = true;
                        ac.fadeLength = 0.2f;
                        multiTargetStatusAnimAc.GetEndEvent().AddTriggeredAction(ac);
                    }
                    if (unitEx.isGuard)
                    {
                        UnLoopAnimAction ac = new UnLoopAnimAction();
                        ac.actorId = (int)targetID;
                        ac.anim = "Guard";
                        ac.isCross = true;
                        ac.fadeLength = 0.2f;
                        multiTargetStatusAnimAc.GetEndEvent().AddTriggeredAction(ac);
                    }
                }
            }


           
            // The treasure-skill text appears only when the skill table entry has a TreasureSkill
            // and the attacker has an entry in pBloodAngryPartDic.
            if (DBStore.instance.SkillDic().ContainsKey(atkInfo.skillId)&& !string.IsNullOrEmpty(DBStore.instance.SkillDic()[atkInfo.skillId].TreasureSkill))
            {
                if (InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic.ContainsKey((int)atkInfo.atk.attacker))
                {
                    ShowSpecialTextAction ssta = new ShowSpecialTextAction();
                    {
                        ssta.actorId = (int)atkInfo.attackerUnit.uid;
                        ssta.Treasure = true;
                        ssta.TreasureId = 0;
                        ssta.textId = DBStore.instance.SkillDic()[atkInfo.skillId].TreasureSkill;
                        ssta.flyWordStyle = "Crit";
                        ssta.isQueuedShow = true;
                        ssta.queueId = (int)atkInfo.attackerUnit.uid;
                        ssta.queuePriority = 1;
                        ssta.strokeCustomEffect = true;
                        ssta.strokeEffectStyle = UILabel.Effect.Outline;
                        ssta.strokeColor = new Color(0.2039216f, 0.1372549f, 0);
                        ssta.frontCustomSize = 20;
                        ssta.frontStyle = FontStyle.Normal;
                        ssta.applyCustomGradient = true;
                        ssta.gradientTopColor = new Color(1, 0.9137255f, 0.6117647f);
                        ssta.gradientBottomColor = new Color(1, 0.4235294f, 0);
                        showSkillNameParentEvt.AddTriggeredAction(ssta);
                    }
                }
            }


            // The cursor now sits at the end of all per-target work.
            effectParentEvt = hitPlayFinishEa.GetEndEvent();

            // If start hp 1000 and atk.hp -50 should give 950 but the built changes left 900, the
            // mismatch is logged and the HUD is redone from 1000 with atk.hp, taking its returned
            // value as the attacker's hp.
            if (atkInfo.attackerUnit.hp != attackerOriginHp + atkInfo.atk.hp)
            {
                Debug.LogWarning(string.Format("纠正攻击者血量HUD并修改攻击者血量, attackerUnit.hp = {0}, attackerHpBeforeAtk = {1}, mainAtk.hp = {2}", atkInfo.attackerUnit.hp, attackerOriginHp, atkInfo.atk.hp));
                atkInfo.attackerUnit.hp = atkInfo.battleAction.CreateChangeBloodHudAction(effectParentEvt, (int)atkInfo.attackerUnit.uid, attackerOriginHp, atkInfo.attackerUnit.hpMax, atkInfo.atk.hp, 0);//修正血量
            }
            //处理嵌套攻击
            if (atkInfo.atk.type != Attack.eType.NEVER_MISS && atkInfo.nestedAtkList != null && atkInfo.nestedAtkList.Count > 0)
            {
                // Nested attacks start when the shared trigger fires, which each target's last hit
                // attaches to.
                Event nestAtkEvtGroupEvt = CreateNestedAtkListActionTree(shakeCameraAfterAllHitAc.GetEndEvent(), atkInfo.nestedAtkList);
                nestAtkEvtGroupEvt.AddTriggeredAction(finishEa);
            }
            if (BattleHudSys.BattleDebugSign) Debug.Log("清空存储怒气");
            // The shared anger store is cleared at the end of every build.
            BattleAtk.Doanger.Clear();
            return finishEa.GetEndEvent();

        }

        /// <summary>
        /// Builds every nested attack from the same root event, so they start together. Each nested
        /// attack's end triggers one EmptyAction whose end event is returned; with an empty list
        /// only the root triggers it.
        /// </summary>
        private Event CreateNestedAtkListActionTree(Event rootEvt, List<Attack> nestedAtkList)
        {
            EmptyAction ea = new EmptyAction();
            rootEvt.AddTriggeredAction(ea);

            int nestedAtkCount = nestedAtkList.Count;
            for (int i = 0; i < nestedAtkCount; i++)
            {
                Event nestEvt = CreateNestedAtkActionTree(rootEvt, nestedAtkList[i]);
                nestEvt.AddTriggeredAction(ea);
            }

            return ea.GetEndEvent();
        }

        /// <summary>
        /// Groups a nested attack's damages by target and uses only each target's first entry, and
        /// only when its type is DAMAGE. The buff changes come first, then the HP and anger
        /// properties in sequence. It reads mAtkInfo, so it must run after GenerateActionTree
        /// stored it.
        /// </summary>
        private Event CreateNestedAtkActionTree(Event rootEvt, Attack nestedAtk)
        {
            Event parentEvt = rootEvt;

            EmptyAction ea = new EmptyAction();
            rootEvt.AddTriggeredAction(ea);

            Damage firstDamage;
            uint destActorId;
            UnitEX destActorEx;
            Event destActorBuffEvt;
            Dictionary<uint, List<Damage>> newAtkDestUnitDamageListDic;
            AnalyzeDestUnitDamageListDic(nestedAtk, out newAtkDestUnitDamageListDic);
            foreach (KeyValuePair<uint, List<Damage>> kvp in newAtkDestUnitDamageListDic)
            {
                destActorBuffEvt = parentEvt;
                destActorId = kvp.Key;
                destActorEx = mAtkInfo.battleAction.GetUnitByID(destActorId);

                // Never empty here, because AnalyzeDestUnitDamageListDic adds a GUARD entry to any
                // target without damage.
                firstDamage = kvp.Value[0];
                if (firstDamage.type == Damage.eType.DAMAGE)
                {
                    BattleAction.DizzyStatus resultState;
                    Event buffChangeEvt = mAtkInfo.battleAction.CreateBuffChangeActionTree(destActorBuffEvt , (int)destActorId, firstDamage.buffs, out resultState);
                    if (resultState == BattleAction.DizzyStatus.attachDizzy)
                    {
                        destActorEx.isDizzy = true;
                    }
                    else if (resultState == BattleAction.DizzyStatus.dettachDizzy)
                    {
                        destActorEx.isDizzy = false;
                    }
                    else if (resultState == BattleAction.DizzyStatus.attachGuard)
                    {
                        destActorEx.isGuard = true;
                    }
                    else if (resultState == BattleAction.DizzyStatus.dettachGuard)
                    {
                        destActorEx.isGuard = false;
                    }

                    buffChangeEvt.AddTriggeredAction(ea);
                    // HP and anger changes chain one after another from the same event as the
                    // buffs, not after them.
                    Event parentEvt1 = destActorBuffEvt;

                    Event newParentEvt;
                    foreach (Property prop in firstDamage.props)
                    {
                        //生命值
                        if (prop.prop == (uint)Property.eType.HP)
                        {
                            //创建扣血动作
                            ChangeHpParam changeParam = new ChangeHpParam();
                            changeParam.actorId = (int)destActorId;
                            changeParam.originHp = destActorEx.hp;
                            changeParam.deltaAbsorbHP = 0;
                            changeParam.absorbHP = destActorEx.absorbHP;
                            changeParam.maxHp = destActorEx.hpMax;
                            changeParam.hurtVal = prop.value;
                            changeParam.isHurt = prop.hurt;
                            changeParam.isCrit = firstDamage.crit;
                            changeParam.isQueuedShow = true;
                            changeParam.queueId = (int)destActorId;
                            changeParam.queuePriority = 0;
                            changeParam.isMultiAtk = false;
                            destActorEx.hp = mAtkInfo.battleAction.CreateChangeHpActionTree(parentEvt1,
                                changeParam, out newParentEvt);
                            parentEvt1 = newParentEvt;
                        }

                        ////处理怒气条
                        else if (prop.prop == (uint)Property.eType.ANGER)
                        {
                            destActorEx.anger = mAtkInfo.battleAction.CreateChangeAngerHudActionTree(parentEvt1, (int)destActorId, destActorEx.anger, prop.value, destActorEx.maxAnger, null);
                            SgnBeforeZero zero;
                            if (prop.hurt)
                            {
                                zero = SgnBeforeZero.Negetive;
                            }
                            else zero = SgnBeforeZero.Positive;
                            parentEvt1 = mAtkInfo.battleAction.CreateFlyWordAction(parentEvt1, (int)destActorId, "Fury-Blue", prop.value, true,
                                zero, BattleGlobal.flyWordStyle_Status, true, (int)destActorId, 100, FlyWorldGradientType.Buff, false, 0.0f);
                        }
                    }

                    parentEvt1.AddTriggeredAction(ea);
                }
            }

            return ea.GetEndEvent();
        }

        ////////////////////////////////////// 攻击者转向与移动

        private Action CreateChangeDirAndMoveActorActionForAttack(Event evt, UnitEX attackerUnitEx, string atkAnim, UnitEX[] unitArr, Skill skill, bool isCounterAtk)
        {
            // Builds the attacker's approach: a move action on evt, then a turn when the move
            // ends, and returns the turn so callers can continue after it. MovePlace 1 on a moving
            // skill goes to the first target's actor; everything else moves to a spot. Counter
            // attacks do not turn before moving.
            ChangeActorLookDirAction changeLookAc = null;
            MoveActorToSpotAction moveToSpotAc = null;
            MoveActorToActorAction moveToActorAc = null;

            bool destBySpot;

            if (skill.MovePlace == 1 && skill.MoveType != 4)
            {
                destBySpot = false;
            }
            else
            {
                destBySpot = true;
            }

            changeLookAc = new ChangeActorLookDirAction();
            changeLookAc.actorId = (int)attackerUnitEx.uid;
            switch (skill.MoveType)
            {
                // MoveType 1 is a fast move at speed 20, MoveType 3 an instant move with an
                // instant turn, and MoveType 2 a move that plays the skill's MoveAction. Other
                // values build no move action.
                case 1:
                    changeLookAc.isInstant = false;
                    if (destBySpot)
                    {
                        moveToSpotAc = new MoveActorToSpotAction();
                        moveToSpotAc.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Fast;
                        moveToSpotAc.actorMovingToSpotInfo.useMoveSpeed = true;
                        moveToSpotAc.actorMovingToSpotInfo.moveSpeedOrMoveTime = 20;

                        if (isCounterAtk)
                        {
                            moveToSpotAc.actorMovingToSpotInfo.changeDirBeforeMove = false;
                        }
                        else
                        {
                            moveToSpotAc.actorMovingToSpotInfo.changeDirBeforeMove = true;
                        }
                    }
                    else
                    {
                        moveToActorAc = new MoveActorToActorAction();
                        moveToActorAc.actorMovingToActorInfo.actorMoveMode = ActorMoveMode.Fast;
                        moveToActorAc.actorMovingToActorInfo.useMoveSpeed = true;
                        moveToActorAc.actorMovingToActorInfo.moveSpeedOrMoveTime = 20;

                        if (isCounterAtk)
                        {
                            moveToActorAc.actorMovingToActorInfo.changeDirBeforeMove = false;
                        }
                        else
                        {
                            moveToActorAc.actorMovingToActorInfo.changeDirBeforeMove = true;
                        }
                    }
                    break;

                case 3:
                    changeLookAc.isInstant = true;
                    if (destBySpot)
                    {
                        moveToSpotAc = new MoveActorToSpotAction();
                        moveToSpotAc.actorMovingToSpotInfo.actorMoveMode = ActorMoveMode.Instant;
                        moveToSpotAc.actorMovingToSpotInfo.useMoveSpeed = false;
                        moveToSpotAc.actorMovingToSpotInfo.moveSpeedOrMoveTime = 0;
                        moveToSpotAc.actorMovingToSpotInfo.changeDirBeforeMove = false;
                    }
                    else
                    {
                        moveToActorAc = new MoveActorToActorAction();
                        moveToActorAc.actorMovingToActorInfo.actorMoveMode = ActorMoveMode.Instant;
                        moveToActorAc.actorMovingToActorInfo.useMoveSpeed = false;
                        moveToActorAc.actorMovingToActorInfo.moveSpeedOrMoveTime = 0;
                        moveToActorAc.actorMovingToActorInfo.changeDirBeforeMove = false;
                    }
                    break;

                case 2:
                    changeLookAc.isInstant = false;
                    if (destBySpot)
                    {
                        moveToSpotAc = new MoveActorToSpotAndAnimAction();
                        MoveActorToSpotAndAnimAction mToSpotAndAcAc = moveToSpotAc as MoveActorToSpotAndAnimAction;
                        mToSpotAndAcAc.anim = skill.MoveAction;

                        if (isCounterAtk)
                        {
                            mToSpotAndAcAc.actorMovingToSpotInfo.changeDirBeforeMove = false;
                        }
                        else
                        {
                            mToSpotAndAcAc.actorMovingToSpotInfo.changeDirBeforeMove = true;
                        }
                    }
                    else
                    {
                        moveToActorAc = new MoveActorToActorAndAnimAction();
                        MoveActorToActorAndAnimAction mToActorAnAcAc = moveToActorAc as MoveActorToActorAndAnimAction;
                        mToActorAnAcAc.anim = skill.MoveAction;

                        if (isCounterAtk)
                        {
                            mToActorAnAcAc.actorMovingToActorInfo.changeDirBeforeMove = false;
                        }
                        else
                        {
                            mToActorAnAcAc.actorMovingToActorInfo.changeDirBeforeMove = true;
                        }
                    }
                    break;
            }

            // Spot moves aim at the first target's camp and position. Targets from the opposite
            // camp are excluded from collision and listed as hit actors; a self attacker against
            // enemies A and B excludes both.
            if (destBySpot)
            {
                moveToSpotAc.actorMovingToSpotInfo.moveActorId = (int)attackerUnitEx.uid;
                if (unitArr[0].isSelf)
                {
                    moveToSpotAc.actorMovingToSpotInfo.destSpotCamp = Camp.Self;
                }
                else
                {
                    moveToSpotAc.actorMovingToSpotInfo.destSpotCamp = Camp.Enemy;
                }
                moveToSpotAc.actorMovingToSpotInfo.destSpotIdx = unitArr[0].pos;

                moveToSpotAc.actorMovingToSpotInfo.isForAtk = true;
                moveToSpotAc.actorMovingToSpotInfo.atkAnim = atkAnim;

                moveToSpotAc.actorMovingToSpotInfo.shouldCheckCollide = true;
                foreach (UnitEX ue in unitArr)
                {
                    if ((!ue.isSelf && attackerUnitEx.isSelf) || (ue.isSelf && !attackerUnitEx.isSelf))
                    {
                        moveToSpotAc.actorMovingToSpotInfo.collideCheckExcludeActorIdDic.Add((int)ue.uid, 0);
                        moveToSpotAc.actorMovingToSpotInfo.hitActorIdList.Add((int)ue.uid);
                    }
                }
            }
            else
            {
                // Actor moves aim at the first target and exclude opposite-camp targets from
                // collision without listing hit actors.
                moveToActorAc.actorMovingToActorInfo.moveActorId = (int)attackerUnitEx.uid;
                moveToActorAc.actorMovingToActorInfo.destActorId = (int)unitArr[0].uid;

                moveToActorAc.actorMovingToActorInfo.isForAtk = true;
                moveToActorAc.actorMovingToActorInfo.atkAnim = atkAnim;

                moveToActorAc.actorMovingToActorInfo.shouldCheckCollide = true;
                foreach (UnitEX ue in unitArr)
                {
                    if ((!ue.isSelf && attackerUnitEx.isSelf) || (ue.isSelf && !attackerUnitEx.isSelf))
                    {
                        moveToActorAc.actorMovingToActorInfo.collideCheckExcludeActorIdDic.Add((int)ue.uid, 0);
                    }
                }
            }

            ChangeActorDirMode changeActorDirMode = new ChangeActorDirMode();
            // MovePlace 2 to 7 pick the spot mode and make the final turn face a camp's forward;
            // any other value turns toward the target actors.
            switch (skill.MovePlace)
            {
                case 2:
                    moveToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Verticle;
                    changeActorDirMode = ChangeActorDirMode.UseCampForward;
                    break;

                case 3:
                    moveToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Horizontal;
                    changeActorDirMode = ChangeActorDirMode.UseCampForward;
                    break;

                case 4:
                    moveToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Verticle;
                    changeActorDirMode = ChangeActorDirMode.UseCampForward;
                    break;

                case 5:
                    moveToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.Horizontal;
                    changeActorDirMode = ChangeActorDirMode.UseCampForward;
                    break;

                case 6:
                    moveToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.SceneCenter;//场景中心
                    changeActorDirMode = ChangeActorDirMode.UseCampForward;
                    break;

                case 7:
                    moveToSpotAc.actorMovingToSpotInfo.pointActorMoveTo = PointActorMoveTo.TeamCenter;
                    changeActorDirMode = ChangeActorDirMode.UseCampForward;
                    break;

                default:
                    changeActorDirMode = ChangeActorDirMode.UseActorId;
                    break;
            }

            if (destBySpot)
            {
               evt.AddTriggeredAction(moveToSpotAc);
            }
            else
            {
               evt.AddTriggeredAction(moveToActorAc);
            }

            Event meetParentActionEvt;
            if (destBySpot)
            {
                // Both the movement animation for MoveType 1 and the MoveEffect start when the
                // pre-move rotation ends, not when the move ends.
                meetParentActionEvt = moveToSpotAc.GetRotateEndBeforeMoveEvent();
            }
            else
            {
                meetParentActionEvt = moveToActorAc.GetRotateEndBeforeMoveEvent();
            }

            if (skill.MoveType == 1 && !string.IsNullOrEmpty(skill.MoveAction))
            {
                UnLoopAnimAction mv = new UnLoopAnimAction();

                mv.actorId = (int)attackerUnitEx.uid;
                mv.anim = skill.MoveAction;
                mv.isCross = false;
                meetParentActionEvt.AddTriggeredAction(mv);
            }

            if (!string.IsNullOrEmpty(BattleGlobal.effectNameAndResNameDic[skill.MoveEffect]))
            {
                BattleAction.CreateActorEffectActionTree(meetParentActionEvt, skill.MoveEffect, (int)attackerUnitEx.uid, 0, false);
                BattlePlayer.RecordEffectAssetId(skill.MoveEffect);
            }
            changeLookAc.changeActorDirMode = changeActorDirMode;
            switch (changeActorDirMode)
            {
                // All targets are added, then if any target is from the opposite camp, the
                // attacker's own-camp targets are removed. A self attacker hitting enemy A and
                // ally B ends facing A only.
                case ChangeActorDirMode.UseActorId:
                    List<UnitEX> list = new List<UnitEX>();
                    if (destBySpot)
                    {
                        foreach (UnitEX unitEx in unitArr)
                        {
                            list.Add(unitEx);
                            changeLookAc.destActorIdList.Add((int)unitEx.uid);
                        }
                    }
                    else
                    {
                        foreach (UnitEX unitEx in unitArr)
                        {
                            list.Add(unitEx);
                            changeLookAc.destActorIdList.Add((int)unitEx.uid);
                        }
                    }

                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        if (attackerUnitEx.isSelf && !list[i].isSelf)
                        {
                            for (int j = list.Count - 1; j >= 0; j--)
                            {
                                if (list[j].isSelf)
                                {
                                    changeLookAc.destActorIdList.Remove((int)list[j].uid);
                                }
                            }
                        }

                        if (!attackerUnitEx.isSelf && list[i].isSelf)
                        {
                            for (int j = list.Count - 1; j >= 0; j--)
                            {
                                if (!list[j].isSelf)
                                {
                                    changeLookAc.destActorIdList.Remove((int)list[j].uid);
                                }
                            }
                        }
                    }
                    break;

                case ChangeActorDirMode.UseCampForward:
                    // The turn uses the forward of the camp opposite to the first target's camp:
                    // Enemy when that target is own, Self otherwise.
                    if (unitArr[0].isSelf)
                    {
                        changeLookAc.campThatUsedItsForward = Camp.Enemy;
                    }
                    else
                    {
                        changeLookAc.campThatUsedItsForward = Camp.Self;
                    }
                    break;
            }

            if (destBySpot)
            {
                moveToSpotAc.GetEndEvent().AddTriggeredAction(changeLookAc);
            }
            else
            {
                moveToActorAc.GetEndEvent().AddTriggeredAction(changeLookAc);
            }

            return changeLookAc;
        }

        /// <summary>
        /// Plays the attacker's sub-effects that have no destination and are not fixed to a scene
        /// position, each scheduled from rootEvt with its triggerTime. Each sub-effect's end
        /// triggers the returned EmptyAction. hasDestEffect is set when any sub-effect has a
        /// destination. The effect sound is added only when none has one, because the projectile
        /// builder adds it otherwise.
        /// </summary>
        private Action CreateActorEffectActionTreeExcludeDestEffect(Event rootEvt, string actorEffectId, int actorId, out bool hasDestEffect)
        {
            ActorEffectCfg actorEffectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);
            ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = actorEffectCfg.subEffectInfoArr;

            EmptyAction ea = new EmptyAction();
            rootEvt.AddTriggeredAction(ea);
            hasDestEffect = false;

            foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
            {
                if (subEffectInfo.effectDestConfig.hasDest)
                {
                    hasDestEffect = true;
                }
                else
                {
                    if (!subEffectInfo.effectStartConfig.isFixedScenePositionMode)
                    {
                        EffectAction ac = new EffectAction();
                        ac.effectId = subEffectInfo.subEffectAssetId;
                        ac.battleEffectInfo.actorId = actorId;
                        ac.battleEffectInfo.destActorId = 0;
                        ac.battleEffectInfo.effectStartCfg = subEffectInfo.effectStartConfig;
                        ac.battleEffectInfo.effectDestCfg = subEffectInfo.effectDestConfig;
                        rootEvt.AddTriggeredAction(ac, subEffectInfo.effectStartConfig.triggerTime, true);
                        ac.GetEndEvent().AddTriggeredAction(ea);
                    }
                }
            }

            if (!hasDestEffect)
            {
                PlayEffectSoundAction dummy = new PlayEffectSoundAction();
                dummy.bigEffectId = actorEffectId;
                rootEvt.AddTriggeredAction(dummy);
            }


            return ea;
        }

        /// <summary>
        /// Builds one target's projectile sub-effects and returns attack id to end event. A
        /// duplicate attackId makes Dictionary.Add throw. With the gate actions, action 1 goes at
        /// the triggerTime of the attack-id-1 projectile, or at once if none. Each projectile is
        /// scheduled from action 2's end using triggerTime minus that time: 0.5 and 0.8 become 0
        /// and 0.3.
        /// </summary>
        private Dictionary<int, Event> CreateActorDestEffectActionTree(Event rootEvt, string actorEffectId, int actorId, int destActorId, Action beforeSendBulletGobalEventAction1, Action beforeSendBulletGobalEventAction2)
        {
            Dictionary<int, Event> attackIdWithCorrespondingDestEffectEndEvtDic = new Dictionary<int, Event>();

            ActorEffectCfg actorEffectCfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);
            ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = actorEffectCfg.subEffectInfoArr;

            EffectAction ac;

            bool continueSendBulletByGlobalEvent;
            if (beforeSendBulletGobalEventAction1 != null && beforeSendBulletGobalEventAction2 != null)
            {
                continueSendBulletByGlobalEvent = true;
            }
            else
            {
                continueSendBulletByGlobalEvent = false;
            }

            float beforeSendBulletGobalEventAction1Time = 0;
            if (continueSendBulletByGlobalEvent)
            {
                bool find = false;
                foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
                {
                    if (subEffectInfo.effectDestConfig.hasDest && !subEffectInfo.effectStartConfig.isFixedScenePositionMode && 
                        subEffectInfo.effectDestConfig.attackId == 1)
                    {
                        beforeSendBulletGobalEventAction1Time = subEffectInfo.effectStartConfig.triggerTime;
                        rootEvt.AddTriggeredAction(beforeSendBulletGobalEventAction1, subEffectInfo.effectStartConfig.triggerTime, true);
                        find = true;
                        break;
                    }
                }

                if (!find)
                {
                    beforeSendBulletGobalEventAction1Time = 0f;
                    rootEvt.AddTriggeredAction(beforeSendBulletGobalEventAction1);
                }
            }
       
            foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
            {
                if (subEffectInfo.effectDestConfig.hasDest && !subEffectInfo.effectStartConfig.isFixedScenePositionMode)
                {
                    ac = new EffectAction();
                    ac.effectId = subEffectInfo.subEffectAssetId;
                    ac.battleEffectInfo.actorId = actorId;
                    ac.battleEffectInfo.destActorId = destActorId;
                    ac.battleEffectInfo.effectStartCfg = subEffectInfo.effectStartConfig;
                    ac.battleEffectInfo.effectDestCfg = subEffectInfo.effectDestConfig;
                    if (continueSendBulletByGlobalEvent)
                    {
                        beforeSendBulletGobalEventAction2.GetEndEvent().AddTriggeredAction(ac, subEffectInfo.effectStartConfig.triggerTime - beforeSendBulletGobalEventAction1Time, true);
                    }
                    else
                    {
                        rootEvt.AddTriggeredAction(ac, subEffectInfo.effectStartConfig.triggerTime, true);
                    }
                    // Hit i of GenerateActionTree reads key i + 1, so the config must contain one
                    // projectile per hit index.
                    attackIdWithCorrespondingDestEffectEndEvtDic.Add(ac.battleEffectInfo.effectDestCfg.attackId, ac.GetEndEvent());
                }
            }

            // The effect sound starts with the projectiles: from the second gate action's end when
            // gated, otherwise from the root event.
            PlayEffectSoundAction dummy = new PlayEffectSoundAction();
            dummy.bigEffectId = actorEffectId;
            if (continueSendBulletByGlobalEvent)
            {
                beforeSendBulletGobalEventAction2.GetEndEvent().AddTriggeredAction(dummy);
            }
            else
            {
                rootEvt.AddTriggeredAction(dummy);
            }

            return attackIdWithCorrespondingDestEffectEndEvtDic;
        }

        private bool CheckTriggerTenacity(int skillElemId)
        {
            SkillElement skillElem = DBStore.instance.getSkillElement(skillElemId);
            // True only for BigType 7 with SmallType 1; the caller uses the element's ActionEffect
            // as the effect to play.
            if (skillElem.BigType == 7 && skillElem.SmallType == 1)//小类型为坚不可摧
            {
                return true;

            }
            return false;
        }

        /// <summary>
        /// Returns the first property whose id matches, in list order, or null when none does.
        /// </summary>
        private Property FindProperty(List<Property> props, Property.eType type)
        {
            foreach (Property prop in props)
            {
                if (prop.prop == (uint)type)
                {
                    return prop;
                }
            }

            return null;
        }

        /// <summary>
        /// True when any damage entry in the list holds at least one property of the given type.
        /// </summary>
        private bool HasProperty(List<Damage> damageList, Property.eType type)
        {
            foreach (Damage d in damageList)
            {
                Property prop = FindProperty(d.props, type);
                if (prop != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 按目标整理一次攻击的伤害列表，没有伤害的目标补一条格挡记录
        /// </summary>
        /// <param name="atk"></param>
        /// <param name="damageResult"></param>
        private void AnalyzeDestUnitDamageListDic(Attack atk, out Dictionary<uint, List<Damage>> damageResult)
        {
            // Each target first gets an empty list. A guarded unit's key is removed and its
            // guarder gets a fresh empty list. Damages for units outside the targets add new keys.
            // Targets {5, 6} with 6 guarded by 8 and damage only for 5 give {5: [damage], 8:
            // [GUARD]}.
            damageResult = new System.Collections.Generic.Dictionary<uint, System.Collections.Generic.List<Damage>>();
            List<Damage> dList;

            foreach (uint id in atk.targets)
            {
                // Duplicate target ids make Dictionary.Add throw.
                damageResult.Add(id, new System.Collections.Generic.List<SanGuo.Battle.Damage>());
            }

            foreach (Guard guard in atk.guards)
            {
                damageResult.Remove(guard.unit);
                damageResult[guard.guarder] = new System.Collections.Generic.List<SanGuo.Battle.Damage>();
            }

            System.Collections.Generic.List<Damage> dmgList = atk.damages;
            foreach (Damage dmg in dmgList)
            {
                if (damageResult.ContainsKey(dmg.unit))
                {
                    dList = damageResult[dmg.unit];
                    dList.Add(dmg);
                }
                else
                {
                    dList = new System.Collections.Generic.List<Damage>();
                    dList.Add(dmg);
                    damageResult.Add(dmg.unit, dList);
                }
            }

            Damage targetMissDmg;
            foreach (System.Collections.Generic.KeyValuePair<uint, System.Collections.Generic.List<Damage>> kvp in damageResult)
            {
                dList = kvp.Value;
                // A unit left without damage gets a placeholder GUARD entry with NORMAL status, so
                // every list has at least one entry for callers that read its first item.
                if (dList.Count == 0)
                {
                    targetMissDmg = new Damage();
                    targetMissDmg.unit = kvp.Key;
                    targetMissDmg.type = Damage.eType.GUARD;
                    targetMissDmg.status = Status.NORMAL;
                    targetMissDmg.crit = false;
                    dList.Add(targetMissDmg);//受击者做出对应的响应动作
                }
            }
        }
    }
}
