/*
 * Base of the builders that turn one action of a battle report into scene and HUD actions
 * (BattleAtk for attacks, HpAngerCheckAction for checks). The Create… helpers hang small action
 * chains under a parent event: a change of hp or anger updates the unit's bar and flies its
 * figure, buff changes set or clear buff icons, a death fades the actor out, a rebirth brings it
 * back, and actor effects play the sub-effects an effect's config lists. The hp and anger helpers
 * return the unit's new value, which the caller keeps on its UnitEX.
 */
using System.Collections.Generic;
using SanGuo.Battle;
using UnityEngine;

namespace Battle
{
    public abstract class BattleAction
    {
        /// <summary>
        /// What a buff change did to a unit's stance: stunned (dizzy) or guarding, started or
        /// ended.
        /// </summary>
        public enum DizzyStatus
        {
            none,
            attachDizzy,
            dettachDizzy,
            attachGuard,
            dettachGuard,
        }

        /// <summary>
        /// Name parts of the buff effects that stun or guard a unit.
        /// </summary>
        public const string kDizzyEffectKey = "Dizzy";
        public const string kGuardEffectKey = "Guard";

        protected Dictionary<uint, UnitEX> mUnitDic;

        /// <summary>
        /// Set while the battle skips to its end: the actions then show no slow-motion.
        /// </summary>
        public bool isInJumpToEndMode;

        public UnitEX GetUnitByID(uint uid)
        {
            UnitEX unit;
            if (mUnitDic != null && mUnitDic.TryGetValue(uid, out unit))
            {
                return unit;
            }
            Debug.LogError("unit not found: " + uid);
            return null;
        }

        /// <summary>
        /// A killing blow on an enemy unit that was the last of its side plays in slow motion.
        /// </summary>
        public bool IsWillPlayKillSlowEffect(UnitEX unitEx)
        {
            if (isInJumpToEndMode || unitEx == null || unitEx.isSelf || mUnitDic == null)
            {
                return false;
            }
            foreach (UnitEX other in mUnitDic.Values)
            {
                if (other != unitEx && !other.isSelf && !other.isDead)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Plays the sub-effects of an actor effect (those not fixed to the scene) on actorId
        /// from rootEvt, each after its trigger time. endEvt fires when they have all started,
        /// finishEvt when they are all over. An effect without a config plays nothing.
        /// </summary>
        public static EffectEvtGrp CreateActorEffectActionTree(Event rootEvt, string actorEffectId, int actorId, int destActorId, bool isForever)
        {
            EmptyAction startedAc = new EmptyAction();
            EmptyAction finishedAc = new EmptyAction();
            rootEvt.AddTriggeredAction(startedAc);
            rootEvt.AddTriggeredAction(finishedAc);
            ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = GetSubEffects(actorEffectId);
            if (subEffectInfoArr != null)
            {
                foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
                {
                    if (subEffectInfo.effectStartConfig.isFixedScenePositionMode)
                    {
                        continue;
                    }
                    EffectAction ac = new EffectAction();
                    ac.effectId = subEffectInfo.subEffectAssetId;
                    ac.battleEffectInfo.actorId = actorId;
                    ac.battleEffectInfo.destActorId = destActorId;
                    ac.battleEffectInfo.effectStartCfg = subEffectInfo.effectStartConfig;
                    ac.battleEffectInfo.effectDestCfg = subEffectInfo.effectDestConfig;
                    rootEvt.AddTriggeredAction(ac, subEffectInfo.effectStartConfig.triggerTime, true);
                    ac.GetStartEvent().AddTriggeredAction(startedAc);
                    ac.GetEndEvent().AddTriggeredAction(finishedAc);
                    if (isForever || subEffectInfo.effectStartConfig.isForever)
                    {
                        ForeverActorEffectIdRecorder.Instance.Record(actorId, actorEffectId);
                    }
                }
                PlayEffectSoundAction sound = new PlayEffectSoundAction();
                sound.bigEffectId = actorEffectId;
                rootEvt.AddTriggeredAction(sound);
            }
            return new EffectEvtGrp(startedAc.GetEndEvent(), finishedAc.GetEndEvent());
        }

        /// <summary>
        /// Stops every sub-effect of an actor effect on actorId; returns the event after which
        /// they are stopped.
        /// </summary>
        public static Event CreateStopActorEffectActionTree(Event rootEvt, int actorId, string actorEffectId)
        {
            EmptyAction firstAc = new EmptyAction();
            rootEvt.AddTriggeredAction(firstAc);
            ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = GetSubEffects(actorEffectId);
            if (subEffectInfoArr != null)
            {
                foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
                {
                    StopEffectAction stopEffectAc = new StopEffectAction();
                    stopEffectAc.actorId = actorId;
                    stopEffectAc.effectId = subEffectInfo.subEffectAssetId;
                    firstAc.GetEndEvent().AddTriggeredAction(stopEffectAc);
                }
            }
            return firstAc.GetEndEvent();
        }

        private static ActorEffectCfg.SubEffectInfo[] GetSubEffects(string actorEffectId)
        {
            if (string.IsNullOrEmpty(actorEffectId))
            {
                return null;
            }
            ActorEffectCfg cfg = ActorEffectCfgMgr.Instance.GetActorEffectCfg(actorEffectId);
            return cfg != null ? cfg.subEffectInfoArr : null;
        }

        /// <summary>
        /// Plays a hit effect fixed to the scene, at the centre of camp; hitDelay is the time
        /// until its first sub-effect starts.
        /// </summary>
        public EffectEvtGrp CreateSceneHittingEffectActionTree(Event rootEvt, string actorEffectId, Camp camp, int targetId, out float hitDelay)
        {
            hitDelay = 0f;
            EmptyAction startedAc = new EmptyAction();
            EmptyAction finishedAc = new EmptyAction();
            rootEvt.AddTriggeredAction(startedAc);
            rootEvt.AddTriggeredAction(finishedAc);
            ActorEffectCfg.SubEffectInfo[] subEffectInfoArr = GetSubEffects(actorEffectId);
            if (subEffectInfoArr != null)
            {
                bool first = true;
                foreach (ActorEffectCfg.SubEffectInfo subEffectInfo in subEffectInfoArr)
                {
                    EffectAction ac = new EffectAction();
                    ac.effectId = subEffectInfo.subEffectAssetId;
                    ac.battleEffectInfo.actorId = targetId;
                    ac.battleEffectInfo.destCamp = camp;
                    ac.battleEffectInfo.effectStartCfg = subEffectInfo.effectStartConfig;
                    ac.battleEffectInfo.effectDestCfg = subEffectInfo.effectDestConfig;
                    float triggerTime = subEffectInfo.effectStartConfig.triggerTime;
                    hitDelay = first ? triggerTime : Mathf.Min(hitDelay, triggerTime);
                    first = false;
                    rootEvt.AddTriggeredAction(ac, triggerTime, true);
                    ac.GetStartEvent().AddTriggeredAction(startedAc);
                    ac.GetEndEvent().AddTriggeredAction(finishedAc);
                }
            }
            return new EffectEvtGrp(startedAc.GetEndEvent(), finishedAc.GetEndEvent());
        }

        /// <summary>
        /// Shows a change of hp: the bar moves to the new value and the figure flies (crit and
        /// parry styles for those hits). Returns the new hp, kept between 0 and the maximum.
        /// </summary>
        public int CreateChangeHpActionTree(Event rootEvt, ChangeHpParam param, out Event newParentEvt)
        {
            int delta = param.isHurt ? -Mathf.Abs(param.hurtVal) : Mathf.Abs(param.hurtVal);
            int newHp = Mathf.Clamp(param.originHp + delta, 0, param.maxHp);

            ChangeBloodAction bloodAc = new ChangeBloodAction();
            bloodAc.actorId = param.actorId;
            bloodAc.percent = param.maxHp > 0 ? (float)newHp / param.maxHp : 0f;
            bloodAc.HPAbsorbPercent = param.maxHp > 0 ? (float)param.absorbHP / param.maxHp : 0f;
            bloodAc.hasEffect = param.isHurt;
            rootEvt.AddTriggeredAction(bloodAc);

            ShowFigureAction figureAc = new ShowFigureAction();
            figureAc.actorId = param.actorId;
            figureAc.figure = Mathf.Abs(param.hurtVal);
            figureAc.figurePrefix = (param.isHurt ? "Hurt" : "Cure") + (param.isCrit ? "Crit" : string.Empty);
            figureAc.sgnBeforeZero = param.isHurt ? SgnBeforeZero.Negetive : SgnBeforeZero.Positive;
            figureAc.flyWordStyle = param.isCrit ? (param.isHurt ? BattleGlobal.flyWordStyle_critHurtHp : BattleGlobal.flyWordStyle_critBloodHp)
                                                 : (param.isHurt ? BattleGlobal.flyWordStyle_normalHurtHp : BattleGlobal.flyWordStyle_normalBloodHp);
            figureAc.isQueuedShow = param.isQueuedShow;
            figureAc.queueId = param.queueId;
            figureAc.queuePriority = param.queuePriority;
            rootEvt.AddTriggeredAction(figureAc);

            newParentEvt = bloodAc.GetEndEvent();
            return newHp;
        }

        /// <summary>
        /// Moves a unit's hp bar from originHp by deltaHp at once; returns the new hp.
        /// </summary>
        public int CreateChangeBloodHudAction(Event rootEvt, int actorId, int originHp, int maxHp, int deltaHp, int absorbHp)
        {
            int newHp = Mathf.Clamp(originHp + deltaHp, 0, maxHp);
            ChangeBloodAction bloodAc = new ChangeBloodAction();
            bloodAc.actorId = actorId;
            bloodAc.percent = maxHp > 0 ? (float)newHp / maxHp : 0f;
            bloodAc.HPAbsorbPercent = maxHp > 0 ? (float)absorbHp / maxHp : 0f;
            rootEvt.AddTriggeredAction(bloodAc);
            return newHp;
        }

        /// <summary>
        /// Moves a unit's anger bar by delta, kept between 0 and maxAnger; returns the new anger.
        /// With paramEndEvent, its endEvt is the event after both the bar change and its
        /// anotherParentEvt.
        /// </summary>
        public int CreateChangeAngerHudActionTree(Event rootEvt, int actorId, int curAnger, int delta, int maxAnger, InOutParamEndEvent paramEndEvent)
        {
            int newAnger = Mathf.Clamp(curAnger + delta, 0, maxAnger);
            ChangeAngerAction angerAc = new ChangeAngerAction();
            angerAc.actorId = actorId;
            angerAc.unitEx = GetUnitByID((uint)actorId);
            angerAc.angerCount = newAnger;
            angerAc.angerPercent = maxAnger > 0 ? (float)newAnger / maxAnger : 0f;
            angerAc.effect = delta > 0;
            angerAc.showAngerSkillReadyEffect = angerAc.unitEx != null && angerAc.unitEx.isSelf
                                                && newAnger >= angerAc.unitEx.minAngerForAngerSkill && curAnger < angerAc.unitEx.minAngerForAngerSkill;
            rootEvt.AddTriggeredAction(angerAc);
            if (paramEndEvent != null)
            {
                EmptyAction joinAc = new EmptyAction();
                angerAc.GetEndEvent().AddTriggeredAction(joinAc);
                if (paramEndEvent.anotherParentEvt != null)
                {
                    paramEndEvent.anotherParentEvt.AddTriggeredAction(joinAc);
                }
                paramEndEvent.endEvt = joinAc.GetEndEvent();
            }
            return newAnger;
        }

        /// <summary>
        /// Flies a word with a figure over an actor after delay seconds; returns the event after
        /// it has been shown.
        /// </summary>
        public Event CreateFlyWordAction(Event rootEvt, int actorId, string preWordId, int figure, bool showSgn, SgnBeforeZero sgnBeforeZero,
                                         string flyWordStyle, bool isQueuedShow, int queueId, int queuePriority,
                                         FlyWorldGradientType gradientType, bool showPercent, float delay)
        {
            ShowFigureAction figureAc = new ShowFigureAction();
            figureAc.actorId = actorId;
            figureAc.preWordId = preWordId;
            figureAc.figure = figure;
            figureAc.showSgn = showSgn;
            figureAc.sgnBeforeZero = sgnBeforeZero;
            figureAc.flyWordStyle = flyWordStyle;
            figureAc.isQueuedShow = isQueuedShow;
            figureAc.queueId = queueId;
            figureAc.queuePriority = queuePriority;
            figureAc.gradientColorType = gradientType;
            figureAc.showPercent = showPercent;
            if (delay > 0f)
            {
                rootEvt.AddTriggeredAction(figureAc, delay, true);
            }
            else
            {
                rootEvt.AddTriggeredAction(figureAc);
            }
            return figureAc.GetEndEvent();
        }

        /// <summary>
        /// Sets the buff icons of a unit for each attached or detached buff and keeps its buff
        /// list for the tooltip. status tells whether a stun or a guard started or ended, read
        /// from the effect name of the buff's skill element.
        /// </summary>
        public Event CreateBuffChangeActionTree(Event rootEvt, int actorId, List<BuffChange> buffs, out DizzyStatus status)
        {
            status = DizzyStatus.none;
            EmptyAction endAc = new EmptyAction();
            rootEvt.AddTriggeredAction(endAc);
            if (buffs == null)
            {
                return endAc.GetEndEvent();
            }
            foreach (BuffChange bc in buffs)
            {
                if (bc.type == BuffChange.eType.ATTACH && bc.attach != null)
                {
                    AddBuffIcon(rootEvt, endAc, actorId, bc.attach.buff, true);
                    status = StatusOfBuff(bc.attach.buff, true, status);
                }
                else if (bc.type == BuffChange.eType.DETACH && bc.detach != null)
                {
                    foreach (uint buff in bc.detach.buffs)
                    {
                        AddBuffIcon(rootEvt, endAc, actorId, buff, false);
                        status = StatusOfBuff(buff, false, status);
                    }
                }
            }
            return endAc.GetEndEvent();
        }

        private static void AddBuffIcon(Event rootEvt, EmptyAction endAc, int actorId, uint buff, bool active)
        {
            if (active)
            {
                BattleTipsMgr.Instance.AddBuff((uint)actorId, buff);
            }
            else
            {
                BattleTipsMgr.Instance.RemoveBuff((uint)actorId, buff);
            }
            if (!SanGuo.DB.DBStore.instance.BuffListDic().ContainsKey((int)buff))
            {
                return;
            }
            string icon = SanGuo.DB.DBStore.instance.getBuffList((int)buff).BuffIcon;
            if (string.IsNullOrEmpty(icon))
            {
                return;
            }
            SetBuffIconActiveAction iconAc = new SetBuffIconActiveAction();
            iconAc.actorId = actorId;
            iconAc.iconId = icon;
            iconAc.active = active;
            rootEvt.AddTriggeredAction(iconAc);
            iconAc.GetEndEvent().AddTriggeredAction(endAc);
        }

        private static DizzyStatus StatusOfBuff(uint buff, bool attach, DizzyStatus current)
        {
            if (!SanGuo.DB.DBStore.instance.SkillElementDic().ContainsKey((int)buff))
            {
                return current;
            }
            string effect = SanGuo.DB.DBStore.instance.getSkillElement((int)buff).BuffEffect;
            if (string.IsNullOrEmpty(effect))
            {
                return current;
            }
            if (effect.Contains(kDizzyEffectKey))
            {
                return attach ? DizzyStatus.attachDizzy : DizzyStatus.dettachDizzy;
            }
            if (effect.Contains(kGuardEffectKey))
            {
                return attach ? DizzyStatus.attachGuard : DizzyStatus.dettachGuard;
            }
            return current;
        }

        /// <summary>
        /// After statusAc, a dead unit's bar goes, its buff icons are cleared and it fades out
        /// over fadeTime; returns the event after it is gone.
        /// </summary>
        public Event CreateActorDieActionTree(Event rootEvt, int actorId, Action statusAc, float fadeTime)
        {
            ClearBuffIconAction clearAc = new ClearBuffIconAction();
            clearAc.actorId = actorId;
            rootEvt.AddTriggeredAction(clearAc);

            ChangeActorAlphaAction fadeAc = new ChangeActorAlphaAction();
            fadeAc.actorId = actorId;
            fadeAc.destAlpha = 0f;
            fadeAc.timeSpan = fadeTime;
            rootEvt.AddTriggeredAction(fadeAc);

            ChangeActorToDieStatusAction dieAc = new ChangeActorToDieStatusAction();
            dieAc.actorId = actorId;
            fadeAc.GetEndEvent().AddTriggeredAction(dieAc);
            return dieAc.GetEndEvent();
        }

        /// <summary>
        /// A unit comes back with rebirth.hp: it shows again at full alpha and its bar moves to
        /// the new hp; returns the event after that.
        /// </summary>
        public Event CreateRebirthActionTree(Event rootEvt, int actorId, Rebirth rebirth)
        {
            UnitEX unit = GetUnitByID((uint)actorId);
            int hp = rebirth != null ? (int)rebirth.hp : 0;
            ChangeActorAlphaAction showAc = new ChangeActorAlphaAction();
            showAc.actorId = actorId;
            showAc.destAlpha = 1f;
            showAc.timeSpan = 0f;
            rootEvt.AddTriggeredAction(showAc);
            if (unit == null)
            {
                return showAc.GetEndEvent();
            }
            unit.isDead = false;
            unit.hp = CreateChangeBloodHudAction(showAc.GetEndEvent(), actorId, 0, unit.hpMax, hp, unit.absorbHP);
            EmptyAction endAc = new EmptyAction();
            showAc.GetEndEvent().AddTriggeredAction(endAc);
            return endAc.GetEndEvent();
        }
    }
}
