/*
 * Stand-in for the game's servers: the top arena's match list (TopArenaProxy.SendReqTopArenaTarget:
 * the ranks just above the role's top arena rank, each held by the player of that rank or by
 * defenders whose role id is the rank itself) and the show info (a defender named as the arena's are; the portrait a
 * player's, a defender's FightHandlers.DefenderAvatar)
 * and formations of asked roles (ReqRoleFormsInfo, sent by TopArenaProxy.SendReqFormsInfoList among others), one formation per
 * asked form id (a peak arena form also with the hero ids the role signed up with, PeakHandlers.SignedUpForm). The role's own teams (sent with its self info and asked by fight type with
 * TopArenaProxy.SendReqTopArenaTeamInfo): the teams it saved (TopArenaProxy.SendReqArenaSaveTeamInfo,
 * sent by the line-up window's save), else for the 1v1 forms its heroes in place order, one a form
 * in its second place as the line-up window puts it, and empty teams for the others. The challenge
 * (TopArenaProxy.SendReqTopArenaFightTarget, sent by the battle line-up's fight button): one of the
 * challenges left, one battle report a team of the request that holds heroes, resolved against the
 * target's formation (the one shown under each form id); more rounds won than lost win the fight,
 * and a won fight against a better rank takes that rank. A challenge without challenges left, or
 * without a hero in its teams, is refused. Each challenge goes into the fight log of both sides (a
 * player's), with its reports: the log (TopArenaProxy.SendReqTopArenaFightLog) lists it (byBeAttack 1
 * where the role made the challenge, as the client reads it: the replay's side) and a replay
 * (SendReqTopArenaFightReport) gives its reports. The ranking (SendReqTopArenaRank) gives a page of
 * the zone's ranks, TopArenaRankPage a page, down to the last rank a role holds, each held by its
 * player or its defenders. A rank within PeakArenaReward 1's earns its hero coins an hour (the self
 * info's points to collect); their claim (SendReqTopArenaHeroCoin) takes them. A buy of challenges
 * (SendReqTopArenaBuyFightCount) adds them for the diamonds of the role's next purchase
 * (PeakArenaAddTimesCost), refused for want of them.
 */
using System.Collections.Generic;
using SanGuo.Battle;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>
        /// Top arena: the teams the role saved, six hero ids under each form id.
        /// </summary>
        public Dictionary<uint, ulong[]> TopArenaTeams { get; set; } = new Dictionary<uint, ulong[]>();
        /// <summary>
        /// Top arena: the challenges bought, when the hero coins not yet taken began to count, the coins
        /// taken, and the fight log, oldest first.
        /// </summary>
        public uint TopArenaBuys { get; set; }
        public uint TopArenaCoinSince { get; set; }
        public uint TopArenaCoins { get; set; }
        public List<TopArenaRecord> TopArenaLog { get; set; } = new List<TopArenaRecord>();
    }

    public class TopArenaRecord
    {
        public uint Index { get; set; }
        public uint Time { get; set; }
        public uint OpponentID { get; set; }
        public bool Attacked { get; set; }
        public bool Won { get; set; }
        /// <summary>The role's rank after the fight.</summary>
        public uint Rank { get; set; }
        public List<byte[]> Reports { get; set; } = new List<byte[]>();
    }

    public static class TopArenaHandlers
    {
        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.TopArenaReqTarget, (conn, head, body) => Target(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRoleFormsInfo, (conn, head, body) => FormsInfo(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.TopArenaReqFightTarget, (conn, head, body) => FightTarget(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.TopArenaReqTeamInfo, (conn, head, body) => TeamInfo(conn, body));
            d.Add(NET_ID_DEFINE.ID.TopArenaReqSaveTeamInfo, (conn, head, body) => SaveTeamInfo(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.TopArenaReqRank, (conn, head, body) => Rank(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.TopArenaReqFightLog, (conn, head, body) => FightLog(conn));
            d.Add(NET_ID_DEFINE.ID.TopArenaReqFightReport, (conn, head, body) => FightReport(conn, body));
            d.Add(NET_ID_DEFINE.ID.TopArenaReqHeroCoin, (conn, head, body) => HeroCoin(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqTopArenaBuyFightCount, (conn, head, body) => BuyFightCount(d, conn, body));
        }

        /// <summary>
        /// Ranks a page of the ranking holds (as the role's own zone's list pages them).
        /// </summary>
        public const uint TopArenaRankPage = 6;
        /// <summary>
        /// Fights a role's log keeps.
        /// </summary>
        public const int TopArenaLogKept = 10;
        /// <summary>
        /// The ranks that earn hero coins and the coins of an hour (PeakArenaReward 1).
        /// </summary>
        public const uint CoinRanks = 1000;
        public const uint CoinsPerHour = 10;
        /// <summary>
        /// Diamonds of the n-th challenge bought, the last for every later one (PeakArenaAddTimesCost).
        /// </summary>
        static readonly uint[] ChallengePrices = { 10, 20, 50 };

        /// <summary>
        /// The hero coins the role may collect: those of the whole hours since they began to count.
        /// </summary>
        public static uint CoinsToCollect(Role role)
        {
            return role.TopArenaRank != 0 && role.TopArenaRank <= CoinRanks ? (PlayerStore.Now() - role.TopArenaCoinSince) / 3600 * CoinsPerHour : 0;
        }

        static void HeroCoin(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            uint coins = CoinsToCollect(role);
            if (coins == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckHeroCoin, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.TopArenaCoins += coins;
                role.TopArenaCoinSince += coins / CoinsPerHour * 3600;
            });
            Log.Line(conn.Name, "   top arena hero coins taken: " + coins);
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckHeroCoin, PkgHelper.RESULT_OK, null);
        }

        static void BuyFightCount(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqTopArenaBuyFightCount req = Dispatcher.Read<NGReqTopArenaBuyFightCount>(body);
            Role role = conn.Role;
            uint cost = 0;
            for (uint i = 0; i < req.buycount; i++)
            {
                cost += ArenaHandlers.Price(ChallengePrices, role.TopArenaBuys + i);
            }
            if (ArenaHandlers.PayDiamonds(d, conn, role, cost, (int)NET_ID_DEFINE.ID.AckTopArenaBuyFightCount, () =>
            {
                role.TopArenaBuys += req.buycount;
                role.TopArenaFightsLeft += req.buycount;
            }))
            {
                Log.Line(conn.Name, "   top arena challenges bought: " + role.TopArenaFightsLeft + " left");
                conn.Send((int)NET_ID_DEFINE.ID.AckTopArenaBuyFightCount, PkgHelper.RESULT_OK, new NGAckTopArenaBuyFightCount { buycount = req.buycount });
            }
        }

        /// <summary>
        /// A page of the ranking of the role's zone (the only one ranked here); another zone has none.
        /// </summary>
        static void Rank(Dispatcher d, Connection conn, byte[] body)
        {
            NGTopArenaReqRank req = Dispatcher.Read<NGTopArenaReqRank>(body);
            NGTopArenaAckRank ack = new NGTopArenaAckRank { byZoneId = req.byZoneId, dwCurrentPage = req.dwCurrentPage };
            if (req.byZoneId == FightHandlers.ArenaFirstZone)
            {
                uint last = 0;
                foreach (Account a in d.Store.FindAll(a => a.Role != null))
                {
                    last = System.Math.Max(last, a.Role.TopArenaRank);
                }
                ack.dwMaxPage = last == 0 ? 0 : (last - 1) / TopArenaRankPage;
                for (uint rank = req.dwCurrentPage * TopArenaRankPage + 1; rank <= last && rank <= (req.dwCurrentPage + 1) * TopArenaRankPage; rank++)
                {
                    Account holder = RankHolder(d, rank);
                    ack.vecRankInfo.Add(new TopArenaTargetInfo { dwRank = rank, dwUserId = holder != null ? holder.UserID : rank });
                }
            }
            Log.Line(conn.Name, "   top arena ranking zone " + req.byZoneId + " page " + req.dwCurrentPage + ": " + ack.vecRankInfo.Count + " ranks");
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckRank, PkgHelper.RESULT_OK, ack);
        }

        static void FightLog(Connection conn)
        {
            NGTopArenaAckFightLog ack = new NGTopArenaAckFightLog();
            foreach (TopArenaRecord r in conn.Role.TopArenaLog)
            {
                ack.vecFightLog.Add(new TopArenaFightLog { dwIndex = r.Index, dwTime = r.Time, strUserId = r.OpponentID, byBeAttack = r.Attacked ? 0 : 1, byWin = r.Won ? 1 : 0, dwRank = (int)r.Rank });
            }
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckFightLog, PkgHelper.RESULT_OK, ack);
        }

        static void FightReport(Connection conn, byte[] body)
        {
            NGTopArenaReqFightReport req = Dispatcher.Read<NGTopArenaReqFightReport>(body);
            TopArenaRecord record = conn.Role.TopArenaLog.Find(r => r.Index == req.dwIndex);
            if (record == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckFightReport, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            NGTopArenaAckFightReport ack = new NGTopArenaAckFightReport();
            ack.reports.AddRange(record.Reports);
            Log.Line(conn.Name, "   top arena fight " + req.dwIndex + " replayed");
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckFightReport, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A challenge goes into the log of the challenger and of a player challenged.
        /// </summary>
        static void RecordFight(Account attacker, Account defender, uint targetId, bool won, List<byte[]> reports)
        {
            foreach (Account a in new[] { attacker, defender })
            {
                if (a == null || a.Role == null)
                {
                    continue;
                }
                List<TopArenaRecord> log = a.Role.TopArenaLog;
                bool attacked = a == defender;
                log.Add(new TopArenaRecord
                {
                    Index = log.Count > 0 ? log[log.Count - 1].Index + 1 : 1,
                    Time = PlayerStore.Now(),
                    OpponentID = attacked ? attacker.UserID : targetId,
                    Attacked = attacked,
                    Won = won != attacked,
                    Rank = a.Role.TopArenaRank,
                    Reports = reports,
                });
                if (log.Count > TopArenaLogKept)
                {
                    log.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// The form ids of each fight type (TopArenaProxy.FightType: 3 is 1v1, 1 is 3v3, 2 is 5v5;
        /// TopArenaProxy.TopArenaHero).
        /// </summary>
        static readonly Dictionary<int, uint[]> TypeForms = new Dictionary<int, uint[]>
        {
            { 3, new uint[] { 31, 32, 33, 34, 35 } },
            { 1, new uint[] { 36, 37, 38 } },
            { 2, new uint[] { 39, 40, 41 } },
        };

        /// <summary>
        /// The role's 1v1 teams: the saved ones, else hero i of the place order in the i-th 1v1 form,
        /// in its second place as the line-up window puts a 1v1 hero.
        /// </summary>
        public static List<TopArenaOneTeam> Teams(Role role)
        {
            return Teams(role, FightHandlers.TopArenaFirstFightType);
        }

        static List<TopArenaOneTeam> Teams(Role role, int fightType)
        {
            List<HeroState> heroes = new List<HeroState>(HeroHandlers.Heroes(role));
            heroes.Sort((a, b) => a.Pos.CompareTo(b.Pos));
            List<TopArenaOneTeam> teams = new List<TopArenaOneTeam>();
            uint[] forms = TypeForms[fightType];
            for (int i = 0; i < forms.Length; i++)
            {
                ulong[] saved;
                NGReqSaveCamp ids = new NGReqSaveCamp();
                if (role.TopArenaTeams.TryGetValue(forms[i], out saved))
                {
                    ids.id1 = saved[0]; ids.id2 = saved[1]; ids.id3 = saved[2];
                    ids.id4 = saved[3]; ids.id5 = saved[4]; ids.id6 = saved[5];
                }
                else if (fightType == FightHandlers.TopArenaFirstFightType)
                {
                    ids.id2 = i < heroes.Count ? heroes[i].Tid : 0;
                }
                teams.Add(new TopArenaOneTeam { dwFormId = forms[i], vecTeamHero = ids });
            }
            return teams;
        }

        static void TeamInfo(Connection conn, byte[] body)
        {
            NGTopArenaReqTeamInfo req = Dispatcher.Read<NGTopArenaReqTeamInfo>(body);
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckTeamInfo, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            NGTopArenaAckTeamInfo ack = new NGTopArenaAckTeamInfo();
            foreach (byte type in req.vecFightType)
            {
                if (TypeForms.ContainsKey(type))
                {
                    TopArenaType info = new TopArenaType { byFightType = type };
                    info.vecTeams.AddRange(Teams(role, type));
                    ack.vecTeamInfo.Add(info);
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckTeamInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Keeps each sent team under its form id.
        /// </summary>
        static void SaveTeamInfo(Dispatcher d, Connection conn, byte[] body)
        {
            NGTopArenaReqSaveTeamInfo req = Dispatcher.Read<NGTopArenaReqSaveTeamInfo>(body);
            Role role = conn.Role;
            if (role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckSaveTeamInfo, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            d.Store.Change(() =>
            {
                foreach (TopArenaType type in req.vecTeamInfo)
                {
                    foreach (TopArenaOneTeam team in type.vecTeams)
                    {
                        NGReqSaveCamp ids = team.vecTeamHero ?? new NGReqSaveCamp();
                        role.TopArenaTeams[team.dwFormId] = new ulong[] { ids.id1, ids.id2, ids.id3, ids.id4, ids.id5, ids.id6 };
                    }
                }
            });
            Log.Line(conn.Name, "   top arena teams saved: " + role.TopArenaTeams.Count + " forms");
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckSaveTeamInfo, PkgHelper.RESULT_OK, null);
        }

        static void FightTarget(Dispatcher d, Connection conn, byte[] body)
        {
            NGTopArenaReqFightTarget req = Dispatcher.Read<NGTopArenaReqFightTarget>(body);
            Role role = conn.Role;
            List<FormationUnit> enemy = FightHandlers.TargetUnits(d, req.dwTargetUserId);
            if (role == null || role.TopArenaFightsLeft == 0 || enemy == null || req.stFightInfo == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckFightTarget, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Account opponent = d.Store.FindByUserID(req.dwTargetUserId);
            bool enemyIsPlayer = opponent != null && opponent.Role != null;
            NGTopArenaAckFightTarget ack = new NGTopArenaAckFightTarget();
            ack.dwTargetUserId = req.dwTargetUserId;
            int won = 0;
            int lost = 0;
            foreach (TopArenaOneTeam team in req.stFightInfo.vecTeams)
            {
                List<FormationUnit> self = new List<FormationUnit>();
                NGReqSaveCamp ids = team.vecTeamHero ?? new NGReqSaveCamp();
                foreach (ulong id in new ulong[] { ids.id1, ids.id2, ids.id3, ids.id4, ids.id5, ids.id6 })
                {
                    HeroState hero = HeroHandlers.Heroes(role).Find(h => h.Tid == id);
                    if (id != 0 && hero != null)
                    {
                        self.Add(HeroHandlers.Unit(hero));
                    }
                }
                if (self.Count == 0)
                {
                    continue;
                }
                Report report = BattleResolver.Resolve(self, enemy, enemyIsPlayer);
                Result result = report.matchs[0].result;
                won += result == Result.kWin ? 1 : 0;
                lost += result == Result.kLose ? 1 : 0;
                ack.reports.Add(BattleResolver.Serialize(report));
            }
            if (ack.reports.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckFightTarget, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            ack.bWin = won > lost;
            d.Store.Change(() =>
            {
                role.TopArenaFightsLeft--;
                uint theirRank = enemyIsPlayer ? opponent.Role.TopArenaRank : req.dwTargetUserId;
                if (ack.bWin && theirRank != 0 && theirRank < role.TopArenaRank)
                {
                    if (enemyIsPlayer)
                    {
                        opponent.Role.TopArenaRank = role.TopArenaRank;
                    }
                    role.TopArenaRank = theirRank;
                }
                RecordFight(conn.Account, enemyIsPlayer ? opponent : null, req.dwTargetUserId, ack.bWin, ack.reports);
            });
            Log.Line(conn.Name, "   top arena fight against " + req.dwTargetUserId + ": " + ack.reports.Count + " rounds, " + won + " won, " + lost + " lost");
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckFightTarget, PkgHelper.RESULT_OK, ack);
        }

        static Account RankHolder(Dispatcher d, uint rank)
        {
            List<Account> holders = d.Store.FindAll(a => a.Role != null && a.Role.TopArenaRank == rank);
            return holders.Count > 0 ? holders[0] : null;
        }

        static void Target(Dispatcher d, Connection conn, byte[] body)
        {
            NGTopArenaReqTarget req = Dispatcher.Read<NGTopArenaReqTarget>(body);
            Account account = conn.Account;
            if (account == null || account.Role == null || account.Role.TopArenaRank == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckTarget, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Role role = account.Role;
            NGTopArenaAckTarget ack = new NGTopArenaAckTarget();
            ack.byUpgradeFight = req.byUpgradeFight;
            ack.byFightType = FightHandlers.TopArenaFirstFightType;
            uint targets = FightHandlers.ArenaTargets;
            for (uint rank = role.TopArenaRank > targets ? role.TopArenaRank - targets : 1; rank < role.TopArenaRank; rank++)
            {
                Account holder = RankHolder(d, rank);
                ack.vecTargetList.Add(new TopArenaTargetInfo { dwRank = rank, dwUserId = holder != null ? holder.UserID : rank });
            }
            Log.Line(conn.Name, "   top arena rank " + role.TopArenaRank + ", " + ack.vecTargetList.Count + " targets");
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckTarget, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Show info of each asked role and, unless only that is asked, its formation under each
        /// asked form id: a player's formation, or the defenders of the rank a role id below the
        /// first user id stands for.
        /// </summary>
        static void FormsInfo(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRoleFormsInfo req = Dispatcher.Read<NGReqRoleFormsInfo>(body);
            NGAckRoleFormsInfo ack = new NGAckRoleFormsInfo();
            ack.dwSessionId = req.dwSessionId;
            foreach (RoleFormReqForms asked in req.vecUserId)
            {
                ShowInfoWithFormsList info = new ShowInfoWithFormsList();
                info.dwUserId = asked.dwUserId;
                info.showInfo = new RoleShowInfo();
                info.showInfo.roleId = asked.dwUserId;
                List<FormationUnit> units = FightHandlers.TargetUnits(d, asked.dwUserId);
                if (units == null)
                {
                    continue;
                }
                Account account = d.Store.FindByUserID(asked.dwUserId);
                if (account != null && account.Role != null)
                {
                    info.showInfo.roleName = account.Role.Name;
                    info.showInfo.level = account.Role.Level;
                    info.showInfo.avatarId = account.Role.PicID;
                }
                else
                {
                    info.showInfo.roleName = FightHandlers.DefenderName(asked.dwUserId);
                    info.showInfo.level = 1;
                    info.showInfo.avatarId = FightHandlers.DefenderAvatar;
                }
                if (req.byShowInfoOnly == 0)
                {
                    foreach (uint formId in asked.vecForms)
                    {
                        RoleFormInfoWithPowerStar form = new RoleFormInfoWithPowerStar();
                        form.dwFormId = formId;
                        form.form.AddRange(PeakHandlers.SignedUpForm(asked.dwUserId, formId));
                        foreach (FormationUnit u in units)
                        {
                            form.heros.Add(new HeroShowInfo { tid = u.Tid, level = (int)u.Level });
                        }
                        info.vecFormDetial.Add(form);
                    }
                }
                ack.vecShowInfoWithForms.Add(info);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRoleFormsInfo, PkgHelper.RESULT_OK, ack);
        }
    }
}
