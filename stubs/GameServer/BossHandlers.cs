/*
 * Stand-in for the game's servers: the barbarian invasion (its opening, map, waves, fights and fight
 * awards) and the world boss fight. A role in a guild opens the invasion (the guild lobby's button):
 * the waves of the shipped Barbarian rows stand on the castle's three lines, one a line, until their
 * barbarians are beaten; while none stands the invasion is not under way (ActivityHandlers.
 * InvadeStatus) and its map has the castle standing whole with no waves on it. A wave's barbarians
 * are listed with their ids; one is fought after its line-up (the pre-battle gives its units): the
 * fight is answered with the battle report resolved from the heroes placed against the barbarian's
 * units and counted among the role's invasion fights, and its commit settles it, a win taking the
 * barbarian off its wave; the result goes out as the battle notify the result window waits for. The
 * fight award status gives the fights the role has made in the invasion and the awards it took. A
 * world boss fight takes one of the role's fights
 * left and is refused when none is left; its answer's body is the battle report resolved from the
 * heroes placed against the boss (the protocol holds no message for it), and its commit settles it:
 * the boss's hp (what all roles' damage leaves of it) and the role's damage grow by the damage the
 * report carries, and the result goes out as the battle notify the result window waits for.
 * The invasion's fights leave the heroes their hp: one left with none is dead for BarbarianBase 6's
 * seconds (the pre-battle's kill list and the hero-dead list the line-up asks for after it give the
 * seconds each has left) unless revived before (one hero, or all with hero id 0) for BarbarianBase 6's
 * diamonds each, refused for want of them. A fight award (BarbarianTimesAward, by the fights it
 * asks) is taken once the role has made its fights, once. A barbarian is one unit, the hero of its level (101 for
 * level 1, ...) with the hp, attack and speed of its shipped Hero row, as the line-up shows it. The
 * invasion's event barbarians (the shipped BarbarianMonster rows, one each, their id the barbarian's id) stand
 * beside the waves from the invasion's opening; each is fought as a wave's barbarian is, a win taking it off.
 * The damage the role's committed invasion fights dealt is kept with the time of the last: the guard list
 * gives the role's friends among the defenders (the roles that have fought in the invasion), the rank list
 * every role that has dealt damage, each with its damage as the kill count (the client orders them). The
 * leave is answered while the role is in the invasion (a wave stands), refused otherwise. The world boss's damage ranking ranks the roles that have hurt the boss,
 * a page at a time, with the role's own rank in every page (the client takes its place from it); a buy
 * of fights adds one for the diamonds of the role's next purchase (WorldBossBase 902), refused past them
 * or for want of diamonds; the reward of the boss's level (WorldBossLevelRewardShow) is to take (1) once
 * the role has hurt the boss, and taken (2) gives its items to the bag. The snowman's ranking ranks the
 * roles that have drawn its questions by their score (EmbattleHandlers.StarRanks).
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class InvadeWave
    {
        public uint Line { get; set; }
        public uint WaveID { get; set; }
        public uint Alive { get; set; }
        public uint Born { get; set; }
    }

    public class InvadeBattle
    {
        public uint Mid { get; set; }
        public uint Star { get; set; }
        public uint Damage { get; set; }
    }

    public partial class Role
    {
        /// <summary>
        /// The invasion's waves standing (none while it is not under way), and the fight given and not
        /// yet committed.
        /// </summary>
        public List<InvadeWave> InvadeWaves { get; set; } = new List<InvadeWave>();
        public InvadeBattle InvadeBattle { get; set; }
        /// <summary>
        /// Fight counts of the invasion's fight awards the role has taken.
        /// </summary>
        public List<uint> InvadeAwards { get; set; } = new List<uint>();
        /// <summary>
        /// The invasion's event barbarians standing (their BarbarianMonster ids), and the damage the
        /// role's invasion fights dealt with the time of the last.
        /// </summary>
        public List<uint> InvadeEvents { get; set; } = new List<uint>();
        public uint InvadeDamage { get; set; }
        public uint InvadeDamageTime { get; set; }
        /// <summary>
        /// The damage the role has done to the world boss, and that of its fight given and not yet committed.
        /// </summary>
        public uint WorldBossDamage { get; set; }
        public uint? WorldBossFight { get; set; }
        /// <summary>
        /// The invasion's dead heroes with the time each died; the world boss's fights bought and boss
        /// levels whose reward the role has taken.
        /// </summary>
        public Dictionary<uint, uint> InvadeDead { get; set; } = new Dictionary<uint, uint>();
        public uint WorldBossBuys { get; set; }
        public List<uint> WorldBossRewards { get; set; } = new List<uint>();
    }

    public static class BossHandlers
    {
        public const uint InvadeCastleHp = 10000;
        // The barbarians of each wave (the shipped Barbarian rows 1-3's Amount); wave w stands on line w.
        public static readonly uint[] InvadeWaveAmounts = { 3, 5, 5 };
        // The event barbarians: the shipped BarbarianMonster rows' ids.
        public static readonly uint[] InvadeEventMonsters = { 1, 2, 3 };
        // A barbarian of level 1, 2, 3: the Hero rows 101, 102, 103 (HP, Atk, Speed).
        static readonly FormationUnit[] InvadeUnits =
        {
            new FormationUnit { Tid = 101, Hp = 1200, Attack = 180, Speed = 30 },
            new FormationUnit { Tid = 102, Hp = 900, Attack = 240, Speed = 40 },
            new FormationUnit { Tid = 103, Hp = 1500, Attack = 120, Speed = 20 },
        };
        public const uint WorldBossHp = 1000000;
        // The world boss (WorldBoss 1's monster) as the fight stand-in reads it, but for its hp.
        const uint WorldBossMonster = 9001;
        public const uint WorldBossLevel = 1;
        const uint WorldBossAttack = 600;
        const uint WorldBossSpeed = 10;
        // The errno of a refused request.
        const uint Refused = 1;
        // How long a hero of the invasion stays dead and a revive's diamonds (BarbarianBase 6), the
        // fight counts of the fight awards (BarbarianTimesAward), the world boss's fights for sale
        // (WorldBossBase 902) and its level reward's items (WorldBossLevelRewardShow 1: boss 1, level 1).
        public const uint InvadeDeadSeconds = 300;
        public const uint InvadeReviveDiamonds = 10;
        public static readonly uint[] InvadeAwardFights = { 1, 3 };
        static readonly uint[] WorldBossFightPrices = { 10, 20, 50 };
        public const uint WorldBossRewardItem = 60001;
        public const uint WorldBossRewardCount = 2;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqInvadeHeroDead, (conn, head, body) => InvadeHeroDead(conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeBuyAlive, (conn, head, body) => InvadeBuyAlive(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeGetFightAward, (conn, head, body) => InvadeGetFightAward(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeEventInfo, (conn, head, body) => InvadeEventInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeFriendAndRank, (conn, head, body) => InvadeFriendAndRank(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeLeave, (conn, head, body) =>
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadeLeave, conn.Role.InvadeWaves.Count > 0 ? PkgHelper.RESULT_OK : Refused, null));
            d.Add(NET_ID_DEFINE.ID.ReqWBSSDamangeRank, (conn, head, body) => WorldBossRank(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqWBSSBuyFightTimes, (conn, head, body) => WorldBossBuyFights(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqWBSSReward, (conn, head, body) => WorldBossReward(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqSnowRank, (conn, head, body) =>
                conn.Send((int)NET_ID_DEFINE.ID.AckSnowRank, PkgHelper.RESULT_OK, EmbattleHandlers.StarRanks(d, Dispatcher.Read<NGReqGetStarRank>(body).pageindex,
                    r => r.SnowQuestions.Count > 0, r => r.SnowScore)));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeOpen, (conn, head, body) => InvadeOpen(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeBasicInfo, (conn, head, body) => InvadeBasicInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeWaveInfo, (conn, head, body) => InvadeWaveInfo(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqInvadePreBattle, (conn, head, body) => InvadePreBattle(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeGetGround, (conn, head, body) => InvadeGetGround(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeCommitGround, (conn, head, body) => InvadeCommitGround(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeFightAwardStatus, (conn, head, body) => InvadeFightAwardStatus(conn));
            d.Add(NET_ID_DEFINE.ID.ReqFightwbossBattleGround, (conn, head, body) => WorldBossFight(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFightwbossBattleCommit, (conn, head, body) => WorldBossCommit(d, conn));
        }

        static void InvadeOpen(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role.LeagueID == 0 || role.InvadeWaves.Count > 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadeOpen, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                for (uint wave = 1; wave <= InvadeWaveAmounts.Length; wave++)
                {
                    role.InvadeWaves.Add(new InvadeWave { Line = wave, WaveID = wave, Alive = InvadeWaveAmounts[wave - 1], Born = PlayerStore.Now() });
                }
                role.InvadeEvents = new List<uint>(InvadeEventMonsters);
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeOpen, PkgHelper.RESULT_OK, null);
        }

        static void InvadeBasicInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckInvadeBasicInfo ack = new NGAckInvadeBasicInfo
            {
                castlehp = InvadeCastleHp,
                friendnum = (uint)role.Friends.Count,
                // Every wave is out once the invasion is under way.
                waveidx = role.InvadeWaves.Count > 0 ? (uint)InvadeWaveAmounts.Length : 0,
            };
            foreach (InvadeWave wave in role.InvadeWaves)
            {
                ack.wave.Add(new TInvadeWave { line = wave.Line, waveid = wave.WaveID, alivecount = wave.Alive, borntime = wave.Born });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeBasicInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A barbarian's id: its line, wave and place among the wave's barbarians standing.
        /// </summary>
        static uint InvadeMid(InvadeWave wave, uint index)
        {
            return (wave.Line * 100 + wave.WaveID) * 100 + index;
        }

        /// <summary>
        /// The wave of a barbarian standing, or null.
        /// </summary>
        static InvadeWave InvadeWaveOf(Role role, uint mid)
        {
            return role.InvadeWaves.Find(w => mid / 100 == w.Line * 100 + w.WaveID && mid % 100 >= 1 && mid % 100 <= w.Alive);
        }

        /// <summary>
        /// The level of a barbarian standing (its wave, or an event barbarian's row), or 0.
        /// </summary>
        static uint InvadeLevel(Role role, uint mid)
        {
            InvadeWave wave = InvadeWaveOf(role, mid);
            if (wave != null)
            {
                return wave.WaveID;
            }
            return role.InvadeWaves.Count > 0 && role.InvadeEvents.Contains(mid) ? mid : 0;
        }

        /// <summary>
        /// A barbarian's unit (its level's Hero row, as the line-up shows it).
        /// </summary>
        static List<FormationUnit> InvadeMonsters(uint level)
        {
            FormationUnit u = InvadeUnits[level - 1];
            return new List<FormationUnit> { new FormationUnit { Tid = u.Tid, Level = level, Hp = u.Hp, Attack = u.Attack, Speed = u.Speed } };
        }

        static TInvadeMonster InvadeMonster(uint level, uint mid)
        {
            List<FormationUnit> units = InvadeMonsters(level);
            uint hp = 0;
            units.ForEach(u => hp += u.Hp);
            return new TInvadeMonster { fightid = level, level = level, hp = hp, maxhp = hp, mid = mid };
        }

        /// <summary>
        /// The event barbarians standing while the invasion is under way; the client names them and
        /// gives their icons from their BarbarianMonster rows.
        /// </summary>
        static void InvadeEventInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckInvadeEventInfo ack = new NGAckInvadeEventInfo();
            if (role.InvadeWaves.Count > 0)
            {
                role.InvadeEvents.ForEach(id => ack.monster.Add(InvadeMonster(id, id)));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeEventInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The guard list (type 1): the role's friends that have fought in the invasion; the rank list
        /// (type 2): the roles whose invasion fights dealt damage. Each with its damage and last fight's time.
        /// </summary>
        static void InvadeFriendAndRank(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqInvadeFriendAndRank req = Dispatcher.Read<NGReqInvadeFriendAndRank>(body);
            Role self = conn.Role;
            NGAckInvadeFriendAndRank ack = new NGAckInvadeFriendAndRank();
            foreach (Account account in d.Store.FindAll(a => a.Role != null))
            {
                Role role = account.Role;
                if (req.type == 1 ? self.Friends.Contains(account.UserID) && role.InvadeFights > 0 : role.InvadeDamage > 0)
                {
                    ack.list.Add(new InvadeRankInfo { uid = account.UserID, killnum = (int)role.InvadeDamage, killtime = (int)role.InvadeDamageTime });
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeFriendAndRank, PkgHelper.RESULT_OK, ack);
        }

        static void InvadeWaveInfo(Connection conn, byte[] body)
        {
            NGReqInvadeWaveInfo req = Dispatcher.Read<NGReqInvadeWaveInfo>(body);
            InvadeWave wave = conn.Role.InvadeWaves.Find(w => w.Line == req.line && w.WaveID == req.waveid);
            if (wave == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadeWaveInfo, Refused, null);
                return;
            }
            NGAckInvadeWaveInfo ack = new NGAckInvadeWaveInfo();
            for (uint i = 1; i <= wave.Alive; i++)
            {
                TInvadeMonster monster = InvadeMonster(wave.WaveID, InvadeMid(wave, i));
                monster.pic = InvadeUnits[wave.WaveID - 1].Tid;
                ack.monsters.Add(monster);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeWaveInfo, PkgHelper.RESULT_OK, ack);
        }

        static void InvadePreBattle(Connection conn, byte[] body)
        {
            NGReqInvadePreBattle req = Dispatcher.Read<NGReqInvadePreBattle>(body);
            uint level = InvadeLevel(conn.Role, req.mid);
            if (level == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadePreBattle, Refused, null);
                return;
            }
            NGAckInvadePreBattle ack = new NGAckInvadePreBattle();
            ack.kill.AddRange(InvadeKills(conn.Role));
            List<FormationUnit> units = InvadeMonsters(level);
            for (int i = 0; i < units.Count; i++)
            {
                ack.enemy.Add(new InvadeMonsterHero { hid = units[i].Tid, level = (ushort)units[i].Level, hp = units[i].Hp, maxHp = units[i].Hp, pos = i + 1 });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadePreBattle, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A barbarian's fight (AttackEmbattleWndComponent, from the line-up the pre-battle opens):
        /// resolved at once from the heroes placed against its units, kept for the role until its
        /// commit and counted among the role's invasion fights; the answer's body is its battle report.
        /// </summary>
        static void InvadeGetGround(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqInvadeGetGround req = Dispatcher.Read<NGReqInvadeGetGround>(body);
            Role role = conn.Role;
            uint level = InvadeLevel(role, req.mid);
            List<FormationUnit> heroes = HeroHandlers.Placed(role, req.heros);
            if (level == 0 || heroes.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadeGetGround, Refused, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, InvadeMonsters(level), false);
            Log.Line(conn.Name, "   invasion fight " + req.mid + ": " + report.matchs[0].result);
            uint damage = SelfDamage(report);
            d.Store.Change(() =>
            {
                role.InvadeBattle = new InvadeBattle { Mid = req.mid, Star = report.star, Damage = damage };
                role.InvadeFights++;
                foreach (KeyValuePair<uint, uint> hp in ActivityHandlers.SelfHpAfter(report))
                {
                    if (hp.Value == 0)
                    {
                        role.InvadeDead[hp.Key] = PlayerStore.Now();
                    }
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeGetGround, PkgHelper.RESULT_OK, report);
        }

        static void InvadeCommitGround(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            InvadeBattle fight = role.InvadeBattle;
            if (fight == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadeCommitGround, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.InvadeBattle = null;
                role.InvadeDamage += fight.Damage;
                role.InvadeDamageTime = PlayerStore.Now();
                InvadeWave wave = InvadeWaveOf(role, fight.Mid);
                if (fight.Star > 0 && wave != null && --wave.Alive == 0)
                {
                    role.InvadeWaves.Remove(wave);
                }
                else if (fight.Star > 0 && wave == null)
                {
                    role.InvadeEvents.Remove(fight.Mid);
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeCommitGround, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)fight.Star, battleType = (uint)SERVER_MODULE_ID.ID_MODULE_INVADE_BATTLE });
        }

        static void InvadeFightAwardStatus(Connection conn)
        {
            Role role = conn.Role;
            NGAckInvadeFightAwardStatus ack = new NGAckInvadeFightAwardStatus { fightnum = role.InvadeFights };
            ack.fightaward.AddRange(role.InvadeAwards);
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeFightAwardStatus, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The role's heroes dead in the invasion, each with the seconds it stays dead.
        /// </summary>
        static List<TInvadeHeroKill> InvadeKills(Role role)
        {
            List<TInvadeHeroKill> kills = new List<TInvadeHeroKill>();
            uint now = PlayerStore.Now();
            foreach (KeyValuePair<uint, uint> dead in role.InvadeDead)
            {
                if (dead.Value + InvadeDeadSeconds > now)
                {
                    kills.Add(new TInvadeHeroKill { hid = dead.Key, Killtime = dead.Value + InvadeDeadSeconds - now });
                }
            }
            return kills;
        }

        static void InvadeHeroDead(Connection conn)
        {
            NGAckInvadeHeroDeadList ack = new NGAckInvadeHeroDeadList();
            ack.kill.AddRange(InvadeKills(conn.Role));
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeHeroDead, PkgHelper.RESULT_OK, ack);
        }

        static void InvadeBuyAlive(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqInvadeBuyAlive req = Dispatcher.Read<NGReqInvadeBuyAlive>(body);
            Role role = conn.Role;
            List<uint> heroes = InvadeKills(role).ConvertAll(k => k.hid).FindAll(h => req.hid == 0 || h == req.hid);
            if (heroes.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadeBuyAlive, Refused, null);
                return;
            }
            if (ArenaHandlers.PayDiamonds(d, conn, role, InvadeReviveDiamonds * (uint)heroes.Count, (int)NET_ID_DEFINE.ID.AckInvadeBuyAlive,
                () => heroes.ForEach(h => role.InvadeDead.Remove(h))))
            {
                Log.Line(conn.Name, "   invasion heroes revived: " + heroes.Count);
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadeBuyAlive, PkgHelper.RESULT_OK, new NGAckInvadeBuyAlive { hid = req.hid });
            }
        }

        static void InvadeGetFightAward(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqInvadeGetFightAward req = Dispatcher.Read<NGReqInvadeGetFightAward>(body);
            Role role = conn.Role;
            if (System.Array.IndexOf(InvadeAwardFights, req.fightnum) < 0 || role.InvadeFights < req.fightnum || role.InvadeAwards.Contains(req.fightnum))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckInvadeGetFightAward, Refused, null);
                return;
            }
            d.Store.Change(() => role.InvadeAwards.Add(req.fightnum));
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeGetFightAward, PkgHelper.RESULT_OK, new NGAckInvadeGetFightAward { fightnum = req.fightnum });
        }

        /// <summary>
        /// A page of the world boss's damage ranking, with the role's own entry added where the page
        /// lacks it (rank 0 while it has done no damage).
        /// </summary>
        static void WorldBossRank(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqWBSSDamangeRank req = Dispatcher.Read<NGReqWBSSDamangeRank>(body);
            NGAckWBSSDamangeRank ack = new NGAckWBSSDamangeRank { pageindex = req.pageindex };
            ack.getstarrank.AddRange(EmbattleHandlers.StarRanks(d, req.pageindex, r => r.WorldBossDamage > 0, r => r.WorldBossDamage).starrankList);
            uint self = conn.Account.UserID;
            if (!ack.getstarrank.Exists(r => r.uid == self))
            {
                TGetStarRank own = EmbattleHandlers.StarRanks(d, 0, r => r.WorldBossDamage > 0, r => r.WorldBossDamage).starrankList.Find(r => r.uid == self);
                ack.getstarrank.Add(own ?? new TGetStarRank { uid = self });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckWBSSDamangeRank, PkgHelper.RESULT_OK, ack);
        }

        static void WorldBossBuyFights(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role.WorldBossBuys >= WorldBossFightPrices.Length)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckWBSSBuyFightTimes, Refused, null);
                return;
            }
            if (ArenaHandlers.PayDiamonds(d, conn, role, WorldBossFightPrices[role.WorldBossBuys], (int)NET_ID_DEFINE.ID.AckWBSSBuyFightTimes, () =>
            {
                role.WorldBossBuys++;
                role.WorldBossFights++;
            }))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckWBSSBuyFightTimes, PkgHelper.RESULT_OK, new NGAckWBSSBuyFightTimes());
            }
        }

        /// <summary>
        /// The boss levels' rewards as the base info lists them: the boss's level, to take (1) once the
        /// role has hurt the boss, taken (2).
        /// </summary>
        public static List<IdCount> WorldBossGifts(Role role)
        {
            List<IdCount> gifts = new List<IdCount>();
            if (role.WorldBossDamage > 0)
            {
                gifts.Add(new IdCount { id = WorldBossLevel, count = role.WorldBossRewards.Contains(WorldBossLevel) ? 2u : 1u });
            }
            return gifts;
        }

        static void WorldBossReward(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqWBSSReward req = Dispatcher.Read<NGReqWBSSReward>(body);
            Role role = conn.Role;
            List<uint> levels = req.lv.FindAll(lv => WorldBossGifts(role).Exists(g => g.id == lv && g.count == 1));
            if (levels.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckWBSSReward, Refused, null);
                return;
            }
            NGAckWBSSReward ack = new NGAckWBSSReward();
            d.Store.Change(() =>
            {
                foreach (uint lv in levels)
                {
                    role.WorldBossRewards.Add(lv);
                    ShopHandlers.AddToBag(role, WorldBossRewardItem, (int)WorldBossRewardCount);
                    ack.reward.Add(new IdCount { id = WorldBossRewardItem, count = WorldBossRewardCount });
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckWBSSReward, PkgHelper.RESULT_OK, ack);
            ShopHandlers.SendBagChange(conn, role, WorldBossRewardItem);
        }

        /// <summary>
        /// The boss's hp: what the damage of all roles leaves of it.
        /// </summary>
        public static uint WorldBossHpLeft(PlayerStore store)
        {
            ulong damage = 0;
            foreach (Account account in store.FindAll(a => a.Role != null))
            {
                damage += account.Role.WorldBossDamage;
            }
            return damage >= WorldBossHp ? 0 : WorldBossHp - (uint)damage;
        }

        static void WorldBossFight(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqFightwbossBattleGround req = Dispatcher.Read<NGReqFightwbossBattleGround>(body);
            Role role = conn.Role;
            List<FormationUnit> heroes = HeroHandlers.Placed(role, req.form);
            uint hp = WorldBossHpLeft(d.Store);
            if (role.WorldBossFights == 0 || heroes.Count == 0 || hp == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFightwbossBattleGround, Refused, null);
                return;
            }
            FormationUnit boss = new FormationUnit { Tid = WorldBossMonster, Level = 1, Hp = hp, Attack = WorldBossAttack, Speed = WorldBossSpeed };
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, new List<FormationUnit> { boss }, false);
            uint damage = SelfDamage(report);
            Log.Line(conn.Name, "   world boss fight: " + damage + " damage");
            d.Store.Change(() =>
            {
                role.WorldBossFights--;
                role.WorldBossFight = damage;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFightwbossBattleGround, PkgHelper.RESULT_OK, report);
        }

        /// <summary>
        /// The damage the own side (the match's first form) dealt in a report.
        /// </summary>
        static uint SelfDamage(SanGuo.Battle.Report report)
        {
            uint damage = 0;
            foreach (SanGuo.Battle.UnitStat stat in report.stats.stats)
            {
                if (report.matchs[0].forms[0].units.Contains(stat.unit))
                {
                    damage += stat.hurt_hp;
                }
            }
            return damage;
        }

        static void WorldBossCommit(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            uint? damage = role.WorldBossFight;
            if (damage == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFightwbossBattleCommit, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.WorldBossFight = null;
                role.WorldBossDamage += damage.Value;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFightwbossBattleCommit, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { battleType = (uint)SERVER_MODULE_ID.ID_MODULE_WORLD_BOSS });
        }
    }
}
