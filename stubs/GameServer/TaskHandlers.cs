/*
 * Stand-in for the game's servers: tasks and the role's level (TaskProxy, PlayerLvUpProxy), travel,
 * team PVE rooms (with their fights), the home (its challenges' fights), the offices (their info, an
 * office opened, a hero appointed) and the rank board (TravelProxy, TeamPVEProxy, HomeProxy,
 * HeroOfficeProxy, RankProxy). The role's tasks are kept with it: main tasks in a chain, daily tasks
 * renewed each day, seven-day tasks of the days since the role was made. A task counts from the
 * role's state (its level, a login); a finished task's reward goes to the role, whose level rises
 * with the experience it gets up to the last level, where its experience stays full. Travel: the level's info, its monster's fight (the battle report
 * resolved from the heroes placed) settled on the submit, the level's award and the next level; its
 * stage awards (taken once), rank, the records of each level (the least power, the fewest rounds) with
 * their reports, and the reset of the level's fight. The seven-day shop (a day's bundles bought in
 * order, each once), the activity seven days' time left and the main screen's module tips (a finished
 * task raises the task module's, collected when seen). Team rooms: joining one (auto-join takes the
 * first with room; the other members hear the join), leaving one (the other members hear it), the
 * leader's start (the room's fight for every member), the leader's kick and reset, the award a beaten
 * boss leaves its members, taken or given up, and the camp battle sign a join sends (no answer);
 * another player's room is made, joined and
 * left as its requests would (OpenRoom, JoinRoom, LeaveRoom, which the tests call). Home: a
 * building's level-up in a build queue for its cost, sped up for diamonds or cancelled (part of the
 * cost back), a queue bought, a hero appointed (building 5 produces), the market's trade (the market
 * is building 4), the challenges' sweep (the last beaten one's award for each hour passed) and the
 * extortion (two hours' sweep at once, for its item or diamonds). The rank window's guild board (its
 * count on the rank list, the guilds by page).
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class RoleTask
    {
        public uint TaskID { get; set; }
        public int Count { get; set; }
        public int Status { get; set; }
    }

    public partial class Role
    {
        public List<RoleTask> Tasks { get; set; } = new List<RoleTask>();
        /// <summary>Day number (days since 1970) the daily tasks were handed out.</summary>
        public uint TaskDay { get; set; }
        /// <summary>Seven-day shop: bundles bought by day; module tips not yet collected.</summary>
        public Dictionary<uint, uint> SevenShopBought { get; set; } = new Dictionary<uint, uint>();
        public List<uint> ModuleTips { get; set; } = new List<uint>();
        /// <summary>Travel: the tower level reached, the heroes fallen on it, whether its award is taken.</summary>
        public uint TravelLevel { get; set; } = 1;
        public List<uint> TravelDeadHeroes { get; set; } = new List<uint>();
        public uint TravelGotAward { get; set; }
        /// <summary>Travel: whether the level's monster is beaten, and the fight given and not yet submitted.</summary>
        public uint TravelBeaten { get; set; }
        public TravelFight TravelFight { get; set; }
        /// <summary>Team PVE: the team awards left today and the room the role is in (0: none).</summary>
        public uint TeamAwardsLeft { get; set; } = TaskHandlers.TeamAwardsPerDay;
        public uint TeamRoomId { get; set; }
        /// <summary>Team PVE: the award a beaten boss left the role, waiting to be taken or given up (item, count ...).</summary>
        public List<uint> TeamReward { get; set; } = new List<uint>();
        /// <summary>Travel: the stage awards taken (by tower level); the camp battle's sign.</summary>
        public List<uint> TravelStagesTaken { get; set; } = new List<uint>();
        public uint CampBattleSign { get; set; }
        /// <summary>Home: when each building's level-up ends (0: none going on), the cooldown queues bought,
        /// the heroes appointed (hero id to building id) and the extortions made today.</summary>
        public Dictionary<uint, uint> HomeBuildEnds { get; set; } = new Dictionary<uint, uint>();
        public uint HomeCdq { get; set; }
        public Dictionary<uint, uint> HomeHeroes { get; set; } = new Dictionary<uint, uint>();
        public int HomeExtorts { get; set; }
        public uint HomeExtortDay { get; set; }
        /// <summary>Home: building levels by building id (the HomeBuildingSlot rows; 4 is the market, 5 a production building heroes are appointed to), and the stored resources.</summary>
        public Dictionary<uint, uint> HomeBuilds { get; set; } = new Dictionary<uint, uint> { { 1, 1 }, { 2, 1 }, { 3, 1 }, { 4, 1 }, { 5, 1 } };
        public long Wood { get; set; }
        public long Stone { get; set; }
        public long Iron { get; set; }
        public long Food { get; set; }
        /// <summary>Home challenges: the one to fight next, when the first was beaten (the sweep's start)
        /// and the fight given and not yet submitted (0: none) with its outcome.</summary>
        public uint HomeBattleID { get; set; } = 1;
        public uint HomeSweepTime { get; set; }
        public uint HomeFightID { get; set; }
        public uint HomeFightStar { get; set; }
        /// <summary>Offices: prestige level and experience, and the opened offices by office id.</summary>
        public uint PrestigeLevel { get; set; } = 1;
        public uint PrestigeExp { get; set; }
        public List<RoleOffice> Offices { get; set; } = new List<RoleOffice>();
    }

    public class RoleOffice
    {
        public uint Id { get; set; }
        public uint Level { get; set; }
        public uint HeroId { get; set; }
    }

    /// <summary>A travel fight given: the monster fought, whether it was won, the heroes fallen in it.</summary>
    public class TravelFight
    {
        public uint Monster { get; set; }
        /// <summary>The heroes' power, the rounds it took and its report, which the level's records keep.</summary>
        public uint Power { get; set; }
        public uint Rounds { get; set; }
        public byte[] Report { get; set; }
        public bool Win { get; set; }
        public List<uint> Fallen { get; set; } = new List<uint>();
    }

    /// <summary>A team PVE room: the boss it fights, its leader and its members' user ids; once the leader
    /// starts it, the fight: the members ready, the monsters beaten (by whom), each member's wins, the
    /// heroes each has sent and the monster each is fighting now.</summary>
    public class TeamRoom
    {
        public uint Id;
        public uint BossId;
        public uint LeaderId;
        public List<uint> Members = new List<uint>();
        public bool Fighting;
        public List<uint> Ready = new List<uint>();
        public Dictionary<uint, uint> Beaten = new Dictionary<uint, uint>();
        public Dictionary<uint, uint> Wins = new Dictionary<uint, uint>();
        public Dictionary<uint, List<uint>> Used = new Dictionary<uint, List<uint>>();
        public Dictionary<uint, uint> Fights = new Dictionary<uint, uint>();
        public Dictionary<uint, uint> FightStars = new Dictionary<uint, uint>();
    }

    public static class TaskHandlers
    {
        /// <summary>The reward of a task that is not finished, already taken or not the role's.</summary>
        public const uint TaskNotDone = 1;
        /// <summary>A request before the connection's account has a role.</summary>
        public const uint NoRole = 2;

        public const int Doing = 0;
        public const int Done = 1;
        public const int Rewarded = 2;

        public const int SevenDays = 7;
        const uint DaySeconds = 86400;

        // Coin ids of the rewards (the client's PlayerProxy.CoinType).
        public const uint CoinDiamond = 1;
        public const uint CoinExp = 4;

        public enum Kind { Main, Daily, Seven }
        public enum Goal { Level, Login }

        public class TaskDef
        {
            public uint Id;
            public Kind Kind;
            public Goal Goal;
            public int Target;
            public uint Next;
            public uint[] Rewards; // coin id, count, coin id, count ...
        }

        /// <summary>The tasks handed out, as the Task table rows of the client name them.</summary>
        public static readonly TaskDef[] Defs =
        {
            new TaskDef { Id = 100001, Kind = Kind.Main, Goal = Goal.Level, Target = 1, Next = 100002, Rewards = new uint[] { CoinDiamond, 20, CoinExp, 150 } },
            new TaskDef { Id = 100002, Kind = Kind.Main, Goal = Goal.Level, Target = 3, Rewards = new uint[] { CoinDiamond, 30 } },
            new TaskDef { Id = 200001, Kind = Kind.Daily, Goal = Goal.Login, Target = 1, Rewards = new uint[] { CoinDiamond, 5 } },
            // A daily task whose go button leads to the camp's turntable (Task 200002, JumpUI ID_MODULE_CAMP_TURN).
            new TaskDef { Id = 200002, Kind = Kind.Daily, Goal = Goal.Level, Target = 99, Rewards = new uint[] { CoinDiamond, 5 } },
            new TaskDef { Id = 300001, Kind = Kind.Seven, Goal = Goal.Level, Target = 1, Rewards = new uint[] { CoinDiamond, 10 } },
        };

        /// <summary>Experience a level needs to reach the next (the RoleExp table's ExpNeed).</summary>
        public static uint ExpNeed(int level)
        {
            return (uint)(100 * level);
        }

        /// <summary>The role's last level (RoleBase 1, the last RoleExp row).</summary>
        public const int MaxLevel = 8;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqTaskList, (conn, head, body) => SendTasks(d, conn, Kind.Main, (int)NET_ID_DEFINE.ID.AckTaskList));
            d.Add(NET_ID_DEFINE.ID.ReqDailyTasks, (conn, head, body) => SendTasks(d, conn, Kind.Daily, (int)NET_ID_DEFINE.ID.AckDailyTasks));
            d.Add(NET_ID_DEFINE.ID.ReqSevenDayTasks, (conn, head, body) => SevenDayTasks(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqTaskReward, (conn, head, body) => TaskReward(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqASevenDayTasks, (conn, head, body) => ASevenDayTasks(conn));
            d.Add(NET_ID_DEFINE.ID.ReqBuySevenDayShop, (conn, head, body) => BuySevenDayShop(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCollectModuleTips, (conn, head, body) => ModuleTips(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTravelBasicInfo, (conn, head, body) => TravelBasicInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqTravelGetGround, (conn, head, body) => TravelGetGround(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTravelCommitGround, (conn, head, body) => TravelCommitGround(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqTravelGetLevelAward, (conn, head, body) => TravelGetLevelAward(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqTravelNextLevel, (conn, head, body) => TravelNextLevel(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqBasicInfo, (conn, head, body) => TeamBasicInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqRoomList, (conn, head, body) => RoomList(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRoomCreate, (conn, head, body) => RoomCreate(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRoomInfo, (conn, head, body) => RoomInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqRoomLeave, (conn, head, body) => RoomLeave(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqRoomReady, (conn, head, body) => RoomReady(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqMonsterDetail, (conn, head, body) => MonsterDetail(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetGround, (conn, head, body) => TeamGetGround(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCommitGround, (conn, head, body) => TeamCommitGround(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyInfo, (conn, head, body) => FamilyInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyFight, (conn, head, body) => FamilyFight(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyBCommit, (conn, head, body) => FamilyCommit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqOfficeInfo, (conn, head, body) => OfficeInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqOfficeOpen, (conn, head, body) => OfficeOpen(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqOfficialPosition, (conn, head, body) => OfficePosition(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRankList, (conn, head, body) => RankList(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRolesShowInfo, (conn, head, body) => RolesShowInfo(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTravelStageAwardStatus, (conn, head, body) => TravelStageAwardStatus(conn));
            d.Add(NET_ID_DEFINE.ID.ReqTravelGetStageAward, (conn, head, body) => TravelGetStageAward(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTravelRank, (conn, head, body) => TravelRank(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqTravelReportSummary, (conn, head, body) => TravelReportSummary(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTravelReport, (conn, head, body) => TravelReport(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqTravelReset, (conn, head, body) => TravelReset(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqRoomJoin, (conn, head, body) => RoomJoin(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqKickMember, (conn, head, body) => RoomKick(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqReset, (conn, head, body) => RoomReset(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetAward, (conn, head, body) => TeamAward(d, conn, true));
            d.Add(NET_ID_DEFINE.ID.ReqGiveUpAward, (conn, head, body) => TeamAward(d, conn, false));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleChangeSign, (conn, head, body) => CampBattleSign(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyLevelup, (conn, head, body) => FamilyBuild(d, conn, body, NET_ID_DEFINE.ID.AckFamilyLevelup));
            d.Add(NET_ID_DEFINE.ID.ReqFamilySpeed, (conn, head, body) => FamilyBuild(d, conn, body, NET_ID_DEFINE.ID.AckFamilySpeed));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyCancelUp, (conn, head, body) => FamilyBuild(d, conn, body, NET_ID_DEFINE.ID.AckFamilyCancelUp));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyBuyCDQ, (conn, head, body) => FamilyBuyCdq(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyAppoint, (conn, head, body) => FamilyAppoint(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyMarket, (conn, head, body) => FamilyMarket(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFamilySweep, (conn, head, body) => FamilyChallenge(d, conn, true));
            d.Add(NET_ID_DEFINE.ID.ReqFamilyExtort, (conn, head, body) => FamilyChallenge(d, conn, false));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueList, (conn, head, body) => LeagueRank(d, conn, body));
        }

        static TaskDef Def(uint id)
        {
            return Array.Find(Defs, t => t.Id == id);
        }

        /// <summary>
        /// Hands out the tasks the role has not had (the first of the main chain, the day's daily
        /// tasks, the seven-day tasks) and counts each from the role's state.
        /// </summary>
        static void Refresh(Role role)
        {
            uint today = PlayerStore.Now() / DaySeconds;
            if (role.TaskDay != today)
            {
                role.Tasks.RemoveAll(t => Def(t.TaskID) == null || Def(t.TaskID).Kind == Kind.Daily);
                role.TaskDay = today;
            }
            foreach (TaskDef def in Defs)
            {
                bool chained = Array.Exists(Defs, t => t.Next == def.Id);
                if (def.Kind == Kind.Main && chained)
                {
                    continue;
                }
                if (!role.Tasks.Exists(t => t.TaskID == def.Id) && !(def.Kind == Kind.Main && role.Tasks.Exists(t => Def(t.TaskID) != null && Def(t.TaskID).Kind == Kind.Main)))
                {
                    role.Tasks.Add(new RoleTask { TaskID = def.Id });
                }
            }
            foreach (RoleTask task in role.Tasks)
            {
                TaskDef def = Def(task.TaskID);
                if (def == null || task.Status != Doing)
                {
                    continue;
                }
                task.Count = def.Goal == Goal.Level ? role.Level : 1;
                if (task.Count >= def.Target)
                {
                    task.Status = Done;
                    if (!role.ModuleTips.Contains(TaskTip))
                    {
                        role.ModuleTips.Add(TaskTip);
                    }
                }
            }
        }

        static List<NGTTaskItem> Items(Role role, Kind kind)
        {
            List<NGTTaskItem> items = new List<NGTTaskItem>();
            foreach (RoleTask task in role.Tasks)
            {
                TaskDef def = Def(task.TaskID);
                if (def != null && def.Kind == kind)
                {
                    items.Add(new NGTTaskItem { taskID = task.TaskID, status = task.Status, count = task.Count });
                }
            }
            return items;
        }

        static void SendTasks(Dispatcher d, Connection conn, Kind kind, int ackId)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send(ackId, NoRole, null);
                return;
            }
            List<NGTTaskItem> items = null;
            d.Store.Change(() => { Refresh(role); items = Items(role, kind); });
            if (kind == Kind.Daily)
            {
                NGAckDailyTasks ack = new NGAckDailyTasks();
                ack.tasks.AddRange(items);
                conn.Send(ackId, PkgHelper.RESULT_OK, ack);
            }
            else
            {
                NGAckTaskList ack = new NGAckTaskList();
                ack.tasks.AddRange(items);
                conn.Send(ackId, PkgHelper.RESULT_OK, ack);
            }
        }

        internal static void SevenDayTasks(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckSevenDayTasks, NoRole, null);
                return;
            }
            NGAckSevenDayTasks ack = new NGAckSevenDayTasks();
            d.Store.Change(() => { Refresh(role); ack.tasks.AddRange(Items(role, Kind.Seven)); });
            ack.left_time = SevenDaysLeft(role);
            ack.today = Math.Min((PlayerStore.Now() - role.CreateTime) / DaySeconds + 1, SevenDays);
            ack.haveBuyDay.AddRange(BuyDays(role));
            conn.Send((int)NET_ID_DEFINE.ID.AckSevenDayTasks, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The activity seven days (the main window's seven-day button): the time left of the
        /// seven days since the role was made; the stand-in hands out none of its tasks, chests or pot.</summary>
        static void ASevenDayTasks(Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckASevenDayTasks, NoRole, null);
                return;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckASevenDayTasks, PkgHelper.RESULT_OK, new NGAckASevenDayTasks { left_time = SevenDaysLeft(role) });
        }

        /// <summary>The time left of the seven days since the role was made.</summary>
        static uint SevenDaysLeft(Role role)
        {
            uint passed = PlayerStore.Now() - role.CreateTime;
            uint total = SevenDays * DaySeconds;
            return passed < total ? total - passed : 0;
        }

        public class Bundle
        {
            public uint Day, Index, Coin, Price;
            public uint[] Items; // item, count, item, count ...
        }

        /// <summary>The seven-day shop's bundles, as the SevenDayShop rows name them: a day's bundles are
        /// bought in their order, each once.</summary>
        public static readonly Bundle[] Bundles =
        {
            new Bundle { Day = 1, Index = 1, Coin = CoinDiamond, Price = 20, Items = new uint[] { 30002, 2 } },
            new Bundle { Day = 1, Index = 2, Coin = CoinDiamond, Price = 30, Items = new uint[] { 30002, 3 } },
        };
        /// <summary>A day not yet reached or without a bundle left, or too few diamonds.</summary>
        public const uint BundleRefused = 3;
        /// <summary>The task module's tip (the client's ServerSytemType.MODULE_TIPS_TASK).</summary>
        public const uint TaskTip = 0xCB0C;

        static List<NGTBuyDay> BuyDays(Role role)
        {
            List<NGTBuyDay> days = new List<NGTBuyDay>();
            foreach (KeyValuePair<uint, uint> day in role.SevenShopBought)
            {
                days.Add(new NGTBuyDay { taskID = (int)day.Key, count = (int)day.Value });
            }
            return days;
        }

        /// <summary>The day's next bundle (the seven-day window's shop): its price taken, its items given.</summary>
        static void BuySevenDayShop(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqBuySevenDayShop req = Dispatcher.Read<NGReqBuySevenDayShop>(body);
            Role role = conn.Role;
            uint bought = 0;
            Bundle bundle = null;
            if (role != null)
            {
                role.SevenShopBought.TryGetValue(req.day, out bought);
                bundle = Array.Find(Bundles, b => b.Day == req.day && b.Index == bought + 1);
            }
            if (bundle == null || (PlayerStore.Now() - role.CreateTime) / DaySeconds + 1 < req.day || role.Diamond < bundle.Price)
            {
                Log.Line(conn.Name, "   seven-day bundle of day " + req.day + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckBuySevenDayShop, BundleRefused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Diamond -= bundle.Price;
                role.SevenShopBought[req.day] = bought + 1;
                for (int i = 0; i + 1 < bundle.Items.Length; i += 2)
                {
                    ShopHandlers.AddToBag(role, bundle.Items[i], (int)bundle.Items[i + 1]);
                }
            });
            Log.Line(conn.Name, "   seven-day bundle " + bundle.Index + " of day " + req.day + " bought");
            NGAckBuySevenDayShop ack = new NGAckBuySevenDayShop();
            ack.haveBuyDay.AddRange(BuyDays(role));
            conn.Send((int)NET_ID_DEFINE.ID.AckBuySevenDayShop, PkgHelper.RESULT_OK, ack);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            for (int i = 0; i + 1 < bundle.Items.Length; i += 2)
            {
                ShopHandlers.SendBagChange(conn, role, bundle.Items[i]);
            }
        }

        /// <summary>The main screen's module tips: the tips a request names are collected (seen), and the
        /// answer carries those still waiting (a finished task raises the task module's).</summary>
        static void ModuleTips(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCollectModuleTips req = Dispatcher.Read<NGReqCollectModuleTips>(body);
            Role role = conn.Role;
            NGAckCollectModuleTips ack = new NGAckCollectModuleTips();
            if (role != null)
            {
                d.Store.Change(() => { Refresh(role); role.ModuleTips.RemoveAll(req.tips.Contains); });
                ack.tips.AddRange(role.ModuleTips);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCollectModuleTips, PkgHelper.RESULT_OK, ack);
        }

        static void TaskReward(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTaskReward req = Dispatcher.Read<NGReqTaskReward>(body);
            Role role = conn.Role;
            RoleTask task = role == null ? null : role.Tasks.Find(t => t.TaskID == req.taskID);
            TaskDef def = Def(req.taskID);
            if (task == null || def == null || task.Status != Done)
            {
                Log.Line(conn.Name, "   task " + req.taskID + " has no reward to take");
                conn.Send((int)NET_ID_DEFINE.ID.AckTaskReward, TaskNotDone, null);
                return;
            }
            NGAckTaskReward ack = new NGAckTaskReward();
            ack.taskID = req.taskID;
            int oldLevel = role.Level;
            d.Store.Change(() =>
            {
                task.Status = Rewarded;
                for (int i = 0; i + 1 < def.Rewards.Length; i += 2)
                {
                    ack.items.Add(new IdCount { id = def.Rewards[i], count = def.Rewards[i + 1] });
                    Give(role, def.Rewards[i], def.Rewards[i + 1]);
                }
                if (def.Kind == Kind.Main && def.Next != 0)
                {
                    role.Tasks.Remove(task);
                    role.Tasks.Add(new RoleTask { TaskID = def.Next });
                }
                Refresh(role);
            });
            Log.Line(conn.Name, "   task " + req.taskID + " rewarded, level " + oldLevel + " -> " + role.Level);
            conn.Send((int)NET_ID_DEFINE.ID.AckTaskReward, PkgHelper.RESULT_OK, ack);
            SendRoleAttrs(conn, role, oldLevel);
            if (def.Kind == Kind.Main)
            {
                NGAckTaskList list = new NGAckTaskList();
                list.tasks.AddRange(Items(role, Kind.Main));
                conn.Send((int)NET_ID_DEFINE.ID.NtyTaskList, PkgHelper.RESULT_OK, list);
            }
        }

        /// <summary>
        /// A coin reward to the role; experience raises its level while it covers ExpNeed, up to
        /// MaxLevel, whose experience stays full (as the client shows a role at its last level).
        /// </summary>
        public static void Give(Role role, uint coin, uint count)
        {
            if (coin == CoinDiamond)
            {
                role.Diamond += count;
            }
            else if (coin == CoinExp)
            {
                role.Exp += count;
                while (role.Level < MaxLevel && role.Exp >= ExpNeed(role.Level))
                {
                    role.Exp -= ExpNeed(role.Level);
                    role.Level++;
                }
                if (role.Level == MaxLevel)
                {
                    role.Exp = ExpNeed(MaxLevel);
                }
            }
        }

        /// <summary>
        /// The role's changed values (PlayerProxy reads diamond, level and exp from GSNtyUpdateRoleInfo)
        /// and, when the level rose, the level-up push PlayerLvUpProxy keeps.
        /// </summary>
        public static void SendRoleAttrs(Connection conn, Role role, int oldLevel)
        {
            NGNtyUpdateRoleInfo info = new NGNtyUpdateRoleInfo();
            info.attrs.Add(new NGTRoleAttrValue { type = 1, value = (int)role.Diamond });
            info.attrs.Add(new NGTRoleAttrValue { type = 100, value = role.Level });
            info.attrs.Add(new NGTRoleAttrValue { type = 4, value = (int)role.Exp });
            conn.Send((int)NET_ID_DEFINE.ID.GSNtyUpdateRoleInfo, PkgHelper.RESULT_OK, info);
            if (role.Level > oldLevel)
            {
                NGNtyLevelUp up = new NGNtyLevelUp();
                up.oLevel = (uint)oldLevel;
                up.nLevel = (uint)role.Level;
                up.oAp = role.Power;
                up.nAp = role.Power;
                up.oStamina = role.Stamina;
                up.nStamina = role.Stamina;
                conn.Send((int)NET_ID_DEFINE.ID.GSNtyUpdateRoleLevel, PkgHelper.RESULT_OK, up);
            }
        }
        // Travel (TravelProxy): the tower level the role stands on, whose one monster (TravelMonster row of
        // the level's number) is fought from the formation window; the fight's answer is its battle
        // report, resolved from the heroes placed (not fallen on the travel) against the monster, and
        // the submit that follows the played fight settles it: a win beats the monster, the heroes
        // left without hp fall. A level beaten gives its award (TravelLevelAward, once), after which
        // the role goes on to the next level, up to the last (the TravelBase 4 row).

        public const uint TravelLastLevel = 2;
        public const uint TravelLevelAward = 60001;

        static void TravelBasicInfo(Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTravelBasicInfo, NoRole, null);
                return;
            }
            NGAckTravelBasicInfo ack = new NGAckTravelBasicInfo();
            ack.towerlevel = role.TravelLevel;
            ack.heros.AddRange(role.TravelDeadHeroes);
            ack.gotaward = role.TravelGotAward;
            ack.monster.Add(new IdCount { id = role.TravelLevel, count = role.TravelBeaten });
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelBasicInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The travel monster of level n: one unit, stronger the further the level.</summary>
        static List<FormationUnit> TravelMonster(uint level)
        {
            return new List<FormationUnit> { new FormationUnit { Tid = 301, Level = level, Hp = 300 * level, Attack = 50 * level, Speed = 25 } };
        }

        static void TravelGetGround(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTravelGetGround req = Dispatcher.Read<NGReqTravelGetGround>(body);
            Role role = conn.Role;
            List<FormationUnit> heroes = HeroHandlers.Placed(role, new[] { req.hero1, req.hero2, req.hero3, req.hero4, req.hero5, req.hero6 }, id => role.TravelDeadHeroes.Contains(id));
            if (role == null || req.monster != role.TravelLevel || role.TravelBeaten != 0 || heroes.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTravelGetGround, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, TravelMonster(req.monster), false);
            TravelFight fight = new TravelFight { Monster = req.monster, Win = report.matchs[0].result == SanGuo.Battle.Result.kWin };
            fight.Power = Power(heroes);
            fight.Rounds = report.matchs[0].nround;
            fight.Report = BattleResolver.Serialize(report);
            foreach (KeyValuePair<uint, uint> hp in ActivityHandlers.SelfHpAfter(report))
            {
                if (hp.Value == 0)
                {
                    fight.Fallen.Add(hp.Key);
                }
            }
            Log.Line(conn.Name, "   travel fight, level " + req.monster + ": " + report.matchs[0].result);
            d.Store.Change(() => role.TravelFight = fight);
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelGetGround, PkgHelper.RESULT_OK, report);
        }

        static void TravelCommitGround(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            TravelFight fight = role == null ? null : role.TravelFight;
            if (fight == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTravelCommitGround, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            if (fight.Win)
            {
                Record(fight, role.Name);
            }
            d.Store.Change(() =>
            {
                role.TravelFight = null;
                role.TravelBeaten = fight.Win ? 1u : 0u;
                role.TravelDeadHeroes.AddRange(fight.Fallen);
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelCommitGround, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)(fight.Win ? 3 : 0), battleType = (uint)SERVER_MODULE_ID.ID_MODULE_TRAVEL_FIGHT });
        }

        static void TravelGetLevelAward(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null || role.TravelBeaten == 0 || role.TravelGotAward != 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTravelGetLevelAward, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.TravelGotAward = 1;
                ShopHandlers.AddToBag(role, TravelLevelAward, 1);
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelGetLevelAward, PkgHelper.RESULT_OK, new NGAckTravelGetLevelAward { start = role.TravelLevel, stop = role.TravelLevel });
            ShopHandlers.SendBagChange(conn, role, TravelLevelAward);
        }

        static void TravelNextLevel(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null || role.TravelGotAward == 0 || role.TravelLevel >= TravelLastLevel)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTravelNextLevel, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.TravelLevel++;
                role.TravelBeaten = 0;
                role.TravelGotAward = 0;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelNextLevel, PkgHelper.RESULT_OK, null);
        }

        // Team PVE (TeamPVEProxy): rooms are the server's, shared by all roles.

        public const uint TeamAwardsPerDay = 3;
        /// <summary>A room asked for without a boss, or a role already in a room. (The dispatcher
        /// runs one request at a time, so the room list needs no lock of its own.)</summary>
        public const uint RoomRefused = 1;
        static readonly List<TeamRoom> sRooms = new List<TeamRoom>();
        static uint sNextRoomId = 1;

        static void TeamBasicInfo(Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckBasicInfo, NoRole, null);
                return;
            }
            NGAckBasicInfo ack = new NGAckBasicInfo();
            ack.surplusNum = role.TeamAwardsLeft;
            ack.refreshTime = DaySeconds - PlayerStore.Now() % DaySeconds;
            ack.roomId = sRooms.Exists(r => r.Id == role.TeamRoomId) ? role.TeamRoomId : 0;
            for (int i = 0; i + 1 < role.TeamReward.Count; i += 2)
            {
                ack.rewards.Add(new NGTDrop { tid = (int)role.TeamReward[i], count = role.TeamReward[i + 1] });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckBasicInfo, PkgHelper.RESULT_OK, ack);
        }

        static TeamRoomSummary Summary(Dispatcher d, TeamRoom room)
        {
            TeamRoomSummary s = new TeamRoomSummary();
            s.roomId = room.Id;
            s.bossid = room.BossId;
            s.leaderid = room.LeaderId;
            Account leader = d.Store.FindByUserID(room.LeaderId);
            s.Leadername = leader != null && leader.Role != null ? leader.Role.Name : string.Empty;
            foreach (uint uid in room.Members)
            {
                AddMember(d, s.members, uid);
            }
            return s;
        }

        static void AddMember(Dispatcher d, List<TeamRoomMember> members, uint uid)
        {
            Account a = d.Store.FindByUserID(uid);
            if (a != null && a.Role != null)
            {
                members.Add(new TeamRoomMember { uid = uid, name = a.Role.Name, level = (uint)a.Role.Level, pic = a.Role.PicID });
            }
        }

        static void RoomList(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRoomList req = Dispatcher.Read<NGReqRoomList>(body);
            NGAckRoomList ack = new NGAckRoomList();
            foreach (TeamRoom room in sRooms)
            {
                if (req.bossid == 0 || room.BossId == req.bossid)
                {
                    ack.roomlist.Add(Summary(d, room));
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRoomList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A room for the boss made by the role of the account, its leader (a room made, as another player makes one too).</summary>
        public static TeamRoom OpenRoom(PlayerStore store, Account leader, uint bossId)
        {
            TeamRoom room = new TeamRoom { Id = sNextRoomId++, BossId = bossId, LeaderId = leader.UserID };
            room.Members.Add(leader.UserID);
            sRooms.Add(room);
            store.Change(() => leader.Role.TeamRoomId = room.Id);
            return room;
        }

        /// <summary>The role of the account out of its room, which the room's other members hear: the last one out closes it,
        /// a leader's going hands it on.</summary>
        public static void LeaveRoom(PlayerStore store, Account account)
        {
            TeamRoom room = RoomOf(account.Role);
            if (room == null)
            {
                return;
            }
            room.Members.Remove(account.UserID);
            foreach (uint uid in room.Members)
            {
                Connection online = store.FindByUserID(uid).Online;
                if (online != null)
                {
                    online.Send((int)NET_ID_DEFINE.ID.AckRoomLeave, PkgHelper.RESULT_OK, new NGAckRoomLeave { uid = account.UserID });
                }
            }
            if (room.Members.Count == 0)
            {
                sRooms.Remove(room);
            }
            else if (room.LeaderId == account.UserID)
            {
                room.LeaderId = room.Members[0];
            }
            store.Change(() => account.Role.TeamRoomId = 0);
        }

        static void RoomCreate(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRoomCreate req = Dispatcher.Read<NGReqRoomCreate>(body);
            Role role = conn.Role;
            if (role == null || req.bossid == 0 || sRooms.Exists(r => r.Id == role.TeamRoomId))
            {
                Log.Line(conn.Name, "   room for boss " + req.bossid + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckRoomCreate, RoomRefused, null);
                return;
            }
            TeamRoom room = OpenRoom(d.Store, conn.Account, req.bossid);
            Log.Line(conn.Name, "   room " + room.Id + " for boss " + room.BossId);
            conn.Send((int)NET_ID_DEFINE.ID.AckRoomCreate, PkgHelper.RESULT_OK, new NGAckRoomCreate { roomId = room.Id });
        }

        static void RoomInfo(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            TeamRoom room = role == null ? null : sRooms.Find(r => r.Id == role.TeamRoomId);
            if (room == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRoomInfo, RoomRefused, null);
                return;
            }
            NGAckRoomInfo ack = new NGAckRoomInfo();
            ack.roomId = room.Id;
            ack.bossid = room.BossId;
            ack.leaderid = room.LeaderId;
            ack.status = room.Fighting ? 1u : 0u;
            foreach (uint uid in room.Members)
            {
                AddMember(d, ack.members, uid);
            }
            foreach (TeamRoomMember member in ack.members)
            {
                member.status = room.Ready.Contains(member.uid) ? (byte)1 : (byte)0;
                member.attackNum = room.Wins.ContainsKey(member.uid) ? room.Wins[member.uid] : 0;
                if (room.Used.ContainsKey(member.uid))
                {
                    member.heroused.AddRange(room.Used[member.uid]);
                }
            }
            foreach (KeyValuePair<uint, uint> beaten in room.Beaten)
            {
                TeamRoomMember by = ack.members.Find(m => m.uid == beaten.Value);
                ack.deads.Add(new MonsterDead { monsterID = beaten.Key, uid = beaten.Value, pic = by != null ? by.pic : 0, attackName = by != null ? by.name : string.Empty });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRoomInfo, PkgHelper.RESULT_OK, ack);
        }

        static void RoomLeave(Dispatcher d, Connection conn)
        {
            if (RoomOf(conn.Role) == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRoomLeave, RoomRefused, null);
                return;
            }
            LeaveRoom(d.Store, conn.Account);
            conn.Send((int)NET_ID_DEFINE.ID.AckRoomLeave, PkgHelper.RESULT_OK, new NGAckRoomLeave { uid = conn.Account.UserID });
        }

        /// <summary>The monsters of each boss (the TeamChallengeLevel rows' MonsterGroup), and a monster's unit:
        /// the MonsterBase row it shows as, in the first place.</summary>
        static readonly Dictionary<uint, uint[]> TeamBossMonsters = new Dictionary<uint, uint[]> { { 7, new uint[] { 701, 702 } } };
        public const uint TeamMonsterUnit = 7001;

        static FormationUnit TeamMonster(uint monsterID)
        {
            uint step = monsterID % 100;
            return new FormationUnit { Tid = TeamMonsterUnit, Level = step, Hp = 200 * step, Attack = 30 * step, Speed = 10 };
        }

        static TeamRoom RoomOf(Role role)
        {
            return role == null ? null : sRooms.Find(r => r.Id == role.TeamRoomId);
        }

        /// <summary>A monster of the room's boss that is not beaten yet, while the room fights.</summary>
        static bool Fightable(TeamRoom room, uint monsterID)
        {
            return room != null && room.Fighting && TeamBossMonsters.ContainsKey(room.BossId)
                && Array.IndexOf(TeamBossMonsters[room.BossId], monsterID) >= 0 && !room.Beaten.ContainsKey(monsterID);
        }

        /// <summary>
        /// A member's ready flag (the room window's start button sends the leader's; a member has no button
        /// of its own, it waits for the leader's start): the leader's starts the room's fight, whose room
        /// information follows to every member.
        /// </summary>
        static void RoomReady(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRoomReady req = Dispatcher.Read<NGReqRoomReady>(body);
            TeamRoom room = RoomOf(conn.Role);
            if (room == null || room.Fighting)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRoomReady, RoomRefused, null);
                return;
            }
            uint uid = conn.Account.UserID;
            room.Ready.Remove(uid);
            if (req.status != 0)
            {
                room.Ready.Add(uid);
            }
            room.Fighting = uid == room.LeaderId && req.status != 0;
            Log.Line(conn.Name, "   room " + room.Id + (room.Fighting ? " fights" : " ready " + req.status));
            conn.Send((int)NET_ID_DEFINE.ID.AckRoomReady, PkgHelper.RESULT_OK, new NGAckRoomReady { uid = uid, status = req.status });
            foreach (uint member in room.Fighting ? room.Members : new List<uint>())
            {
                Connection online = d.Store.FindByUserID(member).Online;
                if (online != null)
                {
                    RoomInfo(d, online);
                }
            }
        }

        /// <summary>A monster the room fights, for the line-up against it: its unit, power and speed.</summary>
        static void MonsterDetail(Connection conn, byte[] body)
        {
            NGReqMonsterDetail req = Dispatcher.Read<NGReqMonsterDetail>(body);
            if (!Fightable(RoomOf(conn.Role), req.monsterID))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckMonsterDetail, RoomRefused, null);
                return;
            }
            FormationUnit unit = TeamMonster(req.monsterID);
            NGAckMonsterDetail ack = new NGAckMonsterDetail { monsterID = req.monsterID, power = unit.Attack * 10 + unit.Hp, speed = unit.Speed };
            ack.heros.Add(new HeroHP { hid = unit.Tid, level = unit.Level, hp = unit.Hp, maxhp = unit.Hp, pos = 1 });
            conn.Send((int)NET_ID_DEFINE.ID.AckMonsterDetail, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A member's fight against a monster of the room (the line-up's challenge): resolved at once
        /// (BattleResolver) from the member's heroes not sent before against the monster, and kept for the
        /// member; the answer's body is its battle report.
        /// </summary>
        static void TeamGetGround(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetGround req = Dispatcher.Read<NGReqGetGround>(body);
            Role role = conn.Role;
            TeamRoom room = RoomOf(role);
            uint uid = conn.Account.UserID;
            List<uint> used = room != null && room.Used.ContainsKey(uid) ? room.Used[uid] : new List<uint>();
            List<FormationUnit> heroes = HeroHandlers.Placed(role, req.heros, used.Contains);
            if (!Fightable(room, req.monsterID) || heroes.Count == 0)
            {
                Log.Line(conn.Name, "   team fight against " + req.monsterID + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckGetGround, RoomRefused, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, new List<FormationUnit> { TeamMonster(req.monsterID) }, false);
            Log.Line(conn.Name, "   team fight against " + req.monsterID + ": " + report.matchs[0].result);
            room.Fights[uid] = req.monsterID;
            room.FightStars[uid] = report.star;
            room.Used[uid] = new List<uint>(used);
            room.Used[uid].AddRange(heroes.ConvertAll(u => u.Tid));
            conn.Send((int)NET_ID_DEFINE.ID.AckGetGround, PkgHelper.RESULT_OK, report);
        }

        /// <summary>
        /// The submit that follows the played fight settles it for the room: a win beats the monster and
        /// counts for the member; the monster is released with the outcome, and the result goes out as
        /// the battle notify the result window waits for.
        /// </summary>
        static void TeamCommitGround(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCommitGround req = Dispatcher.Read<NGReqCommitGround>(body);
            TeamRoom room = RoomOf(conn.Role);
            uint uid = conn.Account.UserID;
            if (room == null || !room.Fights.ContainsKey(uid) || room.Fights[uid] != req.monsterID)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCommitGround, RoomRefused, null);
                return;
            }
            uint star = room.FightStars[uid];
            room.Fights.Remove(uid);
            if (star > 0)
            {
                room.Beaten[req.monsterID] = uid;
                room.Wins[uid] = (room.Wins.ContainsKey(uid) ? room.Wins[uid] : 0) + 1;
                if (Array.TrueForAll(TeamBossMonsters[room.BossId], room.Beaten.ContainsKey))
                {
                    BossBeaten(d, room);
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCommitGround, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.AckReleaseTarget, PkgHelper.RESULT_OK, new NGAckReleaseTarget { monsterID = req.monsterID, uid = uid, win = star > 0 ? 1u : 0u });
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)star, battleType = (uint)SERVER_MODULE_ID.ID_MODULE_TEAM_BATTLE });
        }

        // Home (HomeProxy.ReqFamilyInfo): the role's buildings and stores, and the challenges' fights.

        static void FamilyInfo(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFamilyInfo, NoRole, null);
                return;
            }
            NGAckFamilyInfo ack = new NGAckFamilyInfo();
            d.Store.Change(() =>
            {
                foreach (uint id in new List<uint>(role.HomeBuilds.Keys))
                {
                    ack.builds.Add(Build(role, id));
                }
            });
            ack.ranks.AddRange(ack.builds.FindAll(b => b.endtimes != 0));
            ack.cdqcnt = Math.Max(role.HomeCdq, 1);
            foreach (KeyValuePair<uint, uint> hero in role.HomeHeroes)
            {
                ack.heroes.Add(new NGTFamilyHero { heroId = hero.Key, buildid = hero.Value });
            }
            ack.leftoverRakedCount = role.HomeExtortDay == PlayerStore.Now() / DaySeconds ? HomeExtortsPerDay - role.HomeExtorts : HomeExtortsPerDay;
            ack.wood = role.Wood;
            ack.stone = role.Stone;
            ack.iron = role.Iron;
            ack.food = role.Food;
            ack.curBattleID = (int)role.HomeBattleID;
            ack.lastSweepGetTime = (int)role.HomeSweepTime;
            conn.Send((int)NET_ID_DEFINE.ID.AckFamilyInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The last home challenge (the HomeChallenge rows 1-3); beating it leaves it the one to fight.</summary>
        public const uint HomeLastBattle = 3;
        /// <summary>A challenge that is not the role's next one, a line-up without the role's heroes, or a
        /// submit of no fight given.</summary>
        public const uint HomeFightRefused = 1;

        /// <summary>The defenders of home challenge n, stronger with each.</summary>
        static List<FormationUnit> HomeMonsters(uint battleID)
        {
            return new List<FormationUnit> { new FormationUnit { Tid = 401, Level = battleID, Hp = 200 * battleID, Attack = 30 * battleID, Speed = 10 } };
        }

        /// <summary>
        /// A home challenge's fight (HomeProxy.ReqFamilyFight, from the challenge's line-up): the role's
        /// next challenge, resolved at once (BattleResolver) from the heroes placed against its defenders
        /// and kept for the role; the answer's body is its battle report.
        /// </summary>
        static void FamilyFight(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqFamilyFight req = Dispatcher.Read<NGReqFamilyFight>(body);
            Role role = conn.Role;
            List<FormationUnit> heroes = HeroHandlers.Placed(role, req.heros);
            if (role == null || req.battleid != role.HomeBattleID || heroes.Count == 0)
            {
                Log.Line(conn.Name, "   home challenge " + req.battleid + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckFamilyFight, HomeFightRefused, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, HomeMonsters(req.battleid), false);
            Log.Line(conn.Name, "   home challenge " + req.battleid + ": " + report.matchs[0].result);
            d.Store.Change(() => { role.HomeFightID = req.battleid; role.HomeFightStar = report.star; });
            conn.Send((int)NET_ID_DEFINE.ID.AckFamilyFight, PkgHelper.RESULT_OK, report);
        }

        /// <summary>
        /// The submit that follows the played fight settles it: a win passes the challenge (the next one
        /// opens; the first one beaten starts the sweep); the result goes out as the battle notify the
        /// result window shows.
        /// </summary>
        static void FamilyCommit(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqFamilyBCommit req = Dispatcher.Read<NGReqFamilyBCommit>(body);
            Role role = conn.Role;
            if (role == null || role.HomeFightID == 0 || req.battleid != role.HomeFightID)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFamilyBCommit, HomeFightRefused, null);
                return;
            }
            uint star = role.HomeFightStar;
            d.Store.Change(() =>
            {
                role.HomeFightID = 0;
                if (star > 0 && role.HomeBattleID < HomeLastBattle)
                {
                    role.HomeBattleID++;
                    if (role.HomeSweepTime == 0)
                    {
                        role.HomeSweepTime = PlayerStore.Now();
                    }
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFamilyBCommit, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)star, battleType = (uint)SERVER_MODULE_ID.ID_MODULE_HOME_BATTLE });
        }

        // Offices (HeroOfficeProxy.SendReqOfficInfo, one of the first loads after login; the office
        // window's open and appoint buttons).

        static void OfficeInfo(Connection conn)
        {
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckOfficeInfo, NoRole, null);
                return;
            }
            NGAckOfficeInfo ack = new NGAckOfficeInfo();
            ack.prestigelv = role.PrestigeLevel;
            ack.prestigeexp = role.PrestigeExp;
            foreach (RoleOffice office in role.Offices)
            {
                ack.officiallist.Add(new officelist { id = office.Id, lv = office.Level, heroId = office.HeroId });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckOfficeInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The offices of the Office table, each opened to its one level at prestige level 1.</summary>
        public static readonly uint[] OfficeIds = { 1, 2 };
        public const uint OfficeMaxLevel = 1;
        public const uint OfficeNeedPrestige = 1;
        /// <summary>An office level that is not the next one, or out of reach; a hero the role lacks or an office not open.</summary>
        public const uint OfficeRefused = 1;

        /// <summary>An office opened to its next level (the office window's open button).</summary>
        static void OfficeOpen(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqOfficeOpen req = Dispatcher.Read<NGReqOfficeOpen>(body);
            Role role = conn.Role;
            RoleOffice office = role == null ? null : role.Offices.Find(o => o.Id == req.officeid);
            uint level = office == null ? 0 : office.Level;
            if (role == null || Array.IndexOf(OfficeIds, req.officeid) < 0 || req.officelv != level + 1 || req.officelv > OfficeMaxLevel || role.PrestigeLevel < OfficeNeedPrestige)
            {
                Log.Line(conn.Name, "   office " + req.officeid + " level " + req.officelv + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckOfficeOpen, OfficeRefused, null);
                return;
            }
            d.Store.Change(() =>
            {
                if (office == null)
                {
                    role.Offices.Add(office = new RoleOffice { Id = req.officeid });
                }
                office.Level = req.officelv;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckOfficeOpen, PkgHelper.RESULT_OK, new NGAckOfficeOpen { officeid = office.Id, officelv = office.Level, prestigeexp = role.PrestigeExp, prestigelv = role.PrestigeLevel });
        }

        /// <summary>A hero of the role appointed to an open office (type 0), or the office left vacant (any other type).</summary>
        static void OfficePosition(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqOfficialPosition req = Dispatcher.Read<NGReqOfficialPosition>(body);
            Role role = conn.Role;
            RoleOffice office = role == null ? null : role.Offices.Find(o => o.Id == req.officeid && o.Level > 0);
            if (office == null || (req.type == 0 && !HeroHandlers.Heroes(role).Exists(h => h.Tid == req.heroId)))
            {
                Log.Line(conn.Name, "   hero " + req.heroId + " to office " + req.officeid + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckOfficialPosition, OfficeRefused, null);
                return;
            }
            d.Store.Change(() => office.HeroId = req.type == 0 ? req.heroId : 0);
            conn.Send((int)NET_ID_DEFINE.ID.AckOfficialPosition, PkgHelper.RESULT_OK, new NGAckOfficialPosition { officeid = office.Id, type = req.type, heroId = office.HeroId });
        }

        // Rank (RankProxy.SendReqRankList, then the ranked roles' profiles): the level board ranks
        // every role by level; the other boards have no entries here.

        static List<Account> LevelBoard(Dispatcher d)
        {
            List<Account> board = d.Store.FindAll(a => a.Role != null);
            board.Sort((a, b) => a.Role.Level != b.Role.Level ? b.Role.Level.CompareTo(a.Role.Level) : a.UserID.CompareTo(b.UserID));
            return board;
        }

        static void RankList(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRankList req = Dispatcher.Read<NGReqRankList>(body);
            NGAckRankList ack = new NGAckRankList();
            ack.type = req.type;
            if (req.type == NGReqRankList.Ranktype_summaryLEVEL)
            {
                List<Account> board = LevelBoard(d);
                ack.total = (uint)board.Count;
                Role self = conn.Role;
                ack.selfscore = self == null ? 0 : (uint)self.Level;
                uint from = Math.Max(req.from, 1);
                for (uint rank = from; rank <= req.to && rank <= board.Count; rank++)
                {
                    Account a = board[(int)rank - 1];
                    ack.listdata.Add(new TRankListData { rank = rank, uid = a.UserID, score = (uint)a.Role.Level });
                }
            }
            else if (req.type == NGReqRankList.Ranktype_RANKS2_ALL)
            {
                // The guild board: its count; the guilds themselves come by page (ReqLeagueList).
                ack.total = (uint)SocialHandlers.Leagues(d).Count;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRankList, PkgHelper.RESULT_OK, ack);
        }

        static void RolesShowInfo(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRolesShowInfo req = Dispatcher.Read<NGReqRolesShowInfo>(body);
            NGAckRolesShowInfo ack = new NGAckRolesShowInfo();
            ack.sessionId = req.sessionId;
            foreach (uint id in req.roleIds)
            {
                Account a = d.Store.FindByUserID(id);
                if (a != null && a.Role != null)
                {
                    ack.roles.Add(new RoleShowInfo { roleId = id, roleName = a.Role.Name, level = a.Role.Level, avatarId = a.Role.PicID });
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRolesShowInfo, PkgHelper.RESULT_OK, ack);
        }

        // Travel's other panels (HRSceneTravelWndComponent): the stage awards, the rank, the records of
        // each level's monster (the win with the least power and the one in the fewest rounds, whose
        // reports replay) and the reset of the level's fight.

        /// <summary>The TravelStageAward rows: a tower level passed (its level award taken) opens its award, taken once.</summary>
        public static readonly Dictionary<uint, uint[]> TravelStageAwards = new Dictionary<uint, uint[]> { { 1, new uint[] { 60001, 1 } } };
        /// <summary>A stage award not open or taken, a record asked of a level without one, nothing to reset.</summary>
        public const uint TravelRefused = 1;

        class TravelRecord
        {
            public string Name;
            public uint Power, Rounds;
            public byte[] Report;
        }

        /// <summary>The records by tower level: the least power first, the fewest rounds second (server-wide).</summary>
        static readonly Dictionary<uint, TravelRecord[]> sTravelRecords = new Dictionary<uint, TravelRecord[]>();

        static uint Power(List<FormationUnit> units)
        {
            uint power = 0;
            units.ForEach(u => power += u.Attack * 10 + u.Hp);
            return power;
        }

        static void Record(TravelFight fight, string name)
        {
            TravelRecord record = new TravelRecord { Name = name, Power = fight.Power, Rounds = fight.Rounds, Report = fight.Report };
            TravelRecord[] best;
            if (!sTravelRecords.TryGetValue(fight.Monster, out best))
            {
                sTravelRecords[fight.Monster] = new[] { record, record };
                return;
            }
            if (record.Power < best[0].Power)
            {
                best[0] = record;
            }
            if (record.Rounds < best[1].Rounds)
            {
                best[1] = record;
            }
        }

        static bool StageOpen(Role role, uint tower)
        {
            return TravelStageAwards.ContainsKey(tower) && !role.TravelStagesTaken.Contains(tower)
                && (role.TravelLevel > tower || (role.TravelLevel == tower && role.TravelGotAward != 0));
        }

        static void TravelStageAwardStatus(Connection conn)
        {
            NGAckTravelStageAwardStatus ack = new NGAckTravelStageAwardStatus();
            if (conn.Role != null)
            {
                ack.got.AddRange(new List<uint>(TravelStageAwards.Keys).FindAll(t => StageOpen(conn.Role, t)));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelStageAwardStatus, PkgHelper.RESULT_OK, ack);
        }

        static void TravelGetStageAward(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTravelGetStageAward req = Dispatcher.Read<NGReqTravelGetStageAward>(body);
            Role role = conn.Role;
            if (role == null || !StageOpen(role, req.tower))
            {
                Log.Line(conn.Name, "   stage award of level " + req.tower + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckTravelGetStageAward, TravelRefused, null);
                return;
            }
            uint[] award = TravelStageAwards[req.tower];
            d.Store.Change(() =>
            {
                role.TravelStagesTaken.Add(req.tower);
                for (int i = 0; i + 1 < award.Length; i += 2)
                {
                    ShopHandlers.AddToBag(role, award[i], (int)award[i + 1]);
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelGetStageAward, PkgHelper.RESULT_OK, new NGAckTravelGetStageAward { tower = req.tower });
            for (int i = 0; i + 1 < award.Length; i += 2)
            {
                ShopHandlers.SendBagChange(conn, role, award[i]);
            }
        }

        /// <summary>The roles by the tower level reached (ties by user id); their profiles follow on ReqRoleFormsInfo.</summary>
        static void TravelRank(Dispatcher d, Connection conn)
        {
            List<Account> board = d.Store.FindAll(a => a.Role != null);
            board.Sort((a, b) => a.Role.TravelLevel != b.Role.TravelLevel ? b.Role.TravelLevel.CompareTo(a.Role.TravelLevel) : a.UserID.CompareTo(b.UserID));
            NGAckTravelRank ack = new NGAckTravelRank();
            ack.uid.AddRange(board.ConvertAll(a => new IdCount { id = a.UserID, count = a.Role.TravelLevel }));
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelRank, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The records of a tower level's monster (its id is the level's number).</summary>
        static void TravelReportSummary(Connection conn, byte[] body)
        {
            NGReqTravelReportSummary req = Dispatcher.Read<NGReqTravelReportSummary>(body);
            NGAckTravelReportSummary ack = new NGAckTravelReportSummary();
            TravelRecord[] best;
            if (sTravelRecords.TryGetValue(req.uid, out best))
            {
                ack.monster.Add(new TravelReportSummary { mid = req.uid, powername = best[0].Name, power = best[0].Power, roundname = best[1].Name, round = best[1].Rounds });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelReportSummary, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A record's report (mode 1: the least power, 2: the fewest rounds), which the battle scene replays.</summary>
        static void TravelReport(Connection conn, byte[] body)
        {
            NGReqTravelReport req = Dispatcher.Read<NGReqTravelReport>(body);
            TravelRecord[] best;
            if (!sTravelRecords.TryGetValue(req.tower, out best) || req.monster != req.tower || req.mode < 1 || req.mode > 2)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTravelReport, TravelRefused, null);
                return;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelReport, PkgHelper.RESULT_OK, new NGAckTravelReport { reportBuff = best[req.mode - 1].Report });
        }

        /// <summary>The level's fight begun again: its monster back, the fallen heroes up (the award stays taken).</summary>
        static void TravelReset(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null || (role.TravelBeaten == 0 && role.TravelDeadHeroes.Count == 0))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckTravelReset, TravelRefused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.TravelBeaten = 0;
                role.TravelDeadHeroes.Clear();
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckTravelReset, PkgHelper.RESULT_OK, null);
        }

        // Team PVE's other requests: joining a room (auto-join names none: the first of the boss's rooms
        // with room for one more and not fighting), the leader's kick and reset, the award a beaten
        // boss leaves each member (taken for one of the day's awards, or given up).

        public const int TeamRoomSize = 3;
        /// <summary>The award of a beaten boss (item, count ...).</summary>
        public static readonly uint[] TeamBossAward = { 60001, 2 };

        /// <summary>The role of the account (in no room) into the room named, or with no room named into the first
        /// of the boss's rooms (any boss's for boss 0) not fighting and with room for one more; null where none is.
        /// The other members hear the join.</summary>
        public static TeamRoom JoinRoom(PlayerStore store, Account account, uint roomId, uint bossId)
        {
            TeamRoom room = RoomOf(account.Role) != null ? null : sRooms.Find(r => (roomId != 0 ? r.Id == roomId : bossId == 0 || r.BossId == bossId)
                && !r.Fighting && r.Members.Count < TeamRoomSize);
            if (room != null)
            {
                room.Members.Add(account.UserID);
                store.Change(() => account.Role.TeamRoomId = room.Id);
                TeamRoomMember joined = new TeamRoomMember { uid = account.UserID, name = account.Role.Name, level = (uint)account.Role.Level, pic = account.Role.PicID };
                foreach (uint uid in room.Members)
                {
                    Connection online = store.FindByUserID(uid).Online;
                    if (uid != account.UserID && online != null)
                    {
                        online.Send((int)NET_ID_DEFINE.ID.AckRoomJoin, PkgHelper.RESULT_OK, new NGAckRoomJoin { member = joined });
                    }
                }
            }
            return room;
        }

        static void RoomJoin(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRoomJoin req = Dispatcher.Read<NGReqRoomJoin>(body);
            TeamRoom room = conn.Role == null ? null : JoinRoom(d.Store, conn.Account, req.roomId, req.bossid);
            if (room == null)
            {
                Log.Line(conn.Name, "   joining room " + req.roomId + " of boss " + req.bossid + " refused");
                conn.Send((int)NET_ID_DEFINE.ID.AckRoomJoin, RoomRefused, null);
                return;
            }
            List<TeamRoomMember> joined = new List<TeamRoomMember>();
            AddMember(d, joined, conn.Account.UserID);
            Log.Line(conn.Name, "   joins room " + room.Id);
            conn.Send((int)NET_ID_DEFINE.ID.AckRoomJoin, PkgHelper.RESULT_OK, new NGAckRoomJoin { member = joined[0] });
        }

        static void RoomKick(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRoomKick req = Dispatcher.Read<NGReqRoomKick>(body);
            if (conn.Role == null || !KickMember(d.Store, conn.Account, req.uid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckKickMember, RoomRefused, null);
            }
        }

        /// <summary>The leader's kick of another member of its room, not while it fights: the member is out, and hears it
        /// with the room's members. False where the kick is refused.</summary>
        public static bool KickMember(PlayerStore store, Account leader, uint uid)
        {
            TeamRoom room = RoomOf(leader.Role);
            if (room == null || room.Fighting || room.LeaderId != leader.UserID || uid == room.LeaderId || !room.Members.Contains(uid))
            {
                return false;
            }
            Account kicked = store.FindByUserID(uid);
            room.Members.Remove(uid);
            room.Ready.Remove(uid);
            store.Change(() => kicked.Role.TeamRoomId = 0);
            foreach (uint heard in new List<uint>(room.Members) { uid })
            {
                Connection online = store.FindByUserID(heard).Online;
                if (online != null)
                {
                    online.Send((int)NET_ID_DEFINE.ID.AckKickMember, PkgHelper.RESULT_OK, new NGAckRoomKick { uid = uid });
                }
            }
            return true;
        }

        /// <summary>The leader's reset: the room's fight begins again, every monster back.</summary>
        static void RoomReset(Dispatcher d, Connection conn)
        {
            TeamRoom room = RoomOf(conn.Role);
            if (room == null || room.LeaderId != conn.Account.UserID)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckReset, RoomRefused, null);
                return;
            }
            room.Fighting = false;
            room.Ready.Clear();
            room.Beaten.Clear();
            room.Wins.Clear();
            room.Used.Clear();
            room.Fights.Clear();
            room.FightStars.Clear();
            conn.Send((int)NET_ID_DEFINE.ID.AckReset, PkgHelper.RESULT_OK, null);
        }

        /// <summary>Every monster of the room's boss beaten: each member with an award left today gets one waiting.</summary>
        static void BossBeaten(Dispatcher d, TeamRoom room)
        {
            d.Store.Change(() =>
            {
                foreach (uint uid in room.Members)
                {
                    Role member = d.Store.FindByUserID(uid).Role;
                    if (member.TeamAwardsLeft > 0)
                    {
                        member.TeamReward = new List<uint>(TeamBossAward);
                    }
                }
            });
        }

        /// <summary>The waiting award taken (one of the day's awards used, its items given) or given up.</summary>
        static void TeamAward(Dispatcher d, Connection conn, bool take)
        {
            Role role = conn.Role;
            int ackId = take ? (int)NET_ID_DEFINE.ID.AckGetAward : (int)NET_ID_DEFINE.ID.AckGiveUpAward;
            if (role == null || role.TeamReward.Count == 0 || (take && role.TeamAwardsLeft == 0))
            {
                conn.Send(ackId, RoomRefused, null);
                return;
            }
            List<uint> award = role.TeamReward;
            d.Store.Change(() =>
            {
                role.TeamReward = new List<uint>();
                if (take)
                {
                    role.TeamAwardsLeft--;
                    for (int i = 0; i + 1 < award.Count; i += 2)
                    {
                        ShopHandlers.AddToBag(role, award[i], (int)award[i + 1]);
                    }
                }
            });
            Log.Line(conn.Name, "   team award " + (take ? "taken" : "given up"));
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
            for (int i = 0; take && i + 1 < award.Count; i += 2)
            {
                ShopHandlers.SendBagChange(conn, role, award[i]);
            }
        }

        /// <summary>The camp battle's sign, which a role joining a team room turns off; the message has no answer.</summary>
        static void CampBattleSign(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampNewBattleChangeSign req = Dispatcher.Read<NGReqCampNewBattleChangeSign>(body);
            if (conn.Role != null)
            {
                d.Store.Change(() => conn.Role.CampBattleSign = (uint)req.on);
            }
        }

        // Home's other requests (HRSceneHomeWndComponent, HomeMarketWndComponent, HomeChallengeComp): a
        // building's level-up in a build queue, for its cost, sped up for diamonds or cancelled (part of
        // the cost back), a queue bought, a hero appointed to a building, the market's trade of one
        // resource for another (at the market building), the challenges' sweep and the extortion (the sweep's
        // award for HomeExtortTime at once, HomeExtortsPerDay a day). The values are the shipped rows' the windows show.

        public class HomeLevel
        {
            public uint Building, Level, Resource, Cost, Seconds;
        }

        /// <summary>The level-ups, as the HomeBuildingLevel row of the building's type and level names them
        /// (its UpgradeCost and Time); a building without one is at its last level (the slot's MaxLevel).</summary>
        public static readonly HomeLevel[] HomeLevels = { new HomeLevel { Building = 2, Level = 1, Resource = 22, Cost = 50, Seconds = 600 } };
        /// <summary>The speed-up: HomeSpeedDiamonds (HomeBase 3) each started HomeSpeedSeconds (HomeBase 16) left.</summary>
        public const uint HomeSpeedSeconds = 3600;
        public const uint HomeSpeedDiamonds = 10;
        /// <summary>A cancelled level-up gives back this many thousandths of a percent of its cost (HomeBase 20).</summary>
        public const uint HomeCancelBack = 50000;
        public const uint HomeCdqDiamonds = 50;
        /// <summary>The market: HomeMarketRate of one resource for one of another (HomeBase 8), HomeMarketLeast
        /// at least (HomeBase 18).</summary>
        public const uint HomeMarketRate = 2;
        public const uint HomeMarketLeast = 50;
        /// <summary>The sweep: the last beaten challenge's StandAward (HomeChallenge, resource and count) each
        /// HomeSweepGap (HomeBase 2) passed since the last sweep, up to HomeSweepCap (HomeBase 15).</summary>
        public static readonly Dictionary<uint, uint[]> HomeSweepAwards = new Dictionary<uint, uint[]> { { 1, new uint[] { 22, 50 } }, { 2, new uint[] { 22, 100 } }, { 3, new uint[] { 22, 150 } } };
        public const uint HomeSweepGap = 3600;
        public const uint HomeSweepCap = 86400;
        /// <summary>The extortion: HomeExtortTime's sweeps (HomeBase 11) of the same award at once, for one
        /// HomeExtortItem (HomeBase 6) where the role holds one, else for HomeExtortDiamonds (HomeBase 7).</summary>
        public const uint HomeExtortTime = 7200;
        public const uint HomeExtortItem = 11;
        public const uint HomeExtortDiamonds = 20;
        public const int HomeExtortsPerDay = 1;
        public const uint HomeRefused = 2;

        /// <summary>The market's resources by id (HomeMarketWndComponent: wood 19, stone 20, iron 21, food 22).</summary>
        static long Resource(Role role, uint id, long add)
        {
            switch (id)
            {
                case 19: return role.Wood += add;
                case 20: return role.Stone += add;
                case 21: return role.Iron += add;
                case 22: return role.Food += add;
            }
            return -1;
        }

        /// <summary>A building as the home shows it; a level-up whose time has come is finished first.</summary>
        static TFamilyBuild Build(Role role, uint id)
        {
            uint end;
            if (role.HomeBuildEnds.TryGetValue(id, out end) && end != 0 && end <= PlayerStore.Now())
            {
                role.HomeBuilds[id]++;
                role.HomeBuildEnds.Remove(id);
            }
            role.HomeBuildEnds.TryGetValue(id, out end);
            return new TFamilyBuild { id = id, level = (int)role.HomeBuilds[id], endtimes = (int)end };
        }

        static void FamilyBuild(Dispatcher d, Connection conn, byte[] body, NET_ID_DEFINE.ID ackId)
        {
            NGReqFamilyBuild req = Dispatcher.Read<NGReqFamilyBuild>(body);
            Role role = conn.Role;
            uint result = HomeRefused;
            TFamilyBuild build = null;
            if (role != null && role.HomeBuilds.ContainsKey(req.buildid))
            {
                d.Store.Change(() =>
                {
                    build = Build(role, req.buildid);
                    uint now = PlayerStore.Now();
                    HomeLevel next = Array.Find(HomeLevels, l => l.Building == req.buildid && l.Level == build.level);
                    if (ackId == NET_ID_DEFINE.ID.AckFamilyLevelup && build.endtimes == 0 && next != null && Resource(role, next.Resource, 0) >= next.Cost
                        && role.HomeBuildEnds.Count < Math.Max(role.HomeCdq, 1))
                    {
                        Resource(role, next.Resource, -next.Cost);
                        role.HomeBuildEnds[req.buildid] = now + next.Seconds;
                        result = PkgHelper.RESULT_OK;
                    }
                    else if (ackId == NET_ID_DEFINE.ID.AckFamilySpeed && build.endtimes != 0)
                    {
                        uint cost = ((uint)build.endtimes - now + HomeSpeedSeconds - 1) / HomeSpeedSeconds * HomeSpeedDiamonds;
                        if (role.Diamond >= cost)
                        {
                            role.Diamond -= cost;
                            role.HomeBuildEnds[req.buildid] = now;
                            result = PkgHelper.RESULT_OK;
                        }
                    }
                    else if (ackId == NET_ID_DEFINE.ID.AckFamilyCancelUp && build.endtimes != 0)
                    {
                        Resource(role, next.Resource, next.Cost * HomeCancelBack / 100000);
                        role.HomeBuildEnds.Remove(req.buildid);
                        result = PkgHelper.RESULT_OK;
                    }
                    build = Build(role, req.buildid);
                });
            }
            Log.Line(conn.Name, "   " + ackId + " of building " + req.buildid + (result == PkgHelper.RESULT_OK ? "" : " refused"));
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)ackId, result, null);
                return;
            }
            conn.Send((int)ackId, PkgHelper.RESULT_OK, new NGAckFamilyBuild { buildid = req.buildid, build = build });
            if (ackId == NET_ID_DEFINE.ID.AckFamilySpeed)
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            }
        }

        static void FamilyBuyCdq(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null || role.Diamond < HomeCdqDiamonds)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFamilyBuyCDQ, HomeRefused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Diamond -= HomeCdqDiamonds;
                role.HomeCdq = Math.Max(role.HomeCdq, 1) + 1;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFamilyBuyCDQ, PkgHelper.RESULT_OK, null);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
        }

        /// <summary>A hero of the role appointed to a building (up 1) or taken off it (up 0).</summary>
        static void FamilyAppoint(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqFamilyAppoint req = Dispatcher.Read<NGReqFamilyAppoint>(body);
            Role role = conn.Role;
            uint at;
            bool held = role != null && HeroHandlers.Heroes(role).Exists(h => h.Tid == req.heroId);
            if (!held || !role.HomeBuilds.ContainsKey(req.buildid) || (req.up != 0) == role.HomeHeroes.TryGetValue(req.heroId, out at))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFamilyAppoint, HomeRefused, null);
                return;
            }
            d.Store.Change(() =>
            {
                if (req.up != 0)
                {
                    role.HomeHeroes[req.heroId] = req.buildid;
                }
                else
                {
                    role.HomeHeroes.Remove(req.heroId);
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFamilyAppoint, PkgHelper.RESULT_OK, new NGAckFamilyAppoint { buildid = req.buildid, heroId = req.heroId, up = req.up });
        }

        static void FamilyMarket(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqFamilyMarket req = Dispatcher.Read<NGReqFamilyMarket>(body);
            Role role = conn.Role;
            if (role == null || req.from == req.to || req.count < HomeMarketLeast || Resource(role, req.to, 0) < 0 || Resource(role, req.from, 0) < req.count)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFamilyMarket, HomeRefused, null);
                return;
            }
            d.Store.Change(() =>
            {
                Resource(role, req.from, -req.count);
                Resource(role, req.to, req.count / HomeMarketRate);
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFamilyMarket, PkgHelper.RESULT_OK, new NGAckFamilyMarket { wood = role.Wood, stone = role.Stone, iron = role.Iron, food = role.Food });
        }

        /// <summary>The challenges' sweep (the last beaten one's award for each HomeSweepGap passed) or the extortion
        /// (that award for HomeExtortTime at once, for the extortion's item or diamonds).</summary>
        static void FamilyChallenge(Dispatcher d, Connection conn, bool sweep)
        {
            Role role = conn.Role;
            int ackId = sweep ? (int)NET_ID_DEFINE.ID.AckFamilySweep : (int)NET_ID_DEFINE.ID.AckFamilyExtort;
            uint now = PlayerStore.Now();
            uint[] award = null;
            uint times = role == null || !HomeSweepAwards.TryGetValue(role.HomeBattleID - 1, out award) ? 0
                : sweep ? Math.Min(now - role.HomeSweepTime, HomeSweepCap) / HomeSweepGap : HomeExtortTime / HomeSweepGap;
            bool item = role != null && ShopHandlers.BagCount(role, HomeExtortItem) > 0;
            if (role != null && role.HomeExtortDay != now / DaySeconds)
            {
                d.Store.Change(() => { role.HomeExtorts = 0; role.HomeExtortDay = now / DaySeconds; });
            }
            if (times == 0 || (!sweep && (role.HomeExtorts >= HomeExtortsPerDay || (!item && role.Diamond < HomeExtortDiamonds))))
            {
                conn.Send(ackId, HomeRefused, null);
                return;
            }
            NGAckFamilyChallenge ack = new NGAckFamilyChallenge();
            d.Store.Change(() =>
            {
                Resource(role, award[0], award[1] * times);
                ack.items.Add(new IdCount { id = award[0], count = award[1] * times });
                if (sweep)
                {
                    role.HomeSweepTime = now;
                }
                else
                {
                    role.HomeExtorts++;
                    if (item)
                    {
                        ShopHandlers.AddToBag(role, HomeExtortItem, -1);
                    }
                    else
                    {
                        role.Diamond -= HomeExtortDiamonds;
                    }
                }
            });
            ack.leftoverRakedCount = HomeExtortsPerDay - role.HomeExtorts;
            ack.lastSweepGetTime = (int)role.HomeSweepTime;
            ack.curBattleID = (int)role.HomeBattleID;
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
            if (!sweep && item)
            {
                ShopHandlers.SendBagChange(conn, role, HomeExtortItem);
            }
            else if (!sweep)
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            }
        }

        /// <summary>The rank window's guild tab: every guild, by level and then members' power; mypower is the
        /// role's guild's.</summary>
        static void LeagueRank(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqLeagueList req = Dispatcher.Read<NGReqLeagueList>(body);
            List<NGTLeagueSummary> board = SocialHandlers.Leagues(d).ConvertAll(l =>
            {
                NGTLeagueSummary s = SocialHandlers.LeagueSummary(d, l);
                l.Members.ForEach(m => { Account a = d.Store.FindByUserID(m); s.power += a != null && a.Role != null ? a.Role.Power : 0u; });
                return s;
            });
            board.Sort((a, b) => a.level != b.level ? b.level.CompareTo(a.level) : b.power.CompareTo(a.power));
            NGAckLeagueList ack = new NGAckLeagueList { page = req.page, totalPage = 1, version = req.version };
            for (int i = 0; i < board.Count; i++)
            {
                board[i].rank = (uint)i + 1;
                if (conn.Role != null && board[i].id == conn.Role.LeagueID)
                {
                    ack.mypower = board[i].power;
                }
            }
            ack.leagueList.AddRange(board);
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueList, PkgHelper.RESULT_OK, ack);
        }
    }
}
