/*
 * Stand-in for the game's servers: the peak arena's season (PeakednessArenaProxy) and the arena's
 * fight record (ArenaProxy.SendReqArenaResultList). A season runs through its stages in the order
 * of the progress states: the sign-up (2), the melee (3) and its close (4), the bets (5), the groups'
 * first round (6), the semi-finals (7), the final (8) and the final's close (9), then the rest (0)
 * until the next sign-up. Each stage lasts SANGUO_PEAK_STAGE_SECONDS (--peak-stage) seconds, the
 * seasons counted from the server's start; without the setting a season fills the week from Monday
 * 00:00 UTC. The progress gives the stage and its time left. The sign-up (SendSingUp) keeps the
 * line-ups sent, refused outside the sign-up or without a hero. The melee sets each of its field
 * (the signed-up roles, the stand-in's other roles, and defenders of the arena's ranks from the
 * second up to eight) against each other one, each fight resolved from the two line-ups into a report; its rank
 * (SendReqRace1Rank) orders the field by the fights won, its summary (SendReqRace1Summary) gives the
 * fights after an index. The first eight of the rank play the final group (GROUPF1) in three
 * rounds, one a stage from the groups' first round on (SendReqGroupInfo); a pair's fights
 * (SendReqUserGroupLog) and a fight's report (SendReqReport) follow. In the bet stage a bet
 * (SendReqBetDo) on one of the field takes the silver of its type and size (Parameters 26 to 33),
 * refused for want of it, and is moved to another (SendBetChange); SendReqBetInfo lists them. Once
 * the final is fought the season's ranking (the champion first; SendLastInfo) is kept.
 * The arena record holds the fights a role made or was challenged in (FightHandlers.ArenaBattle
 * adds them), each with a number and its report; a record request gets
 * those newer than the number it passes as version.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SanGuo.Battle;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class ArenaFightRecord
    {
        public uint Number { get; set; }
        public uint Time { get; set; }
        public uint AttackerID { get; set; }
        /// <summary>The role's rank after the fight.</summary>
        public int Rank { get; set; }
        public ulong ReportID { get; set; }
        /// <summary>The fight's battle report, as the challenge's answer carried it.</summary>
        public byte[] Report { get; set; }
    }

    public partial class Role
    {
        /// <summary>
        /// Arena fights the role made or was challenged in, oldest first.
        /// </summary>
        public List<ArenaFightRecord> ArenaRecords { get; set; } = new List<ArenaFightRecord>();
    }

    /// <summary>
    /// A fight of the peak arena's season: its sides (attacker first), their power, the winner, the
    /// group it was fought in (0: the melee) and its report.
    /// </summary>
    public class PeakFight
    {
        public uint ID;
        public uint Atk;
        public uint Def;
        public uint AtkPower;
        public uint DefPower;
        public bool AtkWon;
        public uint Group;
        public byte[] Report;
    }

    /// <summary>
    /// A peak arena season: the line-ups signed up, the melee's field, fights and rank, the final
    /// group's members and fights, the bets and, once the final is fought, its ranking.
    /// </summary>
    public class PeakSeason
    {
        public long Number = -1;
        public Dictionary<uint, List<EmbattleHeros>> SignUps = new Dictionary<uint, List<EmbattleHeros>>();
        public List<uint> Field;
        public List<PeakFight> Melee = new List<PeakFight>();
        public Dictionary<uint, uint> Wins = new Dictionary<uint, uint>();
        public List<uint> Rank;
        public List<uint> Group;
        public List<PeakFight> GroupFights = new List<PeakFight>();
        public List<uint> Ranking;
        public Dictionary<uint, List<BetInfo>> Bets = new Dictionary<uint, List<BetInfo>>();
    }

    public static class PeakHandlers
    {
        /// <summary>
        /// Peak arena stage numbers (PeakednessLobby.PeakednessPlayerData.EmbattleType): sign-up, melee,
        /// bets, the groups' first round, the rest.
        /// </summary>
        public const uint PeakSignUp = 2;
        public const uint PeakMelee = 3;
        public const uint PeakBet = 5;
        public const uint PeakGroups = 6;
        public const uint PeakRest = 0;
        /// <summary>
        /// The stages of a season in their order, each a stage's length; the rest fills the last two.
        /// </summary>
        static readonly uint[] Stages = { 2, 3, 4, 5, 6, 7, 8, 9, PeakRest, PeakRest };
        /// <summary>
        /// The final group (PeakednessLobby.GroupType.GROUPF1), its size and rounds.
        /// </summary>
        public const uint FinalGroup = 4;
        const int GroupSize = 8;
        /// <summary>
        /// The form id under which a fight's line-ups are named (the first 1v1 form).
        /// </summary>
        const uint FightForm = 80;
        /// <summary>
        /// Silver (coin 2) of a bet, by its type and size: Parameters 26 to 33, element 1.
        /// </summary>
        static readonly uint[] BetSilver = { 1000, 5000, 2000, 10000, 3000, 15000, 5000, 20000 };
        const uint Refused = 1;
        /// <summary>
        /// Records a role keeps (the client keeps ArenaBase row 5 of them).
        /// </summary>
        public const int ArenaRecordsKept = 10;

        static readonly object sLock = new object();
        static long sOrigin;
        static long sStageSeconds;
        static uint sNextFight = 1;
        static PeakSeason sSeason = new PeakSeason();
        static List<uint> sLastRanking = new List<uint>();

        public static void Register(Dispatcher d)
        {
            if (d.Settings.PeakStageSeconds > 0)
            {
                sStageSeconds = d.Settings.PeakStageSeconds;
                sOrigin = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            }
            else
            {
                // A week a season, from Monday 00:00 UTC (5 January 1970 was a Monday).
                sStageSeconds = 7 * 24 * 3600 / Stages.Length;
                sOrigin = 4 * 24 * 3600;
            }
            d.Add(NET_ID_DEFINE.ID.ReqProgress, (conn, head, body) => Progress(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqArenaReports, (conn, head, body) => ArenaReports(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqSingUp, (conn, head, body) => SignUp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRace1Rank, (conn, head, body) => Race1Rank(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqRace1Summary, (conn, head, body) => Race1Summary(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGroupInfo, (conn, head, body) => GroupInfo(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqUserLog, (conn, head, body) => UserLog(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFightReport, (conn, head, body) => FightReport(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqBetDo, (conn, head, body) => BetDo(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqBetInfo, (conn, head, body) => BetInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqBetChange, (conn, head, body) => BetChange(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqLastInfo, (conn, head, body) => LastInfo(d, conn));
        }

        /// <summary>
        /// The stage of now and the seconds left in it (at least one); the season is brought up to
        /// it: a new season starts empty, the melee is fought once it begins, a round of the final
        /// group a stage from the groups' first round on, and the rest keeps the season's ranking.
        /// Called under sLock.
        /// </summary>
        static uint Stage(Dispatcher d, out uint left)
        {
            long t = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - sOrigin;
            long cycle = sStageSeconds * Stages.Length;
            long number = t / cycle;
            long at = t % cycle;
            int i = (int)(at / sStageSeconds);
            uint state = Stages[i];
            left = (uint)Math.Max(1, (state == PeakRest ? cycle : (i + 1) * sStageSeconds) - at);
            if (number != sSeason.Number)
            {
                // A season no one asked about to its end is fought out before the next begins.
                if (sSeason.Number >= 0)
                {
                    if (sSeason.Field == null)
                    {
                        FightMelee(d, sSeason);
                    }
                    while (Round(sSeason) < 3)
                    {
                        FightRound(d, sSeason);
                    }
                    sLastRanking = sSeason.Ranking;
                }
                sSeason = new PeakSeason { Number = number };
            }
            if (state == PeakSignUp)
            {
                return state;
            }
            if (sSeason.Field == null)
            {
                FightMelee(d, sSeason);
            }
            int rounds = state == PeakRest ? 3 : Math.Min(3, Math.Max(0, (int)state - (int)PeakGroups + 1));
            while (sSeason.GroupFights.Count < GroupSize - 1 && Round(sSeason) < rounds)
            {
                FightRound(d, sSeason);
            }
            if (state == PeakRest && sSeason.Ranking != null)
            {
                sLastRanking = sSeason.Ranking;
            }
            return state;
        }

        /// <summary>The rounds of the final group fought: 4 fights the first, 2 the second, 1 the final.</summary>
        static int Round(PeakSeason season)
        {
            int n = season.GroupFights.Count;
            return n >= 7 ? 3 : n >= 6 ? 2 : n >= 4 ? 1 : 0;
        }

        /// <summary>The heroes a member fights with: its signed-up line-ups, else its formation.</summary>
        static List<FormationUnit> Units(Dispatcher d, PeakSeason season, uint uid)
        {
            List<EmbattleHeros> forms;
            Account account = d.Store.FindByUserID(uid);
            if (season.SignUps.TryGetValue(uid, out forms) && account != null)
            {
                List<uint> ids = new List<uint>();
                foreach (EmbattleHeros f in forms)
                {
                    ids.AddRange(new[] { f.id1, f.id2, f.id3, f.id4, f.id5, f.id6 });
                }
                return HeroHandlers.Placed(account.Role, ids);
            }
            return FightHandlers.TargetUnits(d, uid) ?? new List<FormationUnit>();
        }

        static uint Power(List<FormationUnit> units)
        {
            uint power = 0;
            foreach (FormationUnit u in units)
            {
                power += u.Attack + u.Hp;
            }
            return power;
        }

        static PeakFight Fight(Dispatcher d, PeakSeason season, uint atk, uint def, uint group)
        {
            List<FormationUnit> a = Units(d, season, atk);
            List<FormationUnit> b = Units(d, season, def);
            Report report = BattleResolver.Resolve(a, b, true);
            return new PeakFight
            {
                ID = sNextFight++, Atk = atk, Def = def, AtkPower = Power(a), DefPower = Power(b), Group = group,
                AtkWon = report.matchs[0].result == Result.kWin, Report = BattleResolver.Serialize(report)
            };
        }

        /// <summary>
        /// The melee: the signed-up roles, the other roles with heroes, defenders of the arena's ranks
        /// from the second up to the group's size; each attacks each other one, and the rank orders them by
        /// the fights won (the field's order among equals).
        /// </summary>
        static void FightMelee(Dispatcher d, PeakSeason season)
        {
            List<uint> field = new List<uint>(season.SignUps.Keys);
            foreach (Account a in d.Store.FindAll(a => a.Role != null && a.Role.Formation.Count > 0))
            {
                if (!field.Contains(a.UserID))
                {
                    field.Add(a.UserID);
                }
            }
            // (From rank 2: the client's brackets read 0 as an empty place and 1 as no winner yet.)
            for (uint rank = 2; field.Count < GroupSize; rank++)
            {
                field.Add(rank);
            }
            season.Field = field;
            foreach (uint atk in field)
            {
                season.Wins[atk] = 0;
            }
            foreach (uint atk in field)
            {
                foreach (uint def in field)
                {
                    if (atk == def)
                    {
                        continue;
                    }
                    PeakFight fight = Fight(d, season, atk, def, 0);
                    season.Melee.Add(fight);
                    season.Wins[fight.AtkWon ? atk : def]++;
                }
            }
            List<uint> rank1 = new List<uint>(field);
            rank1.Sort((x, y) => season.Wins[x] != season.Wins[y] ? season.Wins[y].CompareTo(season.Wins[x]) : field.IndexOf(x).CompareTo(field.IndexOf(y)));
            season.Rank = rank1;
            // The first eight, paired first with eighth, second with seventh ... in the first round.
            List<uint> top = rank1.GetRange(0, GroupSize);
            season.Group = new List<uint> { top[0], top[1], top[2], top[3], top[7], top[6], top[5], top[4] };
        }

        /// <summary>
        /// The next round of the final group: the first pairs member i with member i + 4, a later
        /// one the winners of neighbouring fights; after the final the ranking is the champion, the
        /// runner-up, the others by the round they lost in and then the melee's rank.
        /// </summary>
        static void FightRound(Dispatcher d, PeakSeason season)
        {
            List<uint> pairs = new List<uint>();
            int round = Round(season);
            if (round == 0)
            {
                for (int i = 0; i < GroupSize / 2; i++)
                {
                    pairs.Add(season.Group[i]);
                    pairs.Add(season.Group[i + GroupSize / 2]);
                }
            }
            else
            {
                int from = round == 1 ? 0 : 4;
                int count = round == 1 ? 4 : 2;
                for (int i = from; i < from + count; i++)
                {
                    PeakFight f = season.GroupFights[i];
                    pairs.Add(f.AtkWon ? f.Atk : f.Def);
                }
            }
            for (int i = 0; i < pairs.Count; i += 2)
            {
                season.GroupFights.Add(Fight(d, season, pairs[i], pairs[i + 1], FinalGroup));
                Log.Line("peak", "   group fight " + pairs[i] + " against " + pairs[i + 1]);
            }
            if (season.GroupFights.Count == GroupSize - 1)
            {
                List<uint> ranking = new List<uint>();
                for (int i = season.GroupFights.Count - 1; i >= 0; i--)
                {
                    PeakFight f = season.GroupFights[i];
                    if (i == season.GroupFights.Count - 1)
                    {
                        ranking.Add(f.AtkWon ? f.Atk : f.Def);
                    }
                    ranking.Add(f.AtkWon ? f.Def : f.Atk);
                }
                foreach (uint uid in season.Rank)
                {
                    if (!ranking.Contains(uid))
                    {
                        ranking.Add(uid);
                    }
                }
                season.Ranking = ranking;
            }
        }

        static void Progress(Dispatcher d, Connection conn)
        {
            if (conn.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckProgress, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            NGAckProgress ack = new NGAckProgress();
            lock (sLock)
            {
                uint left;
                ack.state = Stage(d, out left);
                ack.openTime = left;
                ack.join = sSeason.SignUps.ContainsKey(conn.Account.UserID) ? 1u : 0u;
                ack.mode = 1;
                ack.loop = ack.state == PeakMelee ? 1 : ack.state >= PeakGroups ? (uint)Math.Min(3, ack.state - PeakGroups + 1) : 0;
            }
            Log.Line(conn.Name, "   peak arena stage " + ack.state + ", " + ack.openTime + " s left");
            conn.Send((int)NET_ID_DEFINE.ID.AckProgress, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The line-ups sent, kept for the season; refused outside the sign-up or without a hero.</summary>
        static void SignUp(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSignUp req = Dispatcher.Read<NGReqSignUp>(body);
            lock (sLock)
            {
                uint left;
                List<uint> ids = new List<uint>();
                foreach (EmbattleHeros f in req.forms)
                {
                    ids.AddRange(new[] { f.id1, f.id2, f.id3, f.id4, f.id5, f.id6 });
                }
                if (conn.Role == null || Stage(d, out left) != PeakSignUp || HeroHandlers.Placed(conn.Role, ids).Count == 0)
                {
                    conn.Send((int)NET_ID_DEFINE.ID.AckSingUp, Refused, null);
                    return;
                }
                sSeason.SignUps[conn.Account.UserID] = new List<EmbattleHeros>(req.forms);
            }
            Log.Line(conn.Name, "   peak arena sign-up, mode " + req.mode);
            conn.Send((int)NET_ID_DEFINE.ID.AckSingUp, PkgHelper.RESULT_OK, null);
        }

        static void Race1Rank(Dispatcher d, Connection conn)
        {
            NGAckRace1Rank ack = new NGAckRace1Rank();
            lock (sLock)
            {
                uint left;
                Stage(d, out left);
                foreach (uint uid in sSeason.Rank ?? new List<uint>())
                {
                    ack.ranks.Add(new Race1Rank { uid = uid, wincount = sSeason.Wins[uid] });
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRace1Rank, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The melee's fights after the index asked; the answer's index counts them all.</summary>
        static void Race1Summary(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRace1Summary req = Dispatcher.Read<NGReqRace1Summary>(body);
            NGAckRace1Summary ack = new NGAckRace1Summary();
            lock (sLock)
            {
                uint left;
                Stage(d, out left);
                List<PeakFight> melee = sSeason.Melee;
                for (int i = (int)req.index; i < melee.Count; i++)
                {
                    ack.items.Add(new TRace1SummaryItem { atk = melee[i].Atk, def = melee[i].Def, win = melee[i].AtkWon ? 1u : 0u });
                }
                ack.index = (uint)melee.Count;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRace1Summary, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The final group (when asked, or when no group is named) with its fights so far.</summary>
        static void GroupInfo(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGroupInfo req = Dispatcher.Read<NGReqGroupInfo>(body);
            NGAckGroupInfo ack = new NGAckGroupInfo();
            lock (sLock)
            {
                uint left;
                uint state = Stage(d, out left);
                if (sSeason.Group != null && (state >= PeakGroups || state == PeakRest) && (req.groupid.Count == 0 || req.groupid.Contains(FinalGroup)))
                {
                    PeakednessGroup group = new PeakednessGroup { groupid = FinalGroup };
                    group.members.AddRange(sSeason.Group);
                    foreach (PeakFight f in sSeason.GroupFights)
                    {
                        group.groups.Add(new GroupInfoFight { atk = f.Atk, def = f.Def, winCount = f.AtkWon ? 1u : 0u });
                    }
                    ack.groups.Add(group);
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGroupInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The fights of a pair (or all of the attacker's, without a defender): the melee's unless
        /// the group's alone are selected (2), the group's unless the melee's alone are (1).
        /// </summary>
        static void UserLog(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqUserGroupLog req = Dispatcher.Read<NGReqUserGroupLog>(body);
            NGAckUserGroupLog ack = new NGAckUserGroupLog();
            lock (sLock)
            {
                uint left;
                Stage(d, out left);
                foreach (PeakFight f in sSeason.Melee.Concat(sSeason.GroupFights))
                {
                    bool melee = f.Group == 0;
                    if ((melee && req.select == 2) || (!melee && req.select == 1)
                        || !((f.Atk == req.atkuid && (req.defuid == 0 || f.Def == req.defuid)) || (f.Atk == req.defuid && f.Def == req.atkuid)))
                    {
                        continue;
                    }
                    GroupLog log = new GroupLog
                    {
                        id = f.ID, atkuid = f.Atk, defuid = f.Def, atkpower = f.AtkPower, defpower = f.DefPower, groupid = f.Group,
                        groupsize = melee ? 0 : (uint)GroupSize, win = f.AtkWon ? 1u : 0u, atkform = FightForm, defform = FightForm
                    };
                    (melee ? ack.race1logs : ack.race2logs).Add(log);
                    List<FormInfo> forms = melee ? ack.race1form : ack.race2form;
                    foreach (uint uid in new[] { f.Atk, f.Def })
                    {
                        if (!forms.Exists(x => x.uid == uid))
                        {
                            forms.Add(new FormInfo { uid = uid, formid = FightForm });
                        }
                    }
                }
            }
            Log.Line(conn.Name, "   peak arena fights of " + req.atkuid + " and " + req.defuid + ": " + (ack.race1logs.Count + ack.race2logs.Count));
            conn.Send((int)NET_ID_DEFINE.ID.AckUserLog, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A fight's report, with its defender; an unknown fight gets an empty report.</summary>
        static void FightReport(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqPeakednessFightReport req = Dispatcher.Read<NGReqPeakednessFightReport>(body);
            NGAckPeakednessFightReport ack = new NGAckPeakednessFightReport { report = new byte[0] };
            lock (sLock)
            {
                PeakFight f = sSeason.Melee.Concat(sSeason.GroupFights).FirstOrDefault(x => x.ID == req.reportid);
                if (f != null)
                {
                    ack.report = f.Report;
                    ack.defuid = f.Def;
                }
            }
            Log.Line(conn.Name, "   peak arena report " + req.reportid + ": " + ack.report.Length + " bytes");
            conn.Send((int)NET_ID_DEFINE.ID.AckFightReport, PkgHelper.RESULT_OK, ack);
        }

        static List<BetInfo> Bets(Connection conn)
        {
            List<BetInfo> bets;
            if (!sSeason.Bets.TryGetValue(conn.Account.UserID, out bets))
            {
                bets = sSeason.Bets[conn.Account.UserID] = new List<BetInfo>();
            }
            return bets;
        }

        /// <summary>
        /// A bet on one of the field for the silver of its type and size, in the bet stage; refused
        /// for want of the silver. A bet again on the same one sets its size.
        /// </summary>
        static void BetDo(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqBetDo req = Dispatcher.Read<NGReqBetDo>(body);
            Role role = conn.Role;
            lock (sLock)
            {
                uint left;
                uint cost = req.bettype < 4 && req.betlevel < 2 ? BetSilver[req.bettype * 2 + req.betlevel] : 0;
                if (role == null || Stage(d, out left) != PeakBet || cost == 0 || !sSeason.Field.Contains(req.uid) || role.Silver < cost)
                {
                    conn.Send((int)NET_ID_DEFINE.ID.AckBetDo, Refused, null);
                    return;
                }
                d.Store.Change(() => role.Silver -= cost);
                List<BetInfo> bets = Bets(conn);
                BetInfo bet = bets.Find(b => b.bettype == req.bettype && b.uid == req.uid);
                if (bet == null)
                {
                    bets.Add(bet = new BetInfo { bettype = req.bettype, uid = req.uid });
                }
                bet.level = req.betlevel;
            }
            Log.Line(conn.Name, "   peak arena bet on " + req.uid + ", type " + req.bettype + " size " + req.betlevel);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_GOLD, role.Silver);
            conn.Send((int)NET_ID_DEFINE.ID.AckBetDo, PkgHelper.RESULT_OK, new NGAckBetDo { bettype = req.bettype, uid = req.uid, betlevel = req.betlevel });
        }

        static void BetInfo(Dispatcher d, Connection conn)
        {
            NGAckBetInfo ack = new NGAckBetInfo();
            lock (sLock)
            {
                uint left;
                Stage(d, out left);
                ack.info.AddRange(Bets(conn));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckBetInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A bet moved to another of the field in the bet stage; refused without that bet.</summary>
        static void BetChange(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqBetChange req = Dispatcher.Read<NGReqBetChange>(body);
            lock (sLock)
            {
                uint left;
                BetInfo bet = Stage(d, out left) == PeakBet ? Bets(conn).Find(b => b.bettype == req.bettype && b.uid == req.uidsrc) : null;
                if (bet == null || !sSeason.Field.Contains(req.uiddst) || Bets(conn).Exists(b => b.bettype == req.bettype && b.uid == req.uiddst))
                {
                    conn.Send((int)NET_ID_DEFINE.ID.AckBetChange, Refused, null);
                    return;
                }
                bet.uid = req.uiddst;
            }
            Log.Line(conn.Name, "   peak arena bet moved from " + req.uidsrc + " to " + req.uiddst);
            conn.Send((int)NET_ID_DEFINE.ID.AckBetChange, PkgHelper.RESULT_OK, new NGAckBetChange { bettype = req.bettype, uidsrc = req.uidsrc, uiddst = req.uiddst });
        }

        /// <summary>
        /// The six hero ids of a peak form (80 to 89, in the order sent) the role signed up with this
        /// season; none without.
        /// </summary>
        public static ulong[] SignedUpForm(uint uid, uint formId)
        {
            List<EmbattleHeros> forms;
            lock (sLock)
            {
                int i = (int)formId - (int)FightForm;
                if (!sSeason.SignUps.TryGetValue(uid, out forms) || i < 0 || i >= forms.Count)
                {
                    return new ulong[0];
                }
                EmbattleHeros f = forms[i];
                return new ulong[] { f.id1, f.id2, f.id3, f.id4, f.id5, f.id6 };
            }
        }

        /// <summary>The last season's ranking, the champion first (no one before a season ended).</summary>
        static void LastInfo(Dispatcher d, Connection conn)
        {
            NGAckLastInfo ack = new NGAckLastInfo();
            lock (sLock)
            {
                uint left;
                Stage(d, out left);
                ack.uids.AddRange(sLastRanking);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckLastInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Called by the arena challenge: the fight goes into the attacker's record and, when the
        /// defender is a player, into the defender's, with its report for a replay.
        /// </summary>
        public static void RecordArenaFight(Dispatcher d, Account attacker, Account defender, ulong reportId, byte[] report)
        {
            uint time = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            d.Store.Change(() =>
            {
                foreach (Account a in new[] { attacker, defender })
                {
                    if (a == null || a.Role == null)
                    {
                        continue;
                    }
                    List<ArenaFightRecord> records = a.Role.ArenaRecords;
                    uint number = records.Count > 0 ? records[records.Count - 1].Number + 1 : 1;
                    records.Add(new ArenaFightRecord { Number = number, Time = time, AttackerID = attacker.UserID, Rank = (int)a.Role.ArenaRank, ReportID = reportId, Report = report });
                    if (records.Count > ArenaRecordsKept)
                    {
                        records.RemoveAt(0);
                    }
                }
            });
        }

        static void ArenaReports(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqArenaResult req = Dispatcher.Read<NGReqArenaResult>(body);
            if (conn.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckArenaReports, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            List<ArenaFightRecord> records = conn.Role.ArenaRecords;
            NGAckArenaResult ack = new NGAckArenaResult();
            ack.version = records.Count > 0 ? records[records.Count - 1].Number : req.version;
            foreach (ArenaFightRecord r in records)
            {
                if (r.Number <= req.version)
                {
                    continue;
                }
                NGTArenaResult result = new NGTArenaResult { timeStamp = r.Time, rank = r.Rank, reportID = r.ReportID };
                result.attacker = new NGTRoleFormInfo { showInfo = new RoleShowInfo { roleId = r.AttackerID } };
                Account attacker = d.Store.FindByUserID(r.AttackerID);
                if (attacker != null && attacker.Role != null)
                {
                    result.attacker.showInfo.roleName = attacker.Role.Name;
                    result.attacker.showInfo.level = attacker.Role.Level;
                    result.attacker.showInfo.arenaZoneId = attacker.Role.ArenaZone;
                    result.attacker.showInfo.arenaZoneRank = attacker.Role.ArenaRank;
                    foreach (FormationUnit u in attacker.Role.Formation)
                    {
                        result.attacker.heros.Add(new HeroShowInfo { tid = u.Tid, level = (int)u.Level });
                    }
                }
                ack.arenaResults.Add(result);
            }
            Log.Line(conn.Name, "   arena record: " + ack.arenaResults.Count + " after version " + req.version);
            conn.Send((int)NET_ID_DEFINE.ID.AckArenaReports, PkgHelper.RESULT_OK, ack);
        }
    }
}
