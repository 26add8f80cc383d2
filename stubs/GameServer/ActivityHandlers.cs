/*
 * Stand-in for the game's servers: the timed features. Daily activity fights (their list with the
 * fights left today, a stage's fight and its submit, a win giving the role exp for its stamina), the
 * hero trial (stages of enemies beaten one by one, an enemy's detail, the camp set for its fights with
 * the camp history (the hp the day's fights left each hero) sent after it, the fight against the
 * current enemy and its submit, the box of a
 * cleared stage (its shipped Dropbox row's items to the bag, the trial's state after it), the revive of a dead hero for diamonds,
 * the sweep of the stages up to the best point reached, giving their boxes' items; the trial starts
 * over on the role's first trial request of a new day), the world boss, the barbarian invasion, the
 * snowman quiz and the
 * camp (faction head counts, joining a camp with the camp's activities pushed after it, campaign info with
 * the tries left and the cards flipped, grain convoy info with the carts on the road (CampHandlers answers
 * the campaign's flips and the convoy's other requests), the mines: their list, unlocking, collecting,
 * speeding up and upgrading; the mine fight: the match of an opponent, a mine's defence, its fight
 * answered with the battle report resolved from the heroes placed against the defenders and settled, the
 * mine taken on a win, on the submit that follows the played fight). Each answer is built from the role's state kept below.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class ActivityFights
    {
        public uint ActID { get; set; }
        public uint Remain { get; set; }
    }

    public class ActivityBattle
    {
        public uint ActID { get; set; }
        public uint FightID { get; set; }
        public uint Star { get; set; }
    }

    public partial class Role
    {
        public List<ActivityFights> ActivityFights { get; set; } = new List<ActivityFights>();
        /// <summary>
        /// The activity stage's fight given and not yet submitted.
        /// </summary>
        public ActivityBattle ActivityBattle { get; set; }
        /// <summary>
        /// Trial: the enemies beaten so far, the most ever beaten (the best point reached), the camp set
        /// for its fights (a hero id a slot, 0 for none) and the fight given and not yet submitted (its
        /// enemy, 0 for none, and whether it was won).
        /// </summary>
        public uint TrialPoint { get; set; }
        public uint TrialBest { get; set; }
        public List<uint> TrialCamp { get; set; } = new List<uint>();
        public uint TrialFightEnemy { get; set; }
        public bool TrialFightWon { get; set; }
        /// <summary>
        /// Trial: the day it was last started over (ActivityHandlers.Today), the box of the stage cleared
        /// last (TrialBoxShut, TrialBoxOpened, or 0 once the trial has gone on to the next stage), the hp
        /// each hero of the camp was left with by its fights (by hero id) and the heroes revived today.
        /// </summary>
        public uint TrialDay { get; set; }
        public uint TrialBox { get; set; }
        public Dictionary<uint, uint> TrialHp { get; set; } = new Dictionary<uint, uint>();
        public uint TrialRelives { get; set; }
        public uint WorldBossFights { get; set; } = ActivityHandlers.WorldBossFightsPerDay;
        public uint InvadeFights { get; set; }
        public List<uint> SnowQuestions { get; set; } = new List<uint>();
        /// <summary>
        /// Snowman quiz: the question started last (0 before the first), whether it is answered,
        /// and the score of the right answers.
        /// </summary>
        public uint SnowCurrent { get; set; }
        public bool SnowAnswered { get; set; }
        public uint SnowScore { get; set; }
        public int CampID { get; set; }
        public uint CampThroughStage { get; set; } = 1;
        public uint GrainRobs { get; set; }
        public List<CampMine> CampMines { get; set; } = new List<CampMine>();
        /// <summary>
        /// The mine fight: the matched opponent's mines the role has taken, and the fight given and not
        /// yet submitted.
        /// </summary>
        public List<uint> MinesTaken { get; set; } = new List<uint>();
        public CampResFight CampResFight { get; set; }
    }

    public class CampResFight
    {
        public uint Mine { get; set; }
        public uint Star { get; set; }
        public Dictionary<uint, uint> Hp { get; set; } = new Dictionary<uint, uint>();
    }

    public class CampMine
    {
        public uint ID { get; set; }
        public uint Level { get; set; }
        public uint HarvestTime { get; set; }
        public uint LevelUpTime { get; set; }
        public uint SpeedTime { get; set; }
    }

    public static class ActivityHandlers
    {
        // Activities by type (ActivityProxy.ActType: 1 resources, 2 materials), open every day.
        static readonly uint[][] ActivitiesByType = { new uint[0], new uint[] { 1, 2 }, new uint[] { 3 } };
        public const uint FightsPerActivity = 3;
        // Activity a's stages a * 100 + 1 and a * 100 + 2, open from levels 1 and 10, and the stamina
        // a won fight takes (the shipped Activity rows' FightID and SpiritExpend).
        static readonly int[] ActivityStageLevels = { 1, 10 };
        public const uint ActivityStamina = 6;
        // Enemies of one trial stage (RoleBase 56 in the tables) and their user ids.
        public const uint TrialEnemiesPerStage = 3;
        internal const uint TrialEnemyBase = 900001;
        // The box of trial stage s (from 0) is the shipped Dropbox row TrialBoxBase + s + 1, which
        // holds TrialBoxItem s + 1 times (rows for the trial's ten stages, TrialBase 22 / TrialBase 7).
        public const uint TrialBoxBase = 9100;
        public const uint TrialBoxItem = 60001;
        // The box of the stage cleared last: still shut (the client's OPEN) or opened (its PASS).
        public const uint TrialBoxShut = 1;
        public const uint TrialBoxOpened = 2;
        // NGReqTrials.nType of the request that goes on past an opened box.
        const byte TrialGoOn = 2;
        // A revive's diamonds (TrialRebornCost 1) and the revives a day (VipCount 0, privilege 6).
        public const uint TrialReliveDiamonds = 20;
        public const uint TrialRelivesPerDay = 1;
        public const uint WorldBossFightsPerDay = 5;
        const uint CampCount = 4;
        // The camp activities open every day (CampProxy: 1 campaign, 2 turntable, 3 mines, 4 grain convoy;
        // 5, the camp battle, keeps its own hours).
        static readonly int[] CampActs = { 1, 2, 3, 4 };
        // The mines' upgrades as the shipped MineProduction rows give them, by the mine's type (its id
        // over 100, as MineUnlock numbers them) and level: the silver it costs and the role level it
        // asks; the last level has no upgrade.
        static readonly uint[][] MineUpgradeSilver = { new uint[0], new uint[] { 0, 100 }, new uint[0], new uint[0] };
        static readonly int[][] MineUpgradeLevel = { new int[0], new int[] { 0, 1 }, new int[0], new int[0] };
        const uint MineUpgradeSeconds = 600;
        const uint MineSpeedUpSeconds = 3600;
        public const uint CampThroughTries = 5;
        // The mine fight: a role in a camp is matched with the defender of the next camp (user id
        // MineDefenderBase + that camp), whose mines 1 to DefenderMines it may take, each fight
        // taking MineFightStamina (the CampBase 52 row).
        public const uint MineDefenderBase = 800000;
        public const uint DefenderMines = 3;
        public const uint MineFightStamina = 2;
        // The snowman quiz: the right answer's id of every question (AnswerID of the shipped
        // SnowmanQuestion rows) and the score a right answer gives; the quiz's status not started
        // and under way (SnowManProxy.snowStatus).
        public const uint SnowRightAnswer = 4;
        public const uint SnowScorePerRight = 10;
        const uint SnowNotStarted = 1;
        const uint SnowOngoing = 2;
        // The errno of a refused request.
        const uint Refused = 1;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqGetActivityList, (conn, head, body) => ActivityList(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetActiveFightStarList, (conn, head, body) =>
                conn.Send((int)NET_ID_DEFINE.ID.AckGetActiveFightStarList, PkgHelper.RESULT_OK,
                    new NGAckGetActiveFightStartList { unActID = Dispatcher.Read<NGReqGetActiveFightStarList>(body).unActID }));
            d.Add(NET_ID_DEFINE.ID.ReqAcitivityBattleGround, (conn, head, body) => ActivityBattleGround(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqAcitivityBattleSubmit, (conn, head, body) => ActivityBattleSubmit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTrials, (conn, head, body) => Trials(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTrialsItemDetail, (conn, head, body) => TrialsItemDetail(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTrialsSweet, (conn, head, body) => TrialsSweep(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqTrialsStoreData, (conn, head, body) => TrialsStoreData(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqTrialsSetCamp, (conn, head, body) => TrialsSetCamp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTrialsBattleGround, (conn, head, body) => TrialsBattleGround(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTrialsBattleSubmit, (conn, head, body) => TrialsBattleSubmit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqOpenBox, (conn, head, body) => TrialsOpenBox(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetTrialsCampHistoryList, (conn, head, body) => TrialsCampHistory(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqTrialsReliveHero, (conn, head, body) => TrialsReliveHero(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqWBossBaseInfo, (conn, head, body) => WorldBoss(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeStatus, (conn, head, body) => InvadeStatus(conn));
            d.Add(NET_ID_DEFINE.ID.ReqSnowBaseInfo, (conn, head, body) => SnowBaseInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqSnowReportQues, (conn, head, body) => SnowReportQues(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqSnowStartQuestion, (conn, head, body) => SnowStartQuestion(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqSnowAwsQuestion, (conn, head, body) => SnowAnswer(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampRolesNum, (conn, head, body) => CampRolesNum(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampThroughInfo, (conn, head, body) => CampThroughInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampGrainInfo, (conn, head, body) => CampGrainInfo(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMineList, (conn, head, body) => MineList(conn));
            d.Add(NET_ID_DEFINE.ID.ReqMineUnlock, (conn, head, body) => MineUnlock(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMineHarvest, (conn, head, body) => MineHarvest(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMineLevelUp, (conn, head, body) => MineLevelUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMineSpeedUp, (conn, head, body) => MineSpeedUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampJoin, (conn, head, body) => CampJoin(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMatchMine, (conn, head, body) => MatchMine(conn));
            d.Add(NET_ID_DEFINE.ID.ReqGroundCampRes, (conn, head, body) => GroundCampRes(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqBattleCampRes, (conn, head, body) => BattleCampRes(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCommitCampRes, (conn, head, body) => CommitCampRes(d, conn, body));
        }

        /// <summary>
        /// The hp each hero of the own side (the match's first form) has left at the fight's end, by its
        /// tid, as the report's last check gives it.
        /// </summary>
        internal static Dictionary<uint, uint> SelfHpAfter(SanGuo.Battle.Report report)
        {
            Dictionary<uint, uint> hp = new Dictionary<uint, uint>();
            SanGuo.Battle.Match match = report.matchs[0];
            SanGuo.Battle.Action check = match.actions.FindLast(a => a.type == SanGuo.Battle.Action.eType.Check);
            foreach (uint uid in match.forms[0].units)
            {
                SanGuo.Battle.Check c = check == null ? null : check.checks.Find(x => x.unit == uid);
                hp[report.units.Find(u => u.uid == uid).tid] = c == null ? 0 : c.hp;
            }
            return hp;
        }

        static uint SecondsLeftToday()
        {
            DateTime now = DateTime.Now;
            return (uint)(now.Date.AddDays(1) - now).TotalSeconds;
        }

        static void ActivityList(Connection conn, byte[] body)
        {
            NGReqGetActivityList req = Dispatcher.Read<NGReqGetActivityList>(body);
            Role role = conn.Role;
            if (role == null || req.nActType == 0 || req.nActType >= ActivitiesByType.Length)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetActivityList, Refused, null);
                return;
            }
            NGAckGetActivityList ack = new NGAckGetActivityList { nActType = req.nActType };
            foreach (uint id in ActivitiesByType[req.nActType])
            {
                ActivityFights fights = role.ActivityFights.Find(f => f.ActID == id);
                ack.ActArray.Add(new tActivity
                {
                    unActID = id,
                    unState = 1,
                    unTimeOutSec = SecondsLeftToday(),
                    unRemainFightNum = fights != null ? fights.Remain : FightsPerActivity,
                    unWeedDay = (uint)DateTime.Now.DayOfWeek,
                });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetActivityList, PkgHelper.RESULT_OK, ack);
        }

        static uint FightsLeft(Role role, uint actID)
        {
            ActivityFights fights = role.ActivityFights.Find(f => f.ActID == actID);
            return fights != null ? fights.Remain : FightsPerActivity;
        }

        /// <summary>
        /// The monsters of an activity stage: the later stage, the stronger.
        /// </summary>
        static List<FormationUnit> ActivityMonsters(uint fightID)
        {
            uint step = fightID % 100;
            List<FormationUnit> units = new List<FormationUnit>();
            units.Add(new FormationUnit { Tid = 301, Level = step, Hp = 300 + step * 100, Attack = 40 + step * 20, Speed = 25 });
            units.Add(new FormationUnit { Tid = 302, Level = step, Hp = 300 + step * 100, Attack = 40 + step * 20, Speed = 15 });
            return units;
        }

        /// <summary>
        /// A stage's fight (PVEProxy.SendReqAcitivityBattleGround, from the activity's line-up) is given
        /// for a stage of an open activity that the role's level reaches, with fights left today, the
        /// stamina and one of its heroes placed; it is resolved at once (BattleResolver) from the heroes
        /// the form names against the stage's monsters, kept for the role, and the answer's body is its
        /// battle report.
        /// </summary>
        static void ActivityBattleGround(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqAcitivityBattleGround req = Dispatcher.Read<NGReqAcitivityBattleGround>(body);
            Role role = conn.Role;
            List<FormationUnit> heroes = HeroHandlers.Placed(role, req.form);
            uint stage = req.unFightID % 100;
            bool open = Array.Exists(ActivitiesByType, ids => Array.IndexOf(ids, req.unActID) >= 0) && req.unFightID / 100 == req.unActID
                && stage >= 1 && stage <= ActivityStageLevels.Length && role.Level >= ActivityStageLevels[stage - 1];
            if (!open || FightsLeft(role, req.unActID) == 0 || role.Power < ActivityStamina || heroes.Count == 0)
            {
                Log.Line(conn.Name, "   activity fight " + req.unActID + "/" + req.unFightID + " not open, out of fights or stamina, or without heroes");
                conn.Send((int)NET_ID_DEFINE.ID.AckAcitivityBattleGround, Refused, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, ActivityMonsters(req.unFightID), false);
            Log.Line(conn.Name, "   activity fight " + req.unActID + "/" + req.unFightID + ": " + report.matchs[0].result + ", " + report.star + " stars");
            d.Store.Change(() => role.ActivityBattle = new ActivityBattle { ActID = req.unActID, FightID = req.unFightID, Star = report.star });
            conn.Send((int)NET_ID_DEFINE.ID.AckAcitivityBattleGround, PkgHelper.RESULT_OK, report);
        }

        /// <summary>
        /// The submit that follows the played fight settles the fight kept for the role: it takes one of
        /// the activity's fights today, and a win its stamina, giving the role exp for it as a campaign
        /// fight does (sent before the notify, whose result window shows the leader's exp bar); its
        /// result goes out as the battle notify the result window waits for.
        /// </summary>
        static void ActivityBattleSubmit(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqAcitivityBattleSubmit req = Dispatcher.Read<NGReqAcitivityBattleSubmit>(body);
            Role role = conn.Role;
            ActivityBattle fight = role.ActivityBattle;
            if (fight == null || fight.ActID != req.unActID || fight.FightID != req.unFightID)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckAcitivityBattleSubmit, Refused, null);
                return;
            }
            int oldLevel = role.Level;
            d.Store.Change(() =>
            {
                role.ActivityBattle = null;
                ActivityFights fights = role.ActivityFights.Find(f => f.ActID == fight.ActID);
                if (fights == null)
                {
                    fights = new ActivityFights { ActID = fight.ActID, Remain = FightsPerActivity };
                    role.ActivityFights.Add(fights);
                }
                fights.Remain--;
                if (fight.Star > 0)
                {
                    role.Power -= Math.Min(role.Power, ActivityStamina);
                    TaskHandlers.Give(role, TaskHandlers.CoinExp, ActivityStamina * PveHandlers.ExpPerStamina);
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckAcitivityBattleSubmit, PkgHelper.RESULT_OK, null);
            if (fight.Star > 0)
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_AP, role.Power);
                TaskHandlers.SendRoleAttrs(conn, role, oldLevel);
            }
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)fight.Star, battleType = (uint)SERVER_MODULE_ID.ID_MODULE_ACITIVITY_BATTLE });
        }

        /// <summary>
        /// The day number the trial starts over on (local days, as the activity lists count them).
        /// </summary>
        static uint Today()
        {
            return (uint)(DateTime.Now.Date.Ticks / TimeSpan.TicksPerDay);
        }

        /// <summary>
        /// The role for a trial request: on its first trial request of a new day the trial starts over
        /// (the current point back to 0, its box, hp and revives with it; the best point is kept).
        /// </summary>
        static Role TrialRole(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            uint today = Today();
            if (role.TrialDay != today)
            {
                d.Store.Change(() =>
                {
                    role.TrialDay = today;
                    role.TrialPoint = 0;
                    role.TrialBox = 0;
                    role.TrialHp.Clear();
                    role.TrialRelives = 0;
                    role.TrialFightEnemy = 0;
                });
            }
            return role;
        }

        /// <summary>
        /// The items of trial stage s's box (the shipped Dropbox row TrialBoxBase + s + 1).
        /// </summary>
        static IdCount TrialBoxItems(uint stage)
        {
            return new IdCount { id = TrialBoxItem, count = stage + 1 };
        }

        /// <summary>
        /// The trial: TrialPoint enemies beaten so far, TrialEnemiesPerStage a stage, and the best point
        /// reached; the records are the enemies of the stage shown, beaten ones with state 1: the stage
        /// cleared last while its box waits (shut, or opened: box state 1), else the current one. The
        /// request that goes on past an opened box (nType 2, which the client sends on seeing it) moves
        /// the trial on to the next stage.
        /// </summary>
        static void Trials(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTrials req = Dispatcher.Read<NGReqTrials>(body);
            Role role = TrialRole(d, conn);
            if (req.nType == TrialGoOn && role.TrialBox == TrialBoxOpened)
            {
                d.Store.Change(() => role.TrialBox = 0);
            }
            SendTrials(conn, role);
        }

        static void SendTrials(Connection conn, Role role)
        {
            NGAckTrials ack = new NGAckTrials();
            ack.nHistoryCount = (int)role.TrialPoint;
            ack.lasttpoint = role.TrialBest;
            ack.reliveNum = (int)role.TrialRelives;
            ack.nBoxState = role.TrialBox == TrialBoxOpened ? 1u : 0u;
            uint stage = role.TrialPoint / TrialEnemiesPerStage - (role.TrialBox != 0 ? 1u : 0u);
            ack.unDropBoxID = TrialBoxBase + stage + 1;
            for (uint i = 0; i < TrialEnemiesPerStage; i++)
            {
                uint point = stage * TrialEnemiesPerStage + i;
                ack.TrialsRecordList.Add(new TTrialsRecod
                {
                    unUserID = TrialEnemyBase + point,
                    nState = point < role.TrialPoint ? 1u : 0u,
                });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckTrials, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The enemies of a trial stage: the later the stage, the stronger.
        /// </summary>
        internal static List<FormationUnit> TrialEnemies(uint userId)
        {
            uint stage = (userId - TrialEnemyBase) / TrialEnemiesPerStage;
            List<FormationUnit> units = new List<FormationUnit>();
            units.Add(new FormationUnit { Tid = 201, Level = stage + 1, Hp = 800 + stage * 200, Attack = 120 + stage * 30, Speed = 30 });
            units.Add(new FormationUnit { Tid = 202, Level = stage + 1, Hp = 600 + stage * 200, Attack = 150 + stage * 30, Speed = 20 });
            return units;
        }

        /// <summary>
        /// An enemy of the role's current stage: its name, level and power (the hp and attack of its
        /// units summed); its formation follows on the formation request the client then sends.
        /// </summary>
        static void TrialsItemDetail(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTrialsItemDetail req = Dispatcher.Read<NGReqTrialsItemDetail>(body);
            Role role = TrialRole(d, conn);
            uint first = TrialEnemyBase + role.TrialPoint / TrialEnemiesPerStage * TrialEnemiesPerStage;
            if (req.unEnemyUserID < first || req.unEnemyUserID >= first + TrialEnemiesPerStage)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTrialsItemDetail, Refused, null);
                return;
            }
            uint id = (uint)req.unEnemyUserID;
            List<FormationUnit> units = TrialEnemies(id);
            NGAckTrialsItemDetail ack = new NGAckTrialsItemDetail { unUserID = id, szName = FightHandlers.DefenderName(id), nLevel = (int)units[0].Level };
            foreach (FormationUnit u in units)
            {
                ack.unBattlePower += u.Hp + u.Attack;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckTrialsItemDetail, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A sweep clears at once the stages from the current one to the best one reached (lasttpoint),
        /// giving each stage's box; it is refused while no stage lies between them.
        /// </summary>
        static void TrialsSweep(Dispatcher d, Connection conn)
        {
            Role role = TrialRole(d, conn);
            uint stage = role.TrialPoint / TrialEnemiesPerStage, best = role.TrialBest / TrialEnemiesPerStage;
            if (best <= stage)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTrialsSweet, Refused, null);
                return;
            }
            NGAckTrialsSweet ack = new NGAckTrialsSweet();
            d.Store.Change(() =>
            {
                for (uint s = stage; s < best; s++)
                {
                    IdCount items = TrialBoxItems(s);
                    ack.rewardList.Add(items);
                    ShopHandlers.AddToBag(role, items.id, (int)items.count);
                }
                role.TrialPoint = best * TrialEnemiesPerStage;
                role.TrialBox = 0;
            });
            Log.Line(conn.Name, "   trial sweep of stages " + stage + "-" + (best - 1));
            conn.Send((int)NET_ID_DEFINE.ID.AckTrialsSweet, PkgHelper.RESULT_OK, ack);
            ShopHandlers.SendBagChange(conn, role, TrialBoxItem);
        }

        /// <summary>
        /// The box of the stage cleared last, while still shut: its items go to the bag, and the trial's
        /// state follows with the box opened.
        /// </summary>
        static void TrialsOpenBox(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqOpenBox req = Dispatcher.Read<NGReqOpenBox>(body);
            Role role = TrialRole(d, conn);
            uint stage = role.TrialPoint / TrialEnemiesPerStage - 1;
            if (role.TrialBox != TrialBoxShut || req.unBoxID != TrialBoxBase + stage + 1)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckOpenBox, Refused, null);
                return;
            }
            IdCount items = TrialBoxItems(stage);
            d.Store.Change(() =>
            {
                role.TrialBox = TrialBoxOpened;
                ShopHandlers.AddToBag(role, items.id, (int)items.count);
            });
            Log.Line(conn.Name, "   trial box " + req.unBoxID + " opened");
            conn.Send((int)NET_ID_DEFINE.ID.AckOpenBox, PkgHelper.RESULT_OK, null);
            ShopHandlers.SendBagChange(conn, role, items.id);
            // The trial's state with the box opened, on which the client goes on to the next stage.
            SendTrials(conn, role);
        }

        /// <summary>
        /// The camp set for the trial: a hero id a slot, as the line-up sends it.
        /// </summary>
        static void TrialsSetCamp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTrialsSetCamp req = Dispatcher.Read<NGReqTrialsSetCamp>(body);
            Role role = TrialRole(d, conn);
            d.Store.Change(() => role.TrialCamp = new List<uint>(req.userCamp));
            conn.Send((int)NET_ID_DEFINE.ID.AckTrialsSetCamp, PkgHelper.RESULT_OK, null);
        }

        /// <summary>
        /// The hp a hero has in the trial: what its fights left it today, else all of it.
        /// </summary>
        static uint TrialHpOf(Role role, HeroState hero)
        {
            uint hp;
            return role.TrialHp.TryGetValue(hero.Tid, out hp) ? hp : hero.Hp;
        }

        /// <summary>
        /// The role's heroes in the trial's camp, each in its slot (npos from 1) with its hp.
        /// </summary>
        static void TrialsStoreData(Dispatcher d, Connection conn)
        {
            Role role = TrialRole(d, conn);
            NGAckTrialsStoreData ack = new NGAckTrialsStoreData();
            for (int i = 0; i < role.TrialCamp.Count; i++)
            {
                HeroState hero = TrialHero(role, role.TrialCamp[i]);
                if (hero != null)
                {
                    ack.vecAttr.Add(new TTrialsAttr { unHeroTid = hero.Tid, npos = (byte)(i + 1), nCurHp = TrialHpOf(role, hero), nOriHp = hero.Hp, nLevel = (int)hero.Level });
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckTrialsStoreData, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The heroes that have fought in the trial today with the hp their fights left them (0: dead).
        /// </summary>
        static void TrialsCampHistory(Dispatcher d, Connection conn)
        {
            Role role = TrialRole(d, conn);
            NGAckGetTrialsCampHistoryList ack = new NGAckGetTrialsCampHistoryList();
            foreach (KeyValuePair<uint, uint> hp in role.TrialHp)
            {
                ack.vecCampHistroyList.Add(new TTrialsCampHistory { unHeroID = hp.Key, unCurHP = hp.Value });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetTRialsCampHistoryList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A dead hero of the trial revived, with all its hp, for TrialReliveDiamonds; refused for a
        /// hero not dead, past the day's revives, or for want of diamonds.
        /// </summary>
        static void TrialsReliveHero(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTrialsReliveHero req = Dispatcher.Read<NGReqTrialsReliveHero>(body);
            Role role = TrialRole(d, conn);
            uint hp;
            if (!role.TrialHp.TryGetValue(req.heroID, out hp) || hp != 0 || role.TrialRelives >= TrialRelivesPerDay)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTrialsReliveHero, Refused, null);
                return;
            }
            if (!ArenaHandlers.PayDiamonds(d, conn, role, TrialReliveDiamonds, (int)NET_ID_DEFINE.ID.AckTrialsReliveHero, () =>
            {
                role.TrialHp.Remove(req.heroID);
                role.TrialRelives++;
            }))
            {
                return;
            }
            Log.Line(conn.Name, "   trial hero " + req.heroID + " revived");
            conn.Send((int)NET_ID_DEFINE.ID.AckTrialsReliveHero, PkgHelper.RESULT_OK, new NGAckTrialsReliveHero { heroID = req.heroID });
        }

        static HeroState TrialHero(Role role, uint id)
        {
            return id == 0 ? null : HeroHandlers.Heroes(role).Find(h => h.Tid == id);
        }

        /// <summary>
        /// The fight against the current enemy (HeroTrialProxy.SendReqTrialsBattleGround, once the
        /// line-up's camp is set): resolved at once (BattleResolver) from the camp's heroes against the
        /// enemy's units, kept for the role with the hp it leaves the heroes, and answered with its
        /// battle report.
        /// </summary>
        static void TrialsBattleGround(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTrialsBattleGround req = Dispatcher.Read<NGReqTrialsBattleGround>(body);
            Role role = TrialRole(d, conn);
            List<FormationUnit> heroes = HeroHandlers.Placed(role, role.TrialCamp);
            if (req.unEnemyUserID != TrialEnemyBase + role.TrialPoint || heroes.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTrialsBattleGround, Refused, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, TrialEnemies((uint)req.unEnemyUserID), false);
            bool win = report.matchs[0].result == SanGuo.Battle.Result.kWin;
            Log.Line(conn.Name, "   trial fight " + req.unEnemyUserID + ": " + (win ? "won" : "lost"));
            d.Store.Change(() =>
            {
                role.TrialFightEnemy = (uint)req.unEnemyUserID;
                role.TrialFightWon = win;
                foreach (KeyValuePair<uint, uint> hp in SelfHpAfter(report))
                {
                    role.TrialHp[hp.Key] = hp.Value;
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckTrialsBattleGround, PkgHelper.RESULT_OK, report);
        }

        /// <summary>
        /// The submit that follows the played fight settles it: a win moves the trial to the next enemy
        /// and keeps the best point reached, and the win that clears a stage leaves its box shut; the
        /// result goes out as the battle notify, then the camp's state notice the result window waits for.
        /// </summary>
        static void TrialsBattleSubmit(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTrialsBattleSubmit req = Dispatcher.Read<NGReqTrialsBattleSubmit>(body);
            Role role = TrialRole(d, conn);
            if (role.TrialFightEnemy == 0 || req.unEnemyUserID != role.TrialFightEnemy)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTrialsBattleSubmit, Refused, null);
                return;
            }
            bool win = role.TrialFightWon;
            d.Store.Change(() =>
            {
                role.TrialFightEnemy = 0;
                if (win)
                {
                    role.TrialPoint++;
                    role.TrialBest = Math.Max(role.TrialBest, role.TrialPoint);
                    if (role.TrialPoint % TrialEnemiesPerStage == 0)
                    {
                        role.TrialBox = TrialBoxShut;
                    }
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckTrialsBattleSubmit, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)(win ? 3 : 0), battleType = (uint)SERVER_MODULE_ID.ID_MODULE_TRIALS });
            conn.Send((int)NET_ID_DEFINE.ID.TrialsNtyCurCampInfo, PkgHelper.RESULT_OK, new NGNtyTrialsCurCampInfo());
        }

        static void WorldBoss(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            NGAckWBossBaseInfo ack = new NGAckWBossBaseInfo
            {
                bossid = 1,
                lv = BossHandlers.WorldBossLevel,
                hp = BossHandlers.WorldBossHpLeft(d.Store),
                orihp = BossHandlers.WorldBossHp,
                curDamage = role.WorldBossDamage,
                remainfightcount = role.WorldBossFights,
                remainTimeSec = 0,
                buytimes = role.WorldBossBuys,
            };
            ack.GifList.AddRange(BossHandlers.WorldBossGifts(role));
            conn.Send((int)NET_ID_DEFINE.ID.AckWBossBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The invasion: under way while a wave of it stands (BossHandlers), the role in it; closed
        /// otherwise; with the fights the role has made in it.
        /// </summary>
        static void InvadeStatus(Connection conn)
        {
            Role role = conn.Role;
            uint open = role.InvadeWaves.Count > 0 ? 1u : 0u;
            NGAckInvadeStatus ack = new NGAckInvadeStatus
            {
                open = open,
                isjoin = open,
                closetime = PlayerStore.Now(),
                fightnum = role.InvadeFights,
            };
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeStatus, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The quiz: its questions, the current one (the first while none is started) with whether it
        /// is answered (status 2, else 1), and the score.
        /// </summary>
        static void SnowBaseInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckSnowBaseInfo ack = new NGAckSnowBaseInfo();
            ack.ques.AddRange(role.SnowQuestions);
            if (role.SnowQuestions.Count > 0)
            {
                ack.curquestid = role.SnowCurrent != 0 ? role.SnowCurrent : role.SnowQuestions[0];
                ack.curquesstatus = role.SnowAnswered ? 2u : 1u;
                ack.status = role.SnowCurrent != 0 ? SnowOngoing : SnowNotStarted;
                ack.curscore = role.SnowScore;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckSnowBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A question is started in answer order: the first, then each one after an answered one; the
        /// current one, not yet answered, may be started again.
        /// </summary>
        static void SnowStartQuestion(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSnowStartQuestion req = Dispatcher.Read<NGReqSnowStartQuestion>(body);
            Role role = conn.Role;
            int current = role.SnowQuestions.IndexOf(role.SnowCurrent);
            int next = role.SnowCurrent == 0 ? 0 : role.SnowAnswered ? current + 1 : current;
            if (next < 0 || next >= role.SnowQuestions.Count || role.SnowQuestions[next] != req.questionid)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckSnowStartQuestion, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.SnowCurrent = req.questionid;
                role.SnowAnswered = false;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckSnowStartQuestion, PkgHelper.RESULT_OK, new NGTAckSnowStartQuestion { questionid = req.questionid });
        }

        /// <summary>
        /// The started question's answer: right (status 2, scoring) or wrong (status 3); a question not
        /// started or already answered is refused.
        /// </summary>
        static void SnowAnswer(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSnowAwsQuestion req = Dispatcher.Read<NGReqSnowAwsQuestion>(body);
            Role role = conn.Role;
            if (req.questionid == 0 || req.questionid != role.SnowCurrent || role.SnowAnswered)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckSnowAwsQuestion, Refused, null);
                return;
            }
            bool right = req.anwsid == SnowRightAnswer;
            d.Store.Change(() =>
            {
                role.SnowAnswered = true;
                if (right)
                {
                    role.SnowScore += SnowScorePerRight;
                }
            });
            NGAckSnowAwsQuestion ack = new NGAckSnowAwsQuestion { questionid = req.questionid, anwsstatus = right ? 2u : 3u, score = right ? SnowScorePerRight : 0 };
            conn.Send((int)NET_ID_DEFINE.ID.AckSnowAwsQuestion, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The questions the client drew for the quiz are kept in answer order (the order the client
        /// sorts them in); a role that has them already keeps its own.
        /// </summary>
        static void SnowReportQues(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSnowReportQues req = Dispatcher.Read<NGReqSnowReportQues>(body);
            Role role = conn.Role;
            if (role.SnowQuestions.Count > 0 || req.ques.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckSnowReportQues, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.SnowQuestions.AddRange(req.ques);
                role.SnowQuestions.Sort();
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckSnowReportQues, PkgHelper.RESULT_OK, null);
        }

        /// <summary>
        /// Head count of each camp over all roles.
        /// </summary>
        static void CampRolesNum(Dispatcher d, Connection conn)
        {
            NGAckCampRolesNum ack = new NGAckCampRolesNum();
            for (int camp = 1; camp <= CampCount; camp++)
            {
                ack.data.Add(new NGCampScore { campId = camp, score = (uint)d.Store.CountRoles(r => r.CampID == camp) });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampRolesNum, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The role joins a camp, or changes to another: the camp's activities are pushed after it.
        /// </summary>
        static void CampJoin(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampJoin req = Dispatcher.Read<NGReqCampJoin>(body);
            Role role = conn.Role;
            if (req.campId == 0 || req.campId > CampCount || req.campId == role.CampID)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampJoin, Refused, null);
                return;
            }
            d.Store.Change(() => role.CampID = req.campId);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampJoin, PkgHelper.RESULT_OK, new NGAckCampJoin { campId = req.campId });
            SendCampActs(conn);
        }

        /// <summary>
        /// The camp activities open now, pushed to a role in a camp (after joining and at login).
        /// </summary>
        public static void SendCampActs(Connection conn)
        {
            if (conn.Role.CampID == 0)
            {
                return;
            }
            NGNtyCampActs acts = new NGNtyCampActs();
            acts.acts.AddRange(CampActs);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampActs, PkgHelper.RESULT_OK, acts);
        }

        static void CampThroughInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckCampThroughInfo ack = new NGAckCampThroughInfo
            {
                curTollgateID = role.CampThroughStage,
                remainTimeofNums = CampThroughTries - role.CampThroughUsed,
            };
            ack.records.AddRange(role.CampCards.ConvertAll(CampHandlers.Record));
            conn.Send((int)NET_ID_DEFINE.ID.AckCampThroughInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The convoy: the role's robs and the carts on the road (CampHandlers).
        /// </summary>
        static void CampGrainInfo(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampGrainInfo req = Dispatcher.Read<NGReqCampGrainInfo>(body);
            Role role = conn.Role;
            NGAckCampGrainInfo ack = new NGAckCampGrainInfo
            {
                version = (uint)req.version + 1,
                robCount = role.GrainRobs,
                refresh = req.refresh,
            };
            ack.cars.AddRange(CampHandlers.Carts(d).ConvertAll(cart => CampHandlers.CarInfo(d, cart)));
            conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainInfo, PkgHelper.RESULT_OK, ack);
        }
    
        /// <summary>
        /// The role's camp mines.
        /// </summary>
        static void MineList(Connection conn)
        {
            Role role = conn.Role;
            NGAckMineList ack = new NGAckMineList();
            foreach (CampMine mine in role.CampMines)
            {
                EndUpgrade(mine);
                ack.list.Add(new NewCampResData { id = mine.ID, leve = mine.Level, harvesttime = mine.HarvestTime, leveluptime = mine.LevelUpTime, speedtime = mine.SpeedTime });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckMineList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A mine the role does not hold yet becomes its own at level 1, harvested from now on.
        /// </summary>
        static void MineUnlock(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMineUnlock req = Dispatcher.Read<NGReqMineUnlock>(body);
            Role role = conn.Role;
            if (req.mineid == 0 || role.CampMines.Exists(m => m.ID == req.mineid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMineUnlock, Refused, null);
                return;
            }
            CampMine mine = new CampMine { ID = req.mineid, Level = 1, HarvestTime = PlayerStore.Now() };
            d.Store.Change(() => role.CampMines.Add(mine));
            conn.Send((int)NET_ID_DEFINE.ID.AckMineUnlock, PkgHelper.RESULT_OK, new NGAckMineUnlock { mineid = mine.ID, harvesttime = mine.HarvestTime });
        }

        /// <summary>
        /// A mine whose upgrade time has passed is a level up.
        /// </summary>
        static void EndUpgrade(CampMine mine)
        {
            if (mine.LevelUpTime != 0 && mine.LevelUpTime <= PlayerStore.Now())
            {
                mine.Level++;
                mine.LevelUpTime = 0;
            }
        }

        /// <summary>
        /// What a held mine produced is collected; it produces from now on.
        /// </summary>
        static void MineHarvest(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMineHarvest req = Dispatcher.Read<NGReqMineHarvest>(body);
            CampMine mine = conn.Role.CampMines.Find(m => m.ID == req.mineid);
            if (mine == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMineHarvest, Refused, null);
                return;
            }
            d.Store.Change(() => mine.HarvestTime = PlayerStore.Now());
            conn.Send((int)NET_ID_DEFINE.ID.AckMineHarvest, PkgHelper.RESULT_OK, new NGAckMineHarvest { mineid = mine.ID, harvesttime = mine.HarvestTime });
        }

        /// <summary>
        /// A held mine starts its upgrade for the silver its level costs, when its level has one, the
        /// role's level reaches the one it asks and no upgrade runs; it ends after MineUpgradeSeconds.
        /// </summary>
        static void MineLevelUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMineLevelUp req = Dispatcher.Read<NGReqMineLevelUp>(body);
            Role role = conn.Role;
            CampMine mine = role.CampMines.Find(m => m.ID == req.mineid);
            uint type = req.mineid / 100;
            if (mine != null)
            {
                EndUpgrade(mine);
            }
            if (mine == null || type >= MineUpgradeSilver.Length || mine.Level >= MineUpgradeSilver[type].Length || mine.LevelUpTime != 0
                || role.Level < MineUpgradeLevel[type][mine.Level] || role.Silver < MineUpgradeSilver[type][mine.Level])
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMineLevelUp, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Silver -= MineUpgradeSilver[type][mine.Level];
                mine.LevelUpTime = PlayerStore.Now() + MineUpgradeSeconds;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckMineLevelUp, PkgHelper.RESULT_OK, new NGAckMineLevelUp { mineid = mine.ID, endtime = mine.LevelUpTime });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
        }

        /// <summary>
        /// A held mine produces faster for MineSpeedUpSeconds more.
        /// </summary>
        static void MineSpeedUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqMineSpeedUp req = Dispatcher.Read<NGReqMineSpeedUp>(body);
            CampMine mine = conn.Role.CampMines.Find(m => m.ID == req.mineid);
            if (mine == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMineSpeedUp, Refused, null);
                return;
            }
            d.Store.Change(() => mine.SpeedTime = Math.Max(mine.SpeedTime, PlayerStore.Now()) + MineSpeedUpSeconds);
            conn.Send((int)NET_ID_DEFINE.ID.AckMineSpeedUp, PkgHelper.RESULT_OK, new NGAckMineSpeedUp { mineid = mine.ID, speedtime = mine.SpeedTime });
        }

        static uint MineDefender(Role role)
        {
            return MineDefenderBase + (uint)(role.CampID % CampCount + 1);
        }

        /// <summary>The heroes defending a mine defender's mines.</summary>
        internal static List<FormationUnit> MineDefenders(uint defender)
        {
            List<FormationUnit> units = new List<FormationUnit>();
            units.Add(new FormationUnit { Tid = 101, Level = 1, Hp = 800, Attack = 120, Speed = 35 });
            units.Add(new FormationUnit { Tid = 102, Level = 1, Hp = 600, Attack = 150, Speed = 25 });
            return units;
        }

        static bool MineOpen(Role role, uint mine)
        {
            return role.CampID != 0 && mine >= 1 && mine <= DefenderMines && !role.MinesTaken.Contains(mine);
        }

        /// <summary>The role's opponent: the defender's camp and its mines not yet taken.</summary>
        static void MatchMine(Connection conn)
        {
            Role role = conn.Role;
            if (role.CampID == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMatchMine, Refused, null);
                return;
            }
            GSTAckMatchMineCampRes ack = new GSTAckMatchMineCampRes { campid = (int)(MineDefender(role) - MineDefenderBase) };
            for (uint mine = 1; mine <= DefenderMines; mine++)
            {
                if (MineOpen(role, mine))
                {
                    ack.mines.Add(new STMineDetail { id = mine, type = 1 });
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckMatchMine, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A mine's defence: the role's heroes where its formation puts them, and the defenders.</summary>
        static void GroundCampRes(Connection conn, byte[] body)
        {
            GSTReqGroundCampRes req = Dispatcher.Read<GSTReqGroundCampRes>(body);
            Role role = conn.Role;
            if (!MineOpen(role, req.mid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGroundCampRes, Refused, null);
                return;
            }
            uint defender = MineDefender(role);
            GSTAckGroundCampRes ack = new GSTAckGroundCampRes { szName = FightHandlers.DefenderName(defender), gangName = string.Empty, unUserID = defender };
            foreach (HeroState hero in HeroHandlers.Heroes(role))
            {
                ack.selfheros.Add(new TTrialsAttr { unHeroTid = hero.Tid, npos = (byte)hero.Pos, nCurHp = hero.Hp, nOriHp = hero.Hp, nLevel = (int)hero.Level });
            }
            List<FormationUnit> units = MineDefenders(defender);
            for (int i = 0; i < units.Count; i++)
            {
                ack.otherheros.Add(new TTrialsAttr { unHeroTid = units[i].Tid, npos = (byte)(i + 1), nCurHp = units[i].Hp, nOriHp = units[i].Hp, nLevel = (int)units[i].Level });
                ack.unBattlePower += (int)(units[i].Hp + units[i].Attack);
                ack.defendSpeed = Math.Max(ack.defendSpeed, (int)units[i].Speed);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGroundCampRes, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The fight for an open mine, with the heroes placed and the stamina it takes: answered with
        /// its battle report, resolved against the defenders and kept until the submit.
        /// </summary>
        static void BattleCampRes(Dispatcher d, Connection conn, byte[] body)
        {
            GSTReqBattleCampRes req = Dispatcher.Read<GSTReqBattleCampRes>(body);
            Role role = conn.Role;
            List<FormationUnit> heroes = HeroHandlers.Placed(role, req.heros.ConvertAll(id => (uint)id));
            if (!MineOpen(role, req.mid) || heroes.Count == 0 || role.Stamina < MineFightStamina)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckBattleCampRes, Refused, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, MineDefenders(MineDefender(role)), true);
            Log.Line(conn.Name, "   mine fight " + req.mid + ": " + report.matchs[0].result);
            d.Store.Change(() => role.CampResFight = new CampResFight { Mine = req.mid, Star = report.star, Hp = SelfHpAfter(report) });
            conn.Send((int)NET_ID_DEFINE.ID.AckBattleCampRes, PkgHelper.RESULT_OK, new GSTAckBattleCampRes { battle = BattleResolver.Serialize(report) });
        }

        /// <summary>
        /// The submit that follows the played fight settles the fight kept: it takes the stamina, a win
        /// takes the mine; the result goes out as the battle notify, then the heroes' hp after it (the
        /// camp notify the result window waits for, the trial's, which the client reads for the mines too).
        /// </summary>
        static void CommitCampRes(Dispatcher d, Connection conn, byte[] body)
        {
            GSTReqCommitCampRes req = Dispatcher.Read<GSTReqCommitCampRes>(body);
            Role role = conn.Role;
            CampResFight fight = role.CampResFight;
            if (fight == null || fight.Mine != req.mid)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCommitCampRes, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.CampResFight = null;
                role.Stamina -= Math.Min(role.Stamina, MineFightStamina);
                if (fight.Star > 0)
                {
                    role.MinesTaken.Add(fight.Mine);
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckCommitCampRes, PkgHelper.RESULT_OK, new GSTAckCommitCampRes());
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_STAMINA, role.Stamina);
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)fight.Star, battleType = (uint)SERVER_MODULE_ID.ID_MODULE_CAMP_MINE });
            NGNtyTrialsCurCampInfo camp = new NGNtyTrialsCurCampInfo();
            foreach (KeyValuePair<uint, uint> hp in fight.Hp)
            {
                camp.curCampInfoList.Add(new TTrialsCurCampHero { tid = hp.Key, curHP = hp.Value });
            }
            conn.Send((int)NET_ID_DEFINE.ID.TrialsNtyCurCampInfo, PkgHelper.RESULT_OK, camp);
        }
    }
}
