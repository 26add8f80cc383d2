/*
 * Stand-in for the game's servers: fights. The arena: the match list (ArenaProxy.SendReqMatchList:
 * the player's zone, rank, fights left and the ranks just above, as role ids) and the formations
 * of those roles (ReqRolesFormInfo), and the challenge (ArenaProxy.SendReqArenaBattle, answered by
 * NGAckArenaBattle whose reports ArenaWndComponent hands to the battle scene), resolved here from
 * the player's formation against the opponent's and answered with the battle report
 * (SanGuo.Battle.Report written by BattleSerializer). A won challenge against a better rank takes
 * that rank. Ranks no player holds are kept by defenders whose role id is the rank itself (and
 * whose name is made from it). The star tower (GetStarProxy): its base info (layer, monsters
 * beaten, sweeps made, the layers' awards: EmbattleHandlers.Gifts) and the sweep of the layers below.
 * The top arena's self info (TopArenaProxy.SendReqTopArenaSelfInfo): rank, challenges left and bought,
 * the hero coins to collect and the role's teams (TopArenaHandlers).
 */
using System;
using System.Collections.Generic;
using System.IO;
using SanGuo.Battle;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>
        /// Arena zone and rank (0 until the role first asks for its match list), and the
        /// challenges left.
        /// </summary>
        public uint ArenaZone { get; set; }
        public uint ArenaRank { get; set; }
        public uint ArenaFightsLeft { get; set; }

        /// <summary>
        /// Star tower: the layer reached (0 until the role first looks), the monsters of that layer
        /// beaten, and the sweeps made.
        /// </summary>
        public uint StarLayer { get; set; }
        public List<uint> StarBeaten { get; set; } = new List<uint>();
        public uint StarSweeps { get; set; }

        /// <summary>
        /// Top arena: rank (0 until the role first looks) and challenges left.
        /// </summary>
        public uint TopArenaRank { get; set; }
        public uint TopArenaFightsLeft { get; set; }
    }

    public static class FightHandlers
    {
        public const uint ArenaFirstZone = 1;
        /// <summary>
        /// Rank of the first role to enter the arena; each later one comes in below the last.
        /// </summary>
        public const uint ArenaFirstRank = 100;
        public const uint ArenaFights = 5;
        /// <summary>
        /// How many ranks just above the player's the match list offers.
        /// </summary>
        public const uint ArenaTargets = 4;
        /// <summary>
        /// The portrait of a fighter without a player behind it: a RoleAvatar row, as a new player's.
        /// </summary>
        public const uint DefenderAvatar = 1;

        /// <summary>
        /// Monsters on each star tower layer, with ids layer * 10 + 1 on; one still to fight has status 1,
        /// a beaten one status 2.
        /// </summary>
        public const uint StarMonstersPerLayer = 3;
        public const int StarMonsterOpen = 1;
        public const int StarMonsterBeaten = 2;

        /// <summary>
        /// Top arena: the fight type a new role starts in (1v1, TopArenaProxy.FightType.one), its
        /// first rank as in the arena, and the challenges of a day.
        /// </summary>
        public const int TopArenaFirstFightType = 3;
        public const uint TopArenaFights = 5;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.TopArenaReqSelfInfo, (conn, head, body) => TopArenaSelfInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarBaseInfo, (conn, head, body) => StarBaseInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarSweet, (conn, head, body) => StarSweep(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqArenaInfo, (conn, head, body) => ArenaInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqRolesFormInfo, (conn, head, body) => RolesFormInfo(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqArenaBattle, (conn, head, body) => ArenaBattle(d, conn, body));
        }

        static void TopArenaSelfInfo(Dispatcher d, Connection conn)
        {
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckSelfInfo, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Role role = account.Role;
            if (role.TopArenaRank == 0)
            {
                int ranked = d.Store.FindAll(a => a.Role != null && a.Role.TopArenaRank != 0).Count;
                d.Store.Change(() =>
                {
                    role.TopArenaRank = ArenaFirstRank + (uint)ranked;
                    role.TopArenaFightsLeft = TopArenaFights;
                    role.TopArenaCoinSince = PlayerStore.Now();
                });
            }
            NGTopArenaAckSelfInfo ack = new NGTopArenaAckSelfInfo();
            ack.byFightType = TopArenaFirstFightType;
            ack.byZoneId = (byte)ArenaFirstZone;
            ack.dwUserRank = role.TopArenaRank;
            ack.canUseCount = role.TopArenaFightsLeft;
            ack.hadBuyCount = role.TopArenaBuys;
            ack.dwPointCanAward = (int)TopArenaHandlers.CoinsToCollect(role);
            ack.vecTeams.AddRange(TopArenaHandlers.Teams(role));
            Log.Line(conn.Name, "   top arena rank " + ack.dwUserRank + ", " + ack.canUseCount + " fights left");
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckSelfInfo, PkgHelper.RESULT_OK, ack);
        }

        static Role StarRole(Dispatcher d, Connection conn, int ackId)
        {
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send(ackId, (uint)ERR_NO.ErrBattleListMiss, null);
                return null;
            }
            Role role = account.Role;
            if (role.StarLayer == 0)
            {
                d.Store.Change(() => role.StarLayer = 1);
            }
            return role;
        }

        static void StarBaseInfo(Dispatcher d, Connection conn)
        {
            Role role = StarRole(d, conn, (int)NET_ID_DEFINE.ID.AckGetStarBaseInfo);
            if (role == null)
            {
                return;
            }
            NGAckGetStarBaseInfo ack = new NGAckGetStarBaseInfo();
            ack.unCurLayer = role.StarLayer;
            ack.unRemainSweetCount = role.StarSweeps;
            ack.vecGift.AddRange(EmbattleHandlers.Gifts(role));
            for (uint i = 1; i <= StarMonstersPerLayer; i++)
            {
                uint id = role.StarLayer * 10 + i;
                ack.vecMonster.Add(new TCurMonsterList { unMosterID = id, unMosterStatus = role.StarBeaten.Contains(id) ? StarMonsterBeaten : StarMonsterOpen });
            }
            Log.Line(conn.Name, "   star tower layer " + ack.unCurLayer + ", " + role.StarBeaten.Count + " beaten, " + role.StarSweeps + " sweeps");
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A sweep clears again the layers below the current one (as the sweep window lists their
        /// awards): the current layer's monsters stay as they stand, to be fought.
        /// </summary>
        static void StarSweep(Dispatcher d, Connection conn)
        {
            Role role = StarRole(d, conn, (int)NET_ID_DEFINE.ID.AckGetStarSweet);
            if (role == null)
            {
                return;
            }
            d.Store.Change(() => role.StarSweeps++);
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarSweet, PkgHelper.RESULT_OK, new NGAckGetStarSweet());
        }

        /// <summary>
        /// The role's place in the arena, given on its first visit.
        /// </summary>
        static void EnterArena(Dispatcher d, Account account)
        {
            Role role = account.Role;
            if (role.ArenaRank != 0)
            {
                return;
            }
            int ranked = d.Store.FindAll(a => a.Role != null && a.Role.ArenaRank != 0).Count;
            d.Store.Change(() =>
            {
                role.ArenaZone = ArenaFirstZone;
                role.ArenaRank = ArenaFirstRank + (uint)ranked;
                role.ArenaFightsLeft = ArenaFights;
            });
        }

        internal static Account RankHolder(Dispatcher d, uint zone, uint rank)
        {
            List<Account> holders = d.Store.FindAll(a => a.Role != null && a.Role.ArenaZone == zone && a.Role.ArenaRank == rank);
            return holders.Count > 0 ? holders[0] : null;
        }

        static void ArenaInfo(Dispatcher d, Connection conn)
        {
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckArenaInfo, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            EnterArena(d, account);
            Role role = account.Role;
            NGAckNewArenaMatchList ack = new NGAckNewArenaMatchList();
            ack.version = 1;
            ack.zone = role.ArenaZone;
            ack.rank = role.ArenaRank;
            ack.leftFightTimes = role.ArenaFightsLeft;
            ack.payTimes = role.ArenaPayTimes;
            for (uint rank = role.ArenaRank > ArenaTargets ? role.ArenaRank - ArenaTargets : 1; rank < role.ArenaRank; rank++)
            {
                Account holder = RankHolder(d, role.ArenaZone, rank);
                ack.targets.Add(new NGTArenaRankUid { roleId = holder != null ? holder.UserID : rank });
            }
            Log.Line(conn.Name, "   arena zone " + ack.zone + " rank " + ack.rank + ", " + ack.targets.Count + " targets");
            conn.Send((int)NET_ID_DEFINE.ID.AckArenaInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Show info (with the portrait: a player's, or the defenders') and formation of each asked role: a player's
        /// role, or the defenders of the rank a role id below the first user id stands for (or of a trial enemy or a mine defender).
        /// </summary>
        static void RolesFormInfo(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRolesFormInfo req = Dispatcher.Read<NGReqRolesFormInfo>(body);
            NGAckRolesFormInfo ack = new NGAckRolesFormInfo();
            ack.sessionId = req.sessionId;
            foreach (uint roleId in req.roleIds)
            {
                NGTRoleFormInfo info = new NGTRoleFormInfo();
                info.showInfo = new RoleShowInfo();
                info.showInfo.roleId = roleId;
                // No hero lent here (a player's panel reads it).
                info.employ = new HeroShowInfo();
                List<FormationUnit> units = TargetUnits(d, roleId);
                if (units == null)
                {
                    continue;
                }
                Account account = d.Store.FindByUserID(roleId);
                if (account != null && account.Role != null)
                {
                    info.showInfo.roleName = account.Role.Name;
                    info.showInfo.level = account.Role.Level;
                    info.showInfo.arenaZoneId = account.Role.ArenaZone;
                    info.showInfo.arenaZoneRank = account.Role.ArenaRank;
                    info.showInfo.avatarId = account.Role.PicID;
                }
                else
                {
                    info.showInfo.roleName = DefenderName(roleId);
                    info.showInfo.level = 1;
                    info.showInfo.avatarId = DefenderAvatar;
                    info.showInfo.arenaZoneId = ArenaFirstZone;
                    info.showInfo.arenaZoneRank = roleId;
                }
                foreach (FormationUnit u in units)
                {
                    info.heros.Add(new HeroShowInfo { tid = u.Tid, level = (int)u.Level });
                }
                ack.roles.Add(info);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRolesFormInfo, PkgHelper.RESULT_OK, ack);
        }

        static void ArenaBattle(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqArenaBattle req = Dispatcher.Read<NGReqArenaBattle>(body);
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckArenaBattle, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            EnterArena(d, account);
            Role role = account.Role;
            if (role.ArenaFightsLeft == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckArenaBattle, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Account opponent = d.Store.FindByUserID(req.userID);
            List<FormationUnit> enemy;
            bool enemyIsPlayer = opponent != null && opponent.Role != null && opponent != account;
            if (enemyIsPlayer)
            {
                enemy = opponent.Role.Formation;
            }
            else
            {
                enemy = ArenaDefenders(req.rank);
            }
            Log.Line(conn.Name, "   arena fight rank " + req.rank + " against " + (enemyIsPlayer ? opponent.Name : "defenders"));

            Report report = BattleResolver.Resolve(account.Role.Formation, enemy, enemyIsPlayer);
            Match match = report.matchs[0];
            Log.Line(conn.Name, "   fight: " + match.nround + " rounds, " + match.actions.Count + " actions, " + match.result);

            d.Store.Change(() =>
            {
                role.ArenaFightsLeft--;
                uint theirRank = enemyIsPlayer ? opponent.Role.ArenaRank : req.rank;
                if (match.result == Result.kWin && theirRank != 0 && theirRank < role.ArenaRank)
                {
                    if (enemyIsPlayer)
                    {
                        opponent.Role.ArenaRank = role.ArenaRank;
                    }
                    role.ArenaRank = theirRank;
                }
            });

            byte[] reportBytes = BattleResolver.Serialize(report);
            PeakHandlers.RecordArenaFight(d, account, enemyIsPlayer ? opponent : null, report.id, reportBytes);

            NGAckArenaBattle ack = new NGAckArenaBattle();
            ack.result = (uint)match.result;
            ack.reports.Add(reportBytes);
            conn.Send((int)NET_ID_DEFINE.ID.AckArenaBattle, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The units a role fights with: a player's formation, the defenders of the rank a role id
        /// below the first user id stands for, or a trial enemy's; null for no such role.
        /// </summary>
        internal static List<FormationUnit> TargetUnits(Dispatcher d, uint userId)
        {
            Account account = d.Store.FindByUserID(userId);
            if (account != null && account.Role != null)
            {
                return account.Role.Formation;
            }
            if (userId >= ActivityHandlers.TrialEnemyBase)
            {
                return ActivityHandlers.TrialEnemies(userId);
            }
            if (userId > ActivityHandlers.MineDefenderBase)
            {
                return ActivityHandlers.MineDefenders(userId);
            }
            return userId < PlayerStore.FirstUserID ? ArenaDefenders(userId) : null;
        }

        /// <summary>
        /// The name shown for a fighter without a player behind it, by the id it stands under.
        /// </summary>
        internal static string DefenderName(uint id)
        {
            return "Defender " + id;
        }

        /// <summary>
        /// Defenders of an arena rank without a player behind it: the higher the place (lower rank),
        /// the stronger.
        /// </summary>
        internal static List<FormationUnit> ArenaDefenders(uint rank)
        {
            uint bonus = rank < 50 ? (50 - rank) * 4 : 0;
            List<FormationUnit> units = new List<FormationUnit>();
            units.Add(new FormationUnit { Tid = 201, Level = 1, Hp = 1000 + bonus * 5, Attack = 150 + bonus, Speed = 35 });
            units.Add(new FormationUnit { Tid = 202, Level = 1, Hp = 800 + bonus * 5, Attack = 200 + bonus, Speed = 25 });
            return units;
        }
    }

    /// <summary>
    /// A plain fight: each round every living unit, fastest first, strikes the first living enemy
    /// for its attack; the side left standing wins, and a fight still open after MaxRound is a draw.
    /// Self units get uids from 1, enemy units from 101.
    /// </summary>
    public static class BattleResolver
    {
        public const uint MaxRound = 15;
        const uint EnemyUidBase = 101;
        /// <summary>
        /// The skill every unit strikes with (row 1 of the Skill table).
        /// </summary>
        const uint StrikeSkill = 1;

        // Unit property ids of the report (the client's PropertyTypeEnum).
        const uint PropCurHp = 6;
        const uint PropMaxHp = 7;
        const uint PropSpeed = 8;
        const uint PropAttack = 9;

        class Fighter
        {
            public Unit unit;
            public uint hp;
            public uint attack;
            public uint speed;
            public bool self;
            public uint dealt;
        }

        static ulong sNextReportId = 1;

        public static Report Resolve(List<FormationUnit> self, List<FormationUnit> enemy, bool enemyIsPlayer)
        {
            Report report = new Report();
            report.id = sNextReportId++;
            report.MaxRound = MaxRound;
            Match match = new Match();
            report.matchs.Add(match);

            List<Fighter> fighters = new List<Fighter>();
            Form selfForm = new Form();
            Form enemyForm = new Form();
            for (int i = 0; i < self.Count; i++)
            {
                fighters.Add(MakeFighter(self[i], (uint)(i + 1), Unit.eType.Hero, true, report, selfForm));
            }
            for (int i = 0; i < enemy.Count; i++)
            {
                fighters.Add(MakeFighter(enemy[i], EnemyUidBase + (uint)i, enemyIsPlayer ? Unit.eType.Hero : Unit.eType.Monstser, false, report, enemyForm));
            }
            match.forms.Add(selfForm);
            match.forms.Add(enemyForm);

            List<Fighter> order = new List<Fighter>(fighters);
            order.Sort((a, b) => a.speed != b.speed ? b.speed.CompareTo(a.speed) : a.unit.uid.CompareTo(b.unit.uid));

            match.result = Result.kDraw;
            uint round = 0;
            while (round < MaxRound && match.result == Result.kDraw)
            {
                round++;
                match.actions.Add(new SanGuo.Battle.Action { type = SanGuo.Battle.Action.eType.Round });
                foreach (Fighter attacker in order)
                {
                    if (attacker.hp == 0)
                    {
                        continue;
                    }
                    Fighter target = fighters.Find(f => f.self != attacker.self && f.hp > 0);
                    if (target == null)
                    {
                        break;
                    }
                    uint damage = Math.Min(attacker.attack, target.hp);
                    target.hp -= damage;
                    attacker.dealt += damage;
                    match.actions.Add(AttackAction(attacker, target, damage));
                    if (!fighters.Exists(f => f.self != attacker.self && f.hp > 0))
                    {
                        match.result = attacker.self ? Result.kWin : Result.kLose;
                        break;
                    }
                }
                SanGuo.Battle.Action check = new SanGuo.Battle.Action { type = SanGuo.Battle.Action.eType.Check };
                foreach (Fighter f in fighters)
                {
                    check.checks.Add(new Check { unit = f.unit.uid, hp = f.hp, anger = 0 });
                }
                match.actions.Add(check);
            }
            match.nround = round;

            report.stats = new Stats();
            foreach (Fighter f in fighters)
            {
                report.stats.stats.Add(new UnitStat { unit = f.unit.uid, hurt_hp = f.dealt });
            }
            report.star = match.result == Result.kWin ? (uint)(1 + fighters.FindAll(f => f.self && f.hp > 0).Count) : 0;
            if (report.star > 3)
            {
                report.star = 3;
            }
            return report;
        }

        static Fighter MakeFighter(FormationUnit u, uint uid, Unit.eType type, bool self, Report report, Form form)
        {
            Unit unit = new Unit();
            unit.uid = uid;
            unit.type = type;
            unit.tid = u.Tid;
            unit.level = u.Level;
            unit.max_hp = u.Hp;
            unit.health = new Health { hp = u.Hp, anger = 0 };
            unit.props.Add(new Property { prop = PropMaxHp, value = (int)u.Hp });
            unit.props.Add(new Property { prop = PropCurHp, value = (int)u.Hp });
            unit.props.Add(new Property { prop = PropAttack, value = (int)u.Attack });
            unit.props.Add(new Property { prop = PropSpeed, value = (int)u.Speed });
            report.units.Add(unit);
            form.units.Add(uid);
            return new Fighter { unit = unit, hp = u.Hp, attack = u.Attack, speed = u.Speed, self = self };
        }

        static SanGuo.Battle.Action AttackAction(Fighter attacker, Fighter target, uint damage)
        {
            Damage dmg = new Damage();
            dmg.unit = target.unit.uid;
            dmg.type = Damage.eType.DAMAGE;
            dmg.status = target.hp == 0 ? Status.DEAD : Status.ALIVE;
            dmg.props.Add(new Property { prop = (uint)Property.eType.HP, value = -(int)damage, hurt = true });

            Attack attack = new Attack();
            attack.type = Attack.eType.MainAttack;
            attack.attacker = attacker.unit.uid;
            attack.skill = StrikeSkill;
            attack.targets.Add(target.unit.uid);
            attack.damages.Add(dmg);

            SanGuo.Battle.Action action = new SanGuo.Battle.Action { type = SanGuo.Battle.Action.eType.Attack };
            action.attacks.Add(attack);
            return action;
        }

        public static byte[] Serialize(Report report)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                new BattleSerializer().Serialize(ms, report);
                return ms.ToArray();
            }
        }
    }
}
