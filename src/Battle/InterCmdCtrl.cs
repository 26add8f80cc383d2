/*
 * Plays a battle from its source (IBattleSource: a report replayed by BattleSourceImpl). Start
 * reads the ground (units, forms, rounds), places both sides' actors and pulls the first action.
 * Each pulled action becomes one ActionTree (attacks through BattleAtk, checks through
 * HpAngerCheckAction, buff effects through ParseBuffEffect, rounds on the HUD); the Executor runs
 * it frame by frame and its last event pulls the next action. A fight end places the next
 * fight's forms; the end of all fights records the result, runs a CalculateAccountAction with
 * the report's stats and calls the battle data's allFightEndDel, both with the result from the
 * role's side (the battle data's selfIsAttacker). It is the command center the Executor asks for
 * the next tree.
 */
using System.Collections.Generic;
using SanGuo.Battle;
using UnityEngine;

namespace Battle
{
    public class InterCmdCtrl : MonoBehaviour, IBattleCommandCenter
    {
        public static InterCmdCtrl sInstance;
        public static int maxround;

        public BattleSceneSys mBattleSceneSys;
        public BattleHudSys mBattleHudSys;
        /// <summary>
        /// Treasure skills of each unit, and how many of them have shown so far.
        /// </summary>
        public Dictionary<uint, List<uint>> mGetTRIdDic = new Dictionary<uint, List<uint>>();
        public Dictionary<uint, int> mGetTRDataDic = new Dictionary<uint, int>();

        private IBattleSource mSource;
        private BattleDataCollection mBattleData;
        private Executor mExecutor;
        private Dictionary<uint, Unit> mUnitFormDic = new Dictionary<uint, Unit>();
        private Dictionary<uint, UnitEX> mUnitDic = new Dictionary<uint, UnitEX>();
        private ActionTree mNextTree;
        private bool mLaunchNext;
        private int mCurRound;
        private int mPlayedActionCount;
        private bool mAllFightEnd;
        private Result mLastResult;
        private List<Result> mFightResults = new List<Result>();
        private GameObject mGuide;

        /// <summary>
        /// The last action of every tree: pulls the battle's next action.
        /// </summary>
        private class EnterNextAction : Action
        {
            private InterCmdCtrl mCtrl;

            public EnterNextAction(InterCmdCtrl ctrl)
            {
                mCtrl = ctrl;
            }

            protected override bool IsImmediateEnd()
            {
                return true;
            }

            protected override void onDoAction(BattleSceneSys battleSceneSys, BattleHudSys battleHudSys)
            {
                mCtrl.EnterOneAction();
            }
        }

        public bool isAllFightEnd
        {
            get { return mAllFightEnd; }
        }

        public Result lastResult
        {
            get { return mLastResult; }
        }

        public List<Result> fightResults
        {
            get { return mFightResults; }
        }

        public int playedActionCount
        {
            get { return mPlayedActionCount; }
        }

        public int curRound
        {
            get { return mCurRound; }
        }

        public Dictionary<uint, UnitEX> unitDic
        {
            get { return mUnitDic; }
        }

        void Awake()
        {
            sInstance = this;
        }

        void OnDestroy()
        {
            if (sInstance == this)
            {
                sInstance = null;
            }
        }

        public BattleDataCollection GetBattleData()
        {
            return mBattleData;
        }

        public GameObject GetGuide()
        {
            return mGuide;
        }

        public void SetGuide(GameObject guide)
        {
            mGuide = guide;
        }

        /// <summary>
        /// The player chose a skill while guided: the guide closes and the battle goes on.
        /// </summary>
        public void EnterSelectSkill()
        {
            if (mGuide != null)
            {
                mGuide.SetActive(false);
            }
        }

        public Unit GetUnitFormId(uint uid)
        {
            Unit unit;
            mUnitFormDic.TryGetValue(uid, out unit);
            return unit;
        }

        /// <summary>
        /// Starts playing source: the ground's units are placed on their forms and the first
        /// action is pulled. hudSys may be null when the battle has no HUD.
        /// </summary>
        public void StartBattle(IBattleSource source, BattleDataCollection battleData, BattleSceneSys sceneSys, BattleHudSys hudSys)
        {
            sInstance = this;
            mSource = source;
            mBattleData = battleData;
            mBattleSceneSys = sceneSys;
            mBattleHudSys = hudSys;
            mAllFightEnd = false;
            mFightResults.Clear();
            mCurRound = 0;
            mPlayedActionCount = 0;
            mUnitDic.Clear();
            HeroSkillMgr.Instance.Restore();

            GroundInfo ground = source.GetGroundInfo();
            if (ground == null)
            {
                Debug.LogError("battle: no ground info");
                EndAllFights(Result.kLose);
                return;
            }
            maxround = (int)ground.MaxRound;
            mUnitFormDic.Clear();
            foreach (Unit unit in ground.units)
            {
                mUnitFormDic[unit.uid] = unit;
                if (unit.cimelia_skills.Count > 0)
                {
                    mGetTRIdDic[unit.uid] = unit.cimelia_skills;
                    mGetTRDataDic[unit.uid] = 0;
                }
            }
            if (hudSys != null)
            {
                // The pools are filled before any bar is handed out: a bar per unit of the
                // ground, and a fly word of each kind per unit.
                hudSys.Init();
                hudSys.CreateBloodHudToPool(ground.units.Count);
                hudSys.CreateFlyFigureToPool(ground.units.Count);
                hudSys.CreateFlyTextToPool(ground.units.Count);
                hudSys.CreateFlySpecialFigureToPool(ground.units.Count);
            }
            PlaceForms(source.GetSelfForm(), source.GetEnemyForm());

            mExecutor = new Executor();
            mExecutor.Init(sceneSys, hudSys, this);
            EnterOneAction();
        }

        /// <summary>
        /// Puts both sides' units on their spots; a form's slot with 0 is empty.
        /// </summary>
        private void PlaceForms(Form selfForm, Form enemyForm)
        {
            mBattleSceneSys.RemoveAllActors();
            if (mBattleHudSys != null)
            {
                foreach (uint uid in mUnitDic.Keys)
                {
                    mBattleHudSys.RemoveOneBloodHud((int)uid);
                }
            }
            mUnitDic.Clear();
            PlaceForm(selfForm, Camp.Self, true);
            PlaceForm(enemyForm, Camp.Enemy, false);
        }

        private void PlaceForm(Form form, Camp camp, bool isSelf)
        {
            if (form == null)
            {
                return;
            }
            for (int i = 0; i < form.units.Count; i++)
            {
                uint uid = form.units[i];
                if (uid == 0)
                {
                    continue;
                }
                Unit unit = GetUnitFormId(uid);
                UnitEX unitEx = new UnitEX();
                unitEx.uid = uid;
                unitEx.isSelf = isSelf;
                unitEx.pos = i;
                unitEx.posBeforeGuardIfIsGuarder = i;
                if (unit != null)
                {
                    unitEx.unitType = (UnitEX.UnitType)(int)unit.type;
                    unitEx.level = unit.level;
                    unitEx.hpMax = (int)unit.max_hp;
                    unitEx.maxAnger = (int)unit.max_anger;
                    unitEx.hp = unit.health != null ? (int)unit.health.hp : unitEx.hpMax;
                    unitEx.anger = unit.health != null ? (int)unit.health.anger : 0;
                }
                mUnitDic[uid] = unitEx;
                mBattleSceneSys.AddActor((int)uid, camp, i, null);
                if (mBattleHudSys != null)
                {
                    mBattleHudSys.CreateOneBloodHudFromPool((int)uid);
                }
                if (isSelf && (unitEx.unitType == UnitEX.UnitType.Hero || unitEx.unitType == UnitEX.UnitType.Npc))
                {
                    HeroSkillMgr.Instance.AddHero(uid);
                }
            }
        }

        /// <summary>
        /// Pulls the battle's next step from the source and plays it.
        /// </summary>
        public void EnterOneAction()
        {
            if (mSource == null || mAllFightEnd)
            {
                return;
            }
            object data;
            NextActionType type = mSource.TryGetNextAction(out data);
            EnterOneAction1(data, type, mSource.GetLastErr(), null);
        }

        /// <summary>
        /// Plays one step: an action becomes an action tree (after lastEvt when given), a wait for
        /// a skill goes on with the engine's own choice, a fight end moves to the next fight or
        /// ends the battle. An error from the source ends the battle as lost.
        /// </summary>
        public void EnterOneAction1(object data, NextActionType nextActionType, BattleSourceErr err, Event lastEvt)
        {
            if (err != null)
            {
                Debug.LogError("battle source: " + err.data);
                EndAllFights(Result.kLose);
                return;
            }
            switch (nextActionType)
            {
                case NextActionType.kNextActionType_Action:
                    PlayAction(data as SanGuo.Battle.Action);
                    break;
                case NextActionType.kNextActionType_WaitSkill:
                    EnterOneAction();
                    break;
                case NextActionType.kNextActionType_OneFightEnd:
                    {
                        FightEnd fightEnd = data as FightEnd;
                        mLastResult = fightEnd != null ? fightEnd.result : Result.kLose;
                        mFightResults.Add(mLastResult);
                        PlaceForms(mSource.GetSelfForm(), mSource.GetEnemyForm());
                        EnterOneAction();
                    }
                    break;
                case NextActionType.kNextActionType_AllFightEnd:
                    {
                        FightEnd fightEnd = data as FightEnd;
                        EndAllFights(fightEnd != null ? fightEnd.result : Result.kLose);
                    }
                    break;
                default:
                    Debug.LogError("battle source gave no step");
                    EndAllFights(Result.kLose);
                    break;
            }
        }

        private void EndAllFights(Result result)
        {
            mAllFightEnd = true;
            mLastResult = result;
            mFightResults.Add(result);
            BattleGlobal.FightEnd = true;
            // The report's result is its attacker's; a fight the role defended is won where the attacker's is not.
            bool win = (result == Result.kWin) == (mBattleData == null || mBattleData.selfIsAttacker);
            // The fight is settled first: its stats, split by the side of the units, go to the battle
            // data's calculateAccountDel before allFightEndDel goes on.
            CalculateAccountAction calculateAc = new CalculateAccountAction();
            calculateAc.win = win;
            calculateAc.fightStats = FightStats.FromStats(mSource.GetStats(), uid => mUnitDic.ContainsKey(uid) && mUnitDic[uid].isSelf);
            calculateAc.calculateAccountDel = mBattleData != null ? mBattleData.calculateAccountDel : null;
            calculateAc.DoAction(mBattleSceneSys, mBattleHudSys, null);
            if (mBattleData != null && mBattleData.allFightEndDel != null)
            {
                mBattleData.allFightEndDel(win);
            }
        }

        private void PlayAction(SanGuo.Battle.Action action)
        {
            if (action == null)
            {
                EnterOneAction();
                return;
            }
            mPlayedActionCount++;
            Action.ClearOrgRelationInfo();
            EmptyAction rootAc = new EmptyAction();
            Event rootEvt = rootAc.GetEndEvent();
            Event lastEvt = rootEvt;
            switch (action.type)
            {
                case SanGuo.Battle.Action.eType.Round:
                    {
                        mCurRound++;
                        BattleGlobal.RoundIndex = mCurRound;
                        ChangeRoundHudAction roundAc = new ChangeRoundHudAction();
                        roundAc.curRound = mCurRound;
                        roundAc.maxRoundCount = maxround;
                        if (mBattleHudSys != null)
                        {
                            rootEvt.AddTriggeredAction(roundAc);
                            lastEvt = roundAc.GetEndEvent();
                        }
                    }
                    break;
                case SanGuo.Battle.Action.eType.Attack:
                    if (action.attacks.Count > 0)
                    {
                        lastEvt = new BattleAtk().GenerateActionTree(rootEvt, action.attacks, mUnitDic);
                    }
                    break;
                case SanGuo.Battle.Action.eType.Effect:
                    foreach (BuffEffect effect in action.effects)
                    {
                        lastEvt = ParseBuffEffect(lastEvt, effect.unit, new List<BuffEffect> { effect }, mUnitDic, false);
                    }
                    break;
                case SanGuo.Battle.Action.eType.Check:
                    lastEvt = new HpAngerCheckAction().Parse(rootEvt, action.checks, mUnitDic);
                    break;
            }
            lastEvt.AddTriggeredAction(new EnterNextAction(this));
            mNextTree = new ActionTree(rootEvt);
            mLaunchNext = true;
        }

        /// <summary>
        /// Plays the battle's end action after all its fights: the result window for win.
        /// </summary>
        public void PlayBattleEnd(bool win)
        {
            EmptyAction rootAc = new EmptyAction();
            BattleEndAction endAc = new BattleEndAction();
            endAc.win = win;
            rootAc.GetEndEvent().AddTriggeredAction(endAc);
            mNextTree = new ActionTree(rootAc.GetEndEvent());
            mLaunchNext = true;
        }

        public ActionTree GetNextActionTree()
        {
            ActionTree tree = mNextTree;
            mNextTree = null;
            return tree;
        }

        public void Restore()
        {
            mNextTree = null;
            mLaunchNext = false;
        }

        /// <summary>
        /// A tree is launched on the frame after it is built, so the tree that asked for it has
        /// finished its own queue first.
        /// </summary>
        void Update()
        {
            if (mExecutor == null)
            {
                return;
            }
            if (mLaunchNext)
            {
                mLaunchNext = false;
                mExecutor.Launch();
            }
            mExecutor.DoUpdate();
        }

        /// <summary>
        /// Shows buff effects on their units after rootEvt: hp and anger changes, status changes
        /// (death, rebirth) and buffs detached. Returns the event after all of them.
        /// </summary>
        public static Event ParseBuffEffect(Event rootEvt, uint unitId, List<BuffEffect> effects, Dictionary<uint, UnitEX> unitDic, bool isInJumpToEndMode)
        {
            EffectBuilder builder = new EffectBuilder(unitDic);
            builder.isInJumpToEndMode = isInJumpToEndMode;
            EmptyAction endAc = new EmptyAction();
            Event lastEvt = rootEvt;
            foreach (BuffEffect effect in effects)
            {
                UnitEX unitEx = builder.GetUnitByID(effect.unit);
                if (unitEx == null)
                {
                    continue;
                }
                Event evt = lastEvt;
                if (effect.change != null)
                {
                    if (effect.change.prop == (uint)Property.eType.HP)
                    {
                        ChangeHpParam param = new ChangeHpParam();
                        param.actorId = (int)effect.unit;
                        param.originHp = unitEx.hp;
                        param.maxHp = unitEx.hpMax;
                        param.hurtVal = effect.change.value;
                        param.isHurt = effect.change.hurt;
                        param.absorbHP = unitEx.absorbHP;
                        param.isQueuedShow = true;
                        param.queueId = (int)effect.unit;
                        unitEx.hp = builder.CreateChangeHpActionTree(evt, param, out evt);
                    }
                    else if (effect.change.prop == (uint)Property.eType.ANGER)
                    {
                        unitEx.anger = builder.CreateChangeAngerHudActionTree(evt, (int)effect.unit, unitEx.anger, effect.change.value, unitEx.maxAnger, null);
                    }
                }
                if (effect.status == Status.DYING && !unitEx.isDead)
                {
                    unitEx.isDead = true;
                    evt = builder.CreateActorDieActionTree(evt, (int)effect.unit, null, 0.3f);
                }
                else if (effect.rebirth != null && unitEx.isDead)
                {
                    evt = builder.CreateRebirthActionTree(evt, (int)effect.unit, effect.rebirth);
                }
                if (effect.detach)
                {
                    BattleTipsMgr.Instance.RemoveBuff(effect.unit, effect.buff);
                }
                lastEvt = evt;
            }
            lastEvt.AddTriggeredAction(endAc);
            return endAc.GetEndEvent();
        }

        /// <summary>
        /// The action builders over a battle's units, for effects outside an attack.
        /// </summary>
        private class EffectBuilder : BattleAction
        {
            public EffectBuilder(Dictionary<uint, UnitEX> unitDic)
            {
                mUnitDic = unitDic;
            }
        }
    }
}
