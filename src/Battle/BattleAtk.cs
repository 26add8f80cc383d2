/*
 * Turns one unit's turn, given as a list of Attack records, into a chain of battle actions hung
 * off an Event. GenerateActionTree first groups the list with CollectWholeAttackInfo, which builds
 * one AttackInfo per non-effect attack through CollectAtkInfo. It then hands the result to the
 * pre, whole and post attack stages in that order, each starting from the event the previous one
 * returned. While collecting, CollectAtkInfo also writes shared static state: HUD restraint icons,
 * BattleCameraWay flags, SceneInfoAction kill-guide flags and the attacker's brave flag. Any
 * exception during this work is logged and the original root event is returned.
 */
using SanGuo.Battle;
using System.Linq;
using SanGuo.DB;
using UnityEngine;
using System.Collections.Generic;
using System;
using SanGuo;

namespace Battle
{
    /// <summary>
    /// Per-attack data shared by the stage builders; CollectAtkInfo fills every field except
    /// unitDic, nestedAtkList and isLastCounterAtk, which CollectWholeAttackInfo sets.
    /// </summary>
    public class AttackInfo
    {
        public BattleAction battleAction;
        public Dictionary<uint, UnitEX> unitDic;
        public Attack atk;
        public UnitEX attackerUnit;
        /// <summary>
        /// Keyed by unit id, and every list holds at least one Damage, because
        /// AnalyzeDestUnitDamageListDic adds a Miss entry for units that took nothing.
        /// </summary>
        public Dictionary<uint, List<Damage>> destUnitDamageListDic;
        public int destUnitCount;
        /// <summary>
        /// Same units as the keys of destUnitDamageListDic, in that dictionary's enumeration order.
        /// </summary>
        public UnitEX[] destUnitExArr;
        public int skillId;
        public Skill skill;
        public Dictionary<uint, List<PassiveEffect>> passiveEffectListDic;
        /// <summary>
        /// True only for self-side attackers that are neither CounterAttack nor EffectAttack, when
        /// no battle camera id is set and the skill has a camera for this target count; it then
        /// either is forced on or wins a random roll.
        /// </summary>
        public bool specialCamera;
        /// <summary>
        /// Empty actions that stages chain as named sync points; the keys come in start/end pairs,
        /// e.g. 70 is the end of the buff-refresh pair and 80 the start of the special-position
        /// move.
        /// </summary>
        public Dictionary<int, EmptyAction> globalEvtActionDic;
        public int camId;
        public uint braveSkillElemId;
        /// <summary>
        /// EffectAttack entries that directly follow this attack in the turn list; null for attack
        /// types that do not collect them.
        /// </summary>
        public List<Attack> nestedAtkList;
        /// <summary>
        /// Set on exactly one CounterAttack per turn, the last one in the list.
        /// </summary>
        public bool isLastCounterAtk;
    }

    public class BattleAtk : BattleAction
    {
        /// <summary>
        /// Cleared at the start of every GenerateActionTree call.
        /// </summary>
        public static Dictionary<int, int> Doanger = new Dictionary<int, int>();
        private enum HarmType
        {
            Normal,
            Crit,
            Die,
        }
        /// <summary>
        /// Set again on every GenerateActionTree call: true when the turn's first collected skill
        /// has SkillType 3, and ReleaseLittleWrathText then holds that skill.
        /// </summary>
        public static  bool ReleaseLittleWrath=false;
        public static Skill ReleaseLittleWrathText;
        public static bool ReleaseLittleWrathLeft; //true 左边出发

        /// <summary>
        /// atkList must be non-empty, because atkList[0] becomes firstAtk even when it is an
        /// EffectAttack. Example: [MainAttack, EffectAttack, EffectAttack, CounterAttack,
        /// EffectAttack] yields two AttackInfos. The MainAttack gets the two following effects as
        /// nestedAtkList, the CounterAttack gets null and is flagged last, and the trailing
        /// EffectAttack appears in neither.
        /// </summary>
        private WholeAttackInfo CollectWholeAttackInfo(List<Attack> atkList, Dictionary<uint, UnitEX> unitDic)
        {
            WholeAttackInfo wholeAtkInfo = new WholeAttackInfo();
            wholeAtkInfo.battleAction = this;
            wholeAtkInfo.unitDic = unitDic;
            wholeAtkInfo.firstAtk = atkList[0];
            wholeAtkInfo.firstAttackerUnit = GetUnitByID(wholeAtkInfo.firstAtk.attacker);
            wholeAtkInfo.atkInfoList = new List<AttackInfo>(atkList.Count);
            wholeAtkInfo.hasSpecialCam = false;
            AttackInfo atkInfo;
            AttackInfo lastCounterAtkInfo = null;
            for (int i = 0; i < atkList.Count; ++i)
            {
                // Effect attacks never get their own AttackInfo; they only appear inside the
                // nestedAtkList of an earlier attack.
                if (atkList[i].type == Attack.eType.EffectAttack)
                {
                    continue;
                }
                atkInfo = CollectAtkInfo(atkList[i]);
                atkInfo.unitDic = unitDic;
                if (atkInfo.specialCamera) { wholeAtkInfo.hasSpecialCam = true; }

                // The inner loop stops at the first non-effect attack, so only an unbroken run of
                // EffectAttack entries right after i is nested.
                if (atkList[i].type == Attack.eType.Counter
                    || atkList[i].type == Attack.eType.MainAttack
                    || atkList[i].type == Attack.eType.Brave
                    || atkList[i].type == Attack.eType.ResetAttack
                    || atkList[i].type == Attack.eType.ChainMainAttack)
                {
                    atkInfo.nestedAtkList = new List<Attack>();
                    for (int j = i + 1
                    ; j < atkList.Count
                    ; ++j)
                    {
                        if (atkList[j].type == Attack.eType.EffectAttack)
                        {
                            atkInfo.nestedAtkList.Add(atkList[j]);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    atkInfo.nestedAtkList = null;
                    // Every CounterAttack starts as not-last; the variable ends up holding the
                    // final one, which is flagged after the loop.
                    if (atkList[i].type == Attack.eType.CounterAttack)
                    {
                        atkInfo.isLastCounterAtk = false;
                        lastCounterAtkInfo = atkInfo;
                    }
                }
                wholeAtkInfo.atkInfoList.Add(atkInfo);
            }
            if (lastCounterAtkInfo != null)
            {
                lastCounterAtkInfo.isLastCounterAtk = true;
            }

            return wholeAtkInfo;
        }

        /// <summary>
        /// Besides building the AttackInfo, this refreshes the HUD restraint icons and may set
        /// BattleCameraWay and SceneInfoAction flags as side effects. It throws when the attack
        /// hits no unit or its skill is missing, and GenerateActionTree catches either throw.
        /// </summary>
        private AttackInfo CollectAtkInfo(Attack atk)
        {
            HarmType harmT = HarmType.Normal;
            if (InterCmdCtrl.sInstance != null && InterCmdCtrl.sInstance.mBattleHudSys != null)
            {

                // Lookup of damaged unit ids; only presence matters, so a later damage for the
                // same unit overwrites an earlier one harmlessly.
                Dictionary<uint, Damage> tables = new Dictionary<uint, Damage>();
                for (int i = 0; i < atk.damages.Count; i++)
                {
                    tables[atk.damages[i].unit] = atk.damages[i];
                }
                foreach (BloodAngryPart item in InterCmdCtrl.sInstance.mBattleHudSys.pBloodAngryPartDic.Values)
                {
                    if (tables.ContainsKey(item.intkey))
                    {
                        // A HUD part whose id and the attacker id are both below 100, or both
                        // above 100, shows no restraint. An id equal to 100 matches neither test
                        // and falls through to the restraint branch.
                        if (item.intkey < 100 && atk.attacker < 100)
                        {
                            item.ShowArmsBattle(BloodArms.BloodArmsRestraint.Null);
                        }
                        else if (item.intkey > 100 && atk.attacker > 100)
                        {
                            item.ShowArmsBattle(BloodArms.BloodArmsRestraint.Null);
                        }
                        else
                        {
                            // Example: a HUD part with intkey 5 hit by attacker 105 shows the
                            // restraint that GetRestraint returns for the attacker's armsid.
                            Unit attacker = InterCmdCtrl.sInstance.GetUnitFormId(atk.attacker);

                            item.ShowArmsBattle(item.GetRestraint((BloodArms.BloodArmsType)(int)attacker.armsid));
                        }
                    }
                    else
                    {
                        // HUD parts not hit by this attack are reset, so icons from the previous
                        // attack do not linger.
                        item.ShowArmsBattle(BloodArms.BloodArmsRestraint.Null);
                    }

                }
            }
            // Scans damages until the first DYING one, which triggers the camera-move flag and the
            // kill guides. A crit only changes the state to Crit, and the state never reaches the
            // last else because every Die transition breaks.
            foreach (Damage damage in atk.damages)
            {
                if (harmT == HarmType.Normal)
                {
                    if (damage.status == Status.DYING)
                    {
                        if (BattleHudSys.BattleDebugSign)
                        {
                            Debug.Log("死亡 攻击者站位id=" + atk.attacker + "  //类型 = " + atk.type + " //技能id = " + atk.skill);
                        }


                        harmT = HarmType.Die;
                        // The attacker-below-1000 check exists only on this path; the crit path
                        // below sets the flag for any attacker.
                        if (DBStore.instance.getSkill((int)atk.skill).SkillType == 3 && atk.attacker < 1000)
                        {
                            BattleCameraWay.CameraMoveSign = true;
                            BattleCameraWay.CameraSkillId = atk.skill;
                        }
                        // A guide registered for the killed unit fires; Loop 1 keeps the entry so
                        // it can fire again on a later kill, and any other value removes it.
                        if (SceneInfoAction.mFightGuideDicHpnoneBy.ContainsKey((int)damage.unit))
                        {
                            if (BattleHudSys.BattleDebugSign)
                            {
                                Debug.Log("被选中的人 被某人击杀了，召唤剧情");
                            }
                            SceneInfoAction.NewBattleKillSignBy = true;
                            SceneInfoAction.mFightGuideKillBy = SceneInfoAction.mFightGuideDicHpnoneBy[(int)damage.unit];
                            if (SceneInfoAction.mFightGuideKillBy.Loop != 1)
                            {
                                SceneInfoAction.mFightGuideDicHpnoneBy.Remove((int)damage.unit);
                            }
                        }
                        // When the head of the main guide list has GuideType 4, it is consumed and
                        // the loop ends, so the attacker-keyed guide below is not checked for this
                        // kill.
                        if (SceneInfoAction.mFightGuideListMain.Count > 0 && SceneInfoAction.mFightGuideListMain[0].GuideType == 4)
                        {
                            if (BattleHudSys.BattleDebugSign)
                            {
                                Debug.Log("被选中的人 击杀了某人，召唤剧情");
                            }
                            SceneInfoAction.NewBattleKillSign = true;
                            SceneInfoAction.mFightGuideKill = SceneInfoAction.mFightGuideListMain[0];
                            SceneInfoAction.mFightGuideListMain.RemoveAt(0);
                            break;
                        }
                        // The guide registered for the attacker fires; as above, only Loop 1 keeps
                        // the entry.
                        if (SceneInfoAction.mFightGuideDicHpnone.ContainsKey((int)atk.attacker))
                        {
                            if (BattleHudSys.BattleDebugSign)
                            {
                                Debug.Log("被选中的人 击杀了某人，召唤剧情");
                            }
                            SceneInfoAction.NewBattleKillSign = true;
                            SceneInfoAction.mFightGuideKill = SceneInfoAction.mFightGuideDicHpnone[(int)atk.attacker];
                            if (SceneInfoAction.mFightGuideKill.Loop != 1)
                            {
                                SceneInfoAction.mFightGuideDicHpnone.Remove((int)atk.attacker);
                            }
                        }
                        break;
                    }
                    else if (damage.crit)
                    {
                        harmT = HarmType.Crit;
                    }
                    else
                    {
                        // Set for each plain hit seen before any crit or death. With damages
                        // [plain, dying] on a SkillType 3 skill, the flag goes false and then
                        // true.
                        BattleCameraWay.CameraMoveSign = false;
                    }
                }
                else if (harmT == HarmType.Crit)
                {
                    if (damage.status == Status.DYING)
                    {
                        if (BattleHudSys.BattleDebugSign)
                        {
                            Debug.Log("死亡 攻击者站位id=" + atk.attacker + "  //类型 = " + atk.type + " //技能id = " + atk.skill);
                        }
                        harmT =HarmType.Die;
                        if (DBStore.instance.getSkill((int)atk.skill).SkillType == 3)
                        {
                            BattleCameraWay.CameraMoveSign = true;
                            BattleCameraWay.CameraSkillId = atk.skill;
                        }
                        if (SceneInfoAction.mFightGuideDicHpnoneBy.ContainsKey((int)damage.unit))
                        {
                            if (BattleHudSys.BattleDebugSign)
                            {
                                Debug.Log("被选中的人 被某人击杀了，召唤剧情");
                            }
                            SceneInfoAction.NewBattleKillSignBy = true;
                            SceneInfoAction.mFightGuideKillBy = SceneInfoAction.mFightGuideDicHpnoneBy[(int)damage.unit];
                            if (SceneInfoAction.mFightGuideKillBy.Loop != 1)
                            {
                                SceneInfoAction.mFightGuideDicHpnoneBy.Remove((int)damage.unit);
                            }
                        }
                        if(SceneInfoAction.mFightGuideListMain.Count>0 && SceneInfoAction.mFightGuideListMain[0].GuideType == 4)
                        {
                            if (BattleHudSys.BattleDebugSign)
                            {
                                Debug.Log("被选中的人 击杀了某人，召唤剧情");
                            }
                            SceneInfoAction.NewBattleKillSign = true;
                            SceneInfoAction.mFightGuideKill = SceneInfoAction.mFightGuideListMain[0];
                            SceneInfoAction.mFightGuideListMain.RemoveAt(0);
                            break;
                        }
                        if(SceneInfoAction.mFightGuideDicHpnone.ContainsKey( (int)atk.attacker))
                        {
                            if (BattleHudSys.BattleDebugSign)
                            {
                                Debug.Log("被选中的人 击杀了某人，召唤剧情");
                            }
                            SceneInfoAction.NewBattleKillSign = true;
                            SceneInfoAction.mFightGuideKill = SceneInfoAction.mFightGuideDicHpnone[(int)atk.attacker];
                            if(SceneInfoAction.mFightGuideKill.Loop != 1)
                            {
                                SceneInfoAction.mFightGuideDicHpnone.Remove((int)atk.attacker);
                            }
                        }
                        break;
                    }
                }
                else
                {
                    BattleCameraWay.CameraMoveSign = false;
                    if (BattleHudSys.BattleDebugSign)
                    {
                        Debug.Log("普通 攻击者站位id=" + atk.attacker + "  //类型 = " + atk.type + " //技能id = " + atk.skill);
                    }
                 
                    break;
                }
            }

            AttackInfo atkInfo = new AttackInfo();
            atkInfo.battleAction = this;
            atkInfo.atk = atk;
            atkInfo.attackerUnit = GetUnitByID(atk.attacker);

            // Guarders replace the units they guard, and untouched units get a Miss entry.
            AnalyzeDestUnitDamageListDic(atk
                , out atkInfo.destUnitDamageListDic);//死伤

            atkInfo.destUnitCount = atkInfo.destUnitDamageListDic.Count;
            // Reached only when the attack has no targets, guards or damages at all.
            if (atkInfo.destUnitCount == 0)
            {
                throw new UnityException("mainAtk.damages.count == 0");
            }
            atkInfo.destUnitExArr = new UnitEX[atkInfo.destUnitCount];
            int j = 0;
            // Looking units up in key order keeps destUnitExArr aligned with the dictionary.
            foreach (KeyValuePair<uint, List<Damage>> e in atkInfo.destUnitDamageListDic)
            {
                atkInfo.destUnitExArr[j] = GetUnitByID(e.Key);
                j++;
            }

            atkInfo.skillId = (int)atkInfo.atk.skill;
            atkInfo.skill = DBStore.instance.getSkill(atkInfo.skillId);
            if (atkInfo.skill == null)
            {
                throw new UnityException("Skill not found! Skill id = " + atkInfo.skillId);
            }

            // Passive effects are grouped by unit id, in their original order.
            atkInfo.passiveEffectListDic = CreatePassiveEffectListDic(atk);

            // Enemy attackers, counter attacks, effect attacks and any set battle camera id all
            // skip the special camera.
            if (atkInfo.attackerUnit.isSelf)
            {
                if (atk.type == Attack.eType.CounterAttack
                    || atk.type == Attack.eType.EffectAttack
                    || !string.IsNullOrEmpty(BattleGlobal.battleCameraId))
                {
                    atkInfo.specialCamera = false;
                }
                else//镜头
                {
                    bool skillCamIdValid;
                    var camIds = atkInfo.skill.CameraId;
                    // The camera is chosen by target count: 1 uses CameraId[0], 2 uses [1], 3 or
                    // more use [2]. Example: CameraId {11, 12} with three targets has no entry
                    // [2], so no special camera.
                    if (camIds.Count > 0)
                    {
                        if (atkInfo.destUnitCount == 1)
                        {
                            atkInfo.camId = camIds[0];
                            skillCamIdValid = true;
                        }
                        else if (atkInfo.destUnitCount == 2)
                        {
                            if (camIds.Count > 1)
                            {
                                atkInfo.camId = camIds[1];
                                skillCamIdValid = true;
                            }
                            else
                            {
                                skillCamIdValid = false;
                            }
                        }
                        else
                        {
                            if (camIds.Count > 2)
                            {
                                atkInfo.camId = camIds[2];
                                skillCamIdValid = true;
                            }
                            else
                            {
                                skillCamIdValid = false;
                            }
                        }
                    }
                    else
                    {
                        skillCamIdValid = false;
                    }

                    if (skillCamIdValid)
                    {
                        // Either global switch forces the special camera without a random roll.
                        if (Game.Instance().battleSpecialCamera
                            || BattleGlobal.isChoosingMainActorScene)
                        {
                            atkInfo.specialCamera = true;
                        }
                        else
                        {
                            //攻击者概率 - cam.rate
                            float probability;

                            // Computed independently of harmT above: Die if any damage is DYING,
                            // else Crit if any is a crit, else Normal.
                            HarmType camHarmT = HarmType.Normal;
                            {
                                foreach (Damage damage in atk.damages)
                                {
                                    if (camHarmT == HarmType.Normal)
                                    {
                                        if (damage.status == Status.DYING)
                                        {
                                            camHarmT = HarmType.Die;
                                            break;
                                        }
                                        else if (damage.crit)
                                        {
                                            camHarmT = HarmType.Crit;
                                        }
                                    }
                                    else if (camHarmT == HarmType.Crit)
                                    {
                                        if (damage.status == Status.DYING)
                                        {
                                            camHarmT = HarmType.Die;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            }

                            // CameraRate entries are fractions of 100000, indexed by camHarmT.
                            // Example: {20000, 50000, 100000} gives 0.2 for Normal, 0.5 for Crit
                            // and 1.0 for Die. A missing entry or a null list gives 0.
                            if (atkInfo.skill.CameraRate == null)
                            {
                                probability = 0;
                            }
                            else
                            {
                                switch (camHarmT)
                                {
                                    case HarmType.Normal:
                                        if (atkInfo.skill.CameraRate.Count > 0)
                                        {
                                            probability = ((float)(atkInfo.skill.CameraRate[0])) / 100000.0f;
                                        }
                                        else
                                        {
                                            probability = 0;
                                        }
                                        break;
                                    case HarmType.Crit:
                                        if (atkInfo.skill.CameraRate.Count > 1)
                                        {
                                            probability = ((float)(atkInfo.skill.CameraRate[1])) / 100000.0f;
                                        }
                                        else
                                        {
                                            probability = 0;
                                        }
                                        break;
                                    case HarmType.Die:
                                        if (atkInfo.skill.CameraRate.Count > 2)
                                        {
                                            probability = ((float)(atkInfo.skill.CameraRate[2])) / 100000.0f;
                                        }
                                        else
                                        {
                                            probability = 0;
                                        }
                                        break;
                                    default:
                                        probability = 1.0f;
                                        break;
                                }
                            }
                            // NextDouble is in [0, 1), so a probability of 1.0 always passes and 0
                            // never does.
                            float roll = (float)Util.rand.NextDouble();
                            if (roll < probability)
                            {
                                atkInfo.specialCamera = true;
                            }
                            else
                            {
                                atkInfo.specialCamera = false;
                            }
                        }//end else
                    }
                    else
                    {
                        atkInfo.specialCamera = false;
                    }
                }
            }
            else //if !attackerUnit.isSelf
            {
                atkInfo.specialCamera = false;
            }

            // Fresh actions per attack, so stages of different attacks never share sync points.
            atkInfo.globalEvtActionDic = new Dictionary<int, EmptyAction>();
            EmptyAction StartCheckValidityEvtAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(10, StartCheckValidityEvtAction);
            EmptyAction EndCheckValidityEvtAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(20, EndCheckValidityEvtAction);

            EmptyAction StartBraveEvtAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(30, StartBraveEvtAction);
            EmptyAction EndBraveEvtAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(40, EndBraveEvtAction);

            EmptyAction StartChangeTargetAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(50, StartChangeTargetAction);
            EmptyAction EndChangeTargetAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(60, EndChangeTargetAction);

            EmptyAction StartTriggerPassiveSkillAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(62, StartTriggerPassiveSkillAction);
            EmptyAction EndTriggerPassiveSkillAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(63, EndTriggerPassiveSkillAction);

            EmptyAction StartRefreshBuffInfoEvtAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(65, StartRefreshBuffInfoEvtAction);
            EmptyAction EndRefreshBuffInfoEvtAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(70, EndRefreshBuffInfoEvtAction);

            EmptyAction StartMoveToSpecialPosAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(80, StartMoveToSpecialPosAction);
            EmptyAction EndMoveToSpecialPosAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(90, EndMoveToSpecialPosAction);

            EmptyAction StartTriggerPreActiveEffectAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(100, StartTriggerPreActiveEffectAction);
            EmptyAction EndTriggerPreActiveEffectAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(110, EndTriggerPreActiveEffectAction);

            EmptyAction StartDoneBlackBoardAction = new EmptyAction();
            atkInfo.globalEvtActionDic.Add(120, StartDoneBlackBoardAction);


            #region calc is brave
            // The first state buff whose skill element is BigType 7, SmallType 3 marks the
            // attacker brave; PostAllCounterAtksStage later stops that element's effect and clears
            // the flag.
            bool _checkTrigger;
            string description = string.Empty;
            foreach (uint id in atk.stateBuffs)
            {
                _checkTrigger = CheckTriggerBrave((int)id);
                if (_checkTrigger)
                {
                    atkInfo.attackerUnit.isBrave = true;
                    atkInfo.braveSkillElemId = id;
                    break;
                }
            }
            #endregion

            return atkInfo;
        }

        /// <summary>
        /// Returns the event after which the whole turn is finished, or rootEvt if anything throws.
        /// That includes an empty atkList and a list made only of effect attacks, where
        /// atkInfoList[0] does not exist.
        /// </summary>
        public Event GenerateActionTree(Event rootEvt,
                                List<Attack> atkList,
                                Dictionary<uint, UnitEX> unitDic)
        {
            Event lastEvt = null;
            try
            {
                if (BattleHudSys.BattleDebugSign)
                {
                    Debug.Log($"开始行动 //attacker = {atkList[0].attacker}//skill = {atkList[0].skill}");
                }
                // Static state shared across turns is reset before the new turn is analysed.
                Doanger.Clear();
                // True when the first attacker's id is below 1000; the existing comment on the
                // field marks true as the left side.
                ReleaseLittleWrathLeft = atkList[0].attacker < 1000;
                mUnitDic = unitDic;

                WholeAttackInfo wholeAtkInfo = CollectWholeAttackInfo(atkList, unitDic);

                ReleaseLittleWrath = false;
                // Only the first collected attack decides the little-wrath flags.
                AttackInfo atkInfo = wholeAtkInfo.atkInfoList[0];

                if (DBStore.instance.SkillDic().ContainsKey(atkInfo.skillId) && DBStore.instance.SkillDic()[atkInfo.skillId].SkillType == 3)
                {
                    ReleaseLittleWrathText = DBStore.instance.SkillDic()[atkInfo.skillId];
                    if (BattleHudSys.BattleDebugSign)
                    {
                        Debug.Log($"准备小怒攻 //");
                    }
                    ReleaseLittleWrath = true;
                }

                // Each stage appends to the event the previous stage returned, so the pre, whole
                // and post stages run strictly one after another.
                PreWholeAtkStage preWholeAtkStage = new PreWholeAtkStage();
                Event evt = preWholeAtkStage.GenerateActionTree(rootEvt, wholeAtkInfo);

                WholeAtkStage wholeAtkStage = new WholeAtkStage();
                Event evt2 = wholeAtkStage.GenerateActionTree(evt, wholeAtkInfo);

                PostWholeAtkStage postWholeAtkStage = new PostWholeAtkStage();
                lastEvt = postWholeAtkStage.GenerateActionTree(evt2, wholeAtkInfo);
            }
            catch (System.Exception excep)
            {
                UnityEngine.Debug.Log("战斗出异常啦：" + excep.StackTrace);
                return rootEvt;
            }

            return lastEvt;
        }

        /// <summary>
        /// Guards are applied before damages, so a damage to the guarder lands in the guarder's
        /// list. Example: targets {3, 4}, a guard {unit 4, guarder 6} and one damage to 6 give the
        /// keys 3 (a made-up Miss) and 6 (that damage). Dictionary.Add throws on a repeated target
        /// or a guarder that is already a key.
        /// </summary>
        private void AnalyzeDestUnitDamageListDic(Attack atk, out Dictionary<uint, List<Damage>> damageResult)
        {
            damageResult = new Dictionary<uint, List<Damage>>();
            foreach (uint item in atk.targets)
            {
                damageResult.Add(item, new List<Damage>());
            }
            // The guarded unit drops out of the result entirely, unless a damage names it again
            // below.
            foreach (Guard item in atk.guards)
            {
                damageResult.Remove(item.unit);
                damageResult.Add(item.guarder, new List<Damage>());
            }

            List<Damage> damageList;
            // Damages to units that were neither targets nor guarders still get their own entry.
            foreach (Damage damage in atk.damages)
            {
                if (damageResult.ContainsKey(damage.unit))
                {
                    damageList = damageResult[damage.unit];
                    damageList.Add(damage);
                }
                else
                {
                    damageList = new List<Damage>();
                    damageList.Add(damage);
                    damageResult.Add(damage.unit,damageList);
                }
            }
            // Only list contents change inside this loop, never the dictionary, so enumerating it
            // is allowed.
            foreach (KeyValuePair<uint, List<Damage>> item in damageResult)
            {

                damageList = item.Value;
                if (damageList.Count == 0)
                {
                    Damage d = new Damage();
                    d.unit = item.Key;
                    d.type = Damage.eType.Miss;
                    d.status = Status.ALIVE;
                    d.crit = false;
                    damageList.Add(d);
                }
            }
        }

        /// <summary>
        /// Decides brave status purely from the skill element's BigType and SmallType pair.
        /// </summary>
        private bool CheckTriggerBrave(int skillElemId)
        {
            SkillElement skillElem = DBStore.instance.getSkillElement(skillElemId);
            if (skillElem.BigType == 7 && skillElem.SmallType == 3)
            {
	            return true;
            }
            return false;
        }

        /// <summary>
        /// Builds one list per unit id with TryGetValue, so each id is looked up once per effect.
        /// </summary>
        private Dictionary<uint, List<PassiveEffect>> CreatePassiveEffectListDic(Attack atk)
        {
            Dictionary<uint, List<PassiveEffect>> passiveEffectListDic
                            = new Dictionary<uint, List<PassiveEffect>>();
            List<PassiveEffect> passiveEffectList;
            foreach (PassiveEffect pe in atk.passiveEffects)
            {
                if (passiveEffectListDic.TryGetValue(pe.unit, out passiveEffectList))
                {
                    passiveEffectList.Add(pe);
                }
                else
                {
                    passiveEffectList = new List<PassiveEffect>();
                    passiveEffectList.Add(pe);
                    passiveEffectListDic.Add(pe.unit, passiveEffectList);
                }
            }

            return passiveEffectListDic;
        }
    }
}
