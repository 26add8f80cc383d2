/*
 * Stand-in for the game's servers: the guild (league) features beside the lobby. The state of a
 * guild is kept with its founder's role (as SocialHandlers keeps the guild itself); a member's
 * requests read it through the member's LeagueID. Answered: the guild flag, the guild beast's state,
 * the guild main panel, the guild store (the goods the guild holds, which the leader hands out), the
 * guild dungeon's state, its opening by the leader at a difficulty the leader's level reaches (one
 * already open is refused), its fights (a stage's or the boss's, answered with the battle report
 * resolved from the heroes placed against the stage's monsters or the boss, settled on the submit that
 * follows the played fight: a stage's stars kept for the member to save, the boss's hp less the damage
 * dealt), the save of a stage's stars (a few a day; once the guild's stars reach the difficulty's
 * mark the boss comes out), the stages won (each with its member and stars), the members by the damage
 * they dealt the boss, and the leader's reset of the dungeon (a few in all); the guild war: the war's
 * cities (the shipped GuildBattleCity rows: city 1 fought at its gate, city 2 in its inner city), each in
 * its step with the seconds left of it (WarStepSeconds, a day by default), defended by another guild (the first of the
 * stand-in's other guilds unless one is set), the member's state (the city it is in, a city whose defence
 * award waits for it); a city's info at the gate (the member's side, hp and the gate) and the user list of
 * a strong point (at the gate the defending guild's members not yet beaten, with their main line-ups' power
 * and hp; in the inner city the members standing at the point), the inner city's points and the member's
 * stand at one (its statue); the fight against a defender, answered with the battle report resolved from
 * the member's main line-up against the defender's and settled at once: a win takes the defender off the
 * gate (the gate falls to the inner city with the last, its change pushed), a loss kills the member (its
 * death pushed with the revive's price, WarRevive diamonds a death), and the revive bought for those
 * diamonds (refused short of them, or alive); an inner city whose time is up taken by the guild with the
 * most members standing at its points (its change pushed; the defence award waiting for its members, the
 * conquer award in its store); a city's wrong step is refused with ERROR_LF_ERROR_STATUS;
 * the award taken once (its goods to the bag), the member's fight
 * history, the war's ranking (the guilds, or the guild's members, by the members' war scores) and
 * the other guilds' lobby info it asks for, and leaving a city; the leader's share-out of the store's goods
 * to a member. A role without a guild is refused. Beside them, the friend window's employ data: the hero
 * the role lends its friends (the first of its heroes until it picks one).
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class LeagueGoods
    {
        public uint Id { get; set; }
        public uint Count { get; set; }
    }

    public class PvebossFight
    {
        public uint ID { get; set; }
        public bool Boss { get; set; }
        public uint Stars { get; set; }
        public uint Damage { get; set; }
    }

    /// <summary>A guild war city: its step (LeagueFightProxy.CityStep) and its end, its defenders.</summary>
    public class WarCity
    {
        public byte Id { get; set; }
        public byte Step { get; set; }
        public uint StepEnd { get; set; }
        public byte InnerCity { get; set; }
        // The defending guild (its founder's user id), 0 for the first of the other guilds.
        public uint DefendLeague { get; set; }
        public uint GateHp { get; set; }
        // The defenders beaten at the gate.
        public List<uint> Beaten { get; set; } = new List<uint>();
    }

    public partial class Role
    {
        // The guild war city the member is in (0 for none), the strong point it stands at in the inner
        // city (0 for none), its deaths and the time it lies dead until.
        public byte LeagueWarCity { get; set; }
        public byte LeagueWarPoint { get; set; }
        public uint LeagueWarDeaths { get; set; }
        public uint LeagueWarDeadUntil { get; set; }

        // Kept with the guild's founder, for the whole guild.
        public int LeagueBossEnergy { get; set; }
        public int LeagueBossHp { get; set; }
        public int LeagueBossTotalHp { get; set; }
        public uint LeagueBossState { get; set; }
        public List<LeagueGoods> LeagueStore { get; set; } = new List<LeagueGoods>();
        public uint LeaguePvebossLv { get; set; }
        public uint LeaguePvebossID { get; set; }
        public uint LeaguePvebossHp { get; set; }
        public uint LeaguePvebossOriHp { get; set; }
        // The stars saved for each stage (PvebossFight's ID and Stars).
        public List<PvebossFight> LeaguePvebossSpots { get; set; } = new List<PvebossFight>();
        // The stages won (the member's user id as PvebossFight's Damage), newest last, and the
        // leader's resets of the dungeon.
        public List<PvebossFight> LeaguePvebossLog { get; set; } = new List<PvebossFight>();
        public uint LeaguePvebossResets { get; set; }
        // Kept with each member: the guild dungeon's stages saved and boss fights made, the fight given
        // and not yet submitted, and the stage fought last whose stars may be saved.
        public uint PvebossSaveCount { get; set; }
        public uint PvebossBossCount { get; set; }
        public PvebossFight PvebossFight { get; set; }
        public PvebossFight PvebossResult { get; set; }
        // The damage the member has dealt the dungeon's boss.
        public uint PvebossDamage { get; set; }
        // The guild war city whose defence award waits for the member, 0 for none, and the member's
        // war score.
        public uint LeagueDefendAward { get; set; }
        public uint LeagueWarScore { get; set; }
        // The member's fights in the war: their kind (a GuildBattleChat row), time and the names the
        // line shows, split by ':'.
        public List<LeagueLogEntry> LeagueWarHistory { get; set; } = new List<LeagueLogEntry>();
        // The hero lent to friends, 0 until the role picks one.
        public uint EmployHero { get; set; }
    }

    public static class LeagueHandlers
    {
        public const uint Refused = 1;
        // The level each guild dungeon difficulty (1-3) opens from, as the GuildDungeon rows give.
        public static readonly int[] PvebossLevels = { 1, 30, 50 };
        // The stars the guild's stages reach before the boss comes out at each difficulty, and the
        // stages of one (difficulty d has stages d1-d3), as the GuildDungeon rows give.
        public static readonly uint[] PvebossBossStars = { 1, 2, 3 };
        public const uint PvebossSpots = 3;
        // The saves and the boss fights a member makes a day (GuildBase 112 and 113).
        public const uint PvebossSaves = 3;
        public const uint PvebossBossFights = 5;
        // The boss (GuildDungeonBoss 1, the world boss's monster) and its hp.
        public const uint PvebossBoss = 1;
        public const uint PvebossBossHp = 10000;
        // The leader's resets of the dungeon (GuildBase 121).
        public const uint PvebossResets = 1;
        // A guild war city's defence award (GuildBattleCity 1's ConquerAward), and each city's count
        // of it (GuildBattleCity 1 and 2).
        public const uint DefendAwardItem = 71001;
        public const uint DefendAwardCount = 2;
        public static readonly uint[] ConquerAwardCounts = { 0, DefendAwardCount, 3 };
        // The guild war's steps (LeagueFightProxy.CityStep), how long one lasts (a day unless the
        // settings say), the gate's hp, the seconds a dead member lies dead, the revive's diamonds a
        // death and the gate's monster.
        public const byte StepGate = 1, StepInnercity = 3, StepOver = 4;
        public static uint WarStepSeconds = 86400;
        public const uint GateHpMax = 10000;
        public const uint WarReviveSeconds = 300;
        public const uint WarRevive = 20;
        public const uint GateMonster = 9001;
        public const byte InnerPoints = 3;
        static List<WarCity> sCities;

        /// <summary>The war's cities, as the GuildBattleCity rows give them, each started at its step.</summary>
        public static List<WarCity> Cities
        {
            get
            {
                if (sCities == null)
                {
                    uint end = PlayerStore.Now() + WarStepSeconds;
                    sCities = new List<WarCity>
                    {
                        new WarCity { Id = 1, Step = StepGate, StepEnd = end, GateHp = GateHpMax },
                        new WarCity { Id = 2, Step = StepInnercity, StepEnd = end, InnerCity = 1 },
                    };
                }
                return sCities;
            }
        }

        public static void Register(Dispatcher d)
        {
            if (d.Settings.WarStepSeconds > 0)
            {
                WarStepSeconds = (uint)d.Settings.WarStepSeconds;
            }
            d.Add(NET_ID_DEFINE.ID.ReqLeagueFlagInfo, (conn, head, body) => FlagInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueBossMonster, (conn, head, body) => BossMonster(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueMainInfo, (conn, head, body) => MainInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.LFReqLeagueStore, (conn, head, body) => Store(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqPvebossBaseInfo, (conn, head, body) => PvebossBaseInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqOpenPveboss, (conn, head, body) => OpenPveboss(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetCommPveBattleGround, (conn, head, body) => PvebossFightGround(d, conn, body, false));
            d.Add(NET_ID_DEFINE.ID.ReqFightPvebossBattleGround, (conn, head, body) => PvebossFightGround(d, conn, body, true));
            d.Add(NET_ID_DEFINE.ID.ReqCommitCommPveBattle, (conn, head, body) => PvebossCommit(d, conn, Dispatcher.Read<NGReqCommitCommPveBattle>(body).spotid, false));
            d.Add(NET_ID_DEFINE.ID.ReqFightPvebossBattleCommit, (conn, head, body) => PvebossCommit(d, conn, Dispatcher.Read<NGReqFightPvebossBattleCommit>(body).bossid, true));
            d.Add(NET_ID_DEFINE.ID.ReqSaveSpotStars, (conn, head, body) => SaveSpotStars(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.LFReqSelfInfo, (conn, head, body) => WarSelfInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.LFReqAwardDefend, (conn, head, body) => AwardDefend(d, conn, Dispatcher.Read<NGLFReqAwardDefend>(body).byCityId));
            d.Add(NET_ID_DEFINE.ID.LFReqFightHistory, (conn, head, body) => Answer(d, conn, NET_ID_DEFINE.ID.LFAckFightHistory, () => FightHistory(conn.Role)));
            d.Add(NET_ID_DEFINE.ID.LFReqLeaveCity, (conn, head, body) => LeaveCity(d, conn));
            d.Add(NET_ID_DEFINE.ID.LFReqCityInfo, (conn, head, body) => CityInfo(d, conn, Dispatcher.Read<NGReqCityInfo>(body).byCityId));
            d.Add(NET_ID_DEFINE.ID.LFReqInnerCityInfo, (conn, head, body) => InnerCityInfo(d, conn, Dispatcher.Read<NGReqInnerCityInfo>(body).byCityId));
            d.Add(NET_ID_DEFINE.ID.LFReqUserList, (conn, head, body) => UserList(d, conn, Dispatcher.Read<NGReqUserList>(body)));
            d.Add(NET_ID_DEFINE.ID.LFReqUserStatueInfo, (conn, head, body) => UserStatue(d, conn, Dispatcher.Read<NGReqUserStatueInfo>(body)));
            d.Add(NET_ID_DEFINE.ID.LFReqFightTarget, (conn, head, body) => FightTarget(d, conn, Dispatcher.Read<NGReqFightTarget>(body)));
            d.Add(NET_ID_DEFINE.ID.LFReqBuyAlive, (conn, head, body) => BuyAlive(d, conn, Dispatcher.Read<LFReqBuyAlive>(body)));
            d.Add(NET_ID_DEFINE.ID.LFReqLeagueFightRank, (conn, head, body) => WarRank(d, conn, Dispatcher.Read<NGReqLeagueFightRank>(body)));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueLobbyInfoOther, (conn, head, body) => LobbyInfoOther(d, conn, Dispatcher.Read<NGReqLeagueLobbyInfoOther>(body)));
            d.Add(NET_ID_DEFINE.ID.LFReqLeagueStoreDistribute, (conn, head, body) => StoreDistribute(d, conn, Dispatcher.Read<NGReqLeagueStoreDistribute>(body)));
            d.Add(NET_ID_DEFINE.ID.ReqFigthSpotLog, (conn, head, body) => SpotLog(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqDamangeRank, (conn, head, body) => DamageRank(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqResetLPVEBoss, (conn, head, body) => ResetPveboss(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqEmployData, (conn, head, body) => EmployData(conn));
        }

        /// <summary>The role of the founder of the guild the connection's role belongs to, or null.</summary>
        static Role Founder(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role == null || role.LeagueID == 0)
            {
                return null;
            }
            Account founder = d.Store.FindByUserID(role.LeagueID);
            return founder != null && founder.Role != null && founder.Role.League != null ? founder.Role : null;
        }

        /// <summary>The founder's role as Founder gives it, or null with the refusal sent as the answer.</summary>
        public static Role Founder(Dispatcher d, Connection conn, NET_ID_DEFINE.ID answer)
        {
            Role founder = Founder(d, conn);
            if (founder == null)
            {
                conn.Send((int)answer, Refused, null);
            }
            return founder;
        }

        static void FlagInfo(Dispatcher d, Connection conn)
        {
            Role founder = Founder(d, conn);
            if (founder == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueFlagInfo, Refused, null);
                return;
            }
            NGAckLeagueFlagInfo ack = new NGAckLeagueFlagInfo();
            ack.flag = new NGTLeagueFlagInfo { shape = founder.League.Shape };
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueFlagInfo, PkgHelper.RESULT_OK, ack);
        }

        static void BossMonster(Dispatcher d, Connection conn)
        {
            Role founder = Founder(d, conn);
            if (founder == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckLeagueBossMonster, Refused, null);
                return;
            }
            NGAckLeagueBossMonster ack = new NGAckLeagueBossMonster();
            ack.nEnergy = founder.LeagueBossEnergy;
            ack.ncurrHp = founder.LeagueBossHp;
            ack.nTotalHp = founder.LeagueBossTotalHp;
            ack.nState = founder.LeagueBossState;
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueBossMonster, PkgHelper.RESULT_OK, ack);
        }

        static void MainInfo(Dispatcher d, Connection conn)
        {
            uint result = Founder(d, conn) != null ? PkgHelper.RESULT_OK : Refused;
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueMainInfo, result, result == PkgHelper.RESULT_OK ? new NGAckLeagueMainInfo() : null);
        }

        static void Store(Dispatcher d, Connection conn)
        {
            Role founder = Founder(d, conn);
            if (founder == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckLeagueStore, Refused, null);
                return;
            }
            NGAckLeagueStore ack = new NGAckLeagueStore();
            foreach (LeagueGoods goods in founder.LeagueStore)
            {
                ack.wGoods.Add(new STLFIdCount { dwId = goods.Id, dwCount = goods.Count });
            }
            // The leader hands the goods out.
            ack.byCanDistribute = founder.League.LeaderID == conn.Account.UserID ? 1u : 0u;
            conn.Send((int)NET_ID_DEFINE.ID.LFAckLeagueStore, PkgHelper.RESULT_OK, ack);
        }

        static void PvebossBaseInfo(Dispatcher d, Connection conn)
        {
            Role founder = Founder(d, conn);
            if (founder == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, Refused, null);
                return;
            }
            Role role = conn.Role;
            NGAckPvebossBaseInfo ack = new NGAckPvebossBaseInfo();
            ack.pvebosslv = founder.LeaguePvebossLv;
            ack.bossid = founder.LeaguePvebossID;
            ack.bosshp = founder.LeaguePvebossHp;
            ack.oribosshp = founder.LeaguePvebossOriHp;
            ack.resetusedcount = founder.LeaguePvebossResets;
            ack.savecount = role.PvebossSaveCount;
            ack.bosscount = role.PvebossBossCount;
            foreach (PvebossFight spot in founder.LeaguePvebossSpots)
            {
                ack.SpotList.Add(new TPVEBossSpot { spotid = spot.ID, stars = spot.Stars });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckPvebossBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        static void OpenPveboss(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqOpenPveboss req = Dispatcher.Read<NGReqOpenPveboss>(body);
            Role founder = Founder(d, conn);
            if (founder == null || founder.League.LeaderID != conn.Account.UserID || founder.LeaguePvebossLv != 0
                || req.pvebosslv < 1 || req.pvebosslv > PvebossLevels.Length || conn.Role.Level < PvebossLevels[req.pvebosslv - 1])
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckOpenPveboss, Refused, null);
                return;
            }
            d.Store.Change(() => founder.LeaguePvebossLv = req.pvebosslv);
            conn.Send((int)NET_ID_DEFINE.ID.AckOpenPveboss, PkgHelper.RESULT_OK, null);
        }

        /// <summary>
        /// A stage of the open difficulty, or the living boss while boss fights are left today, fought
        /// with the heroes placed: resolved at once (BattleResolver) against the stage's monsters (the
        /// later stage, the stronger) or the boss at its hp, kept for the member; the answer's body is
        /// its battle report.
        /// </summary>
        static void PvebossFightGround(Dispatcher d, Connection conn, byte[] body, bool boss)
        {
            NGReqGetCommPveBattleGround stage = boss ? null : Dispatcher.Read<NGReqGetCommPveBattleGround>(body);
            NGReqFightPvebossBattleGround bossFight = boss ? Dispatcher.Read<NGReqFightPvebossBattleGround>(body) : null;
            EmbattleHeros placed = boss ? bossFight.heros : stage.heros;
            uint id = boss ? bossFight.bossid : stage.spotid;
            NET_ID_DEFINE.ID answer = boss ? NET_ID_DEFINE.ID.AckFightPvebossBattleGround : NET_ID_DEFINE.ID.AckGetCommPveBattleGround;
            Role founder = Founder(d, conn);
            Role role = conn.Role;
            List<FormationUnit> heroes = founder != null ? HeroHandlers.Placed(role, placed) : new List<FormationUnit>();
            uint lv = founder != null ? founder.LeaguePvebossLv : 0;
            bool open = boss ? founder != null && founder.LeaguePvebossID == id && founder.LeaguePvebossHp > 0 && role.PvebossBossCount < PvebossBossFights
                : lv > 0 && id / 10 == lv && id % 10 >= 1 && id % 10 <= PvebossSpots;
            if (!open || heroes.Count == 0)
            {
                conn.Send((int)answer, Refused, null);
                return;
            }
            List<FormationUnit> enemy = new List<FormationUnit>();
            if (boss)
            {
                enemy.Add(new FormationUnit { Tid = 9001, Level = 1, Hp = founder.LeaguePvebossHp, Attack = 1500, Speed = 10 });
            }
            else
            {
                uint step = (lv - 1) * PvebossSpots + id % 10;
                enemy.Add(new FormationUnit { Tid = 301, Level = step, Hp = 300 + step * 100, Attack = 40 + step * 20, Speed = 25 });
                enemy.Add(new FormationUnit { Tid = 302, Level = step, Hp = 300 + step * 100, Attack = 40 + step * 20, Speed = 15 });
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, enemy, false);
            uint damage = 0;
            report.stats.stats.FindAll(s => s.unit <= heroes.Count).ForEach(s => damage += s.hurt_hp);
            Log.Line(conn.Name, "   guild dungeon " + (boss ? "boss " : "stage ") + id + ": " + report.matchs[0].result + ", " + report.star + " stars, " + damage + " damage");
            d.Store.Change(() => role.PvebossFight = new PvebossFight { ID = id, Boss = boss, Stars = report.star, Damage = damage });
            conn.Send((int)answer, PkgHelper.RESULT_OK, report);
        }

        /// <summary>
        /// The submit that follows the played fight settles the fight kept for the member: a stage's
        /// stars are kept for the member to save (a lost one leaves nothing), a boss fight takes one of
        /// the day's and its damage off the boss's hp. The result goes out as the battle notify the
        /// result window waits for.
        /// </summary>
        static void PvebossCommit(Dispatcher d, Connection conn, uint id, bool boss)
        {
            Role role = conn.Role;
            Role founder = Founder(d, conn);
            PvebossFight fight = role != null ? role.PvebossFight : null;
            NET_ID_DEFINE.ID answer = boss ? NET_ID_DEFINE.ID.AckFightPvebossBattleCommit : NET_ID_DEFINE.ID.AckCommitCommPveBattle;
            if (founder == null || fight == null || fight.Boss != boss || fight.ID != id)
            {
                conn.Send((int)answer, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.PvebossFight = null;
                if (boss)
                {
                    role.PvebossBossCount++;
                    role.PvebossDamage += fight.Damage;
                    founder.LeaguePvebossHp -= System.Math.Min(founder.LeaguePvebossHp, fight.Damage);
                }
                else
                {
                    role.PvebossResult = fight.Stars > 0 ? fight : null;
                    if (fight.Stars > 0)
                    {
                        founder.LeaguePvebossLog.Add(new PvebossFight { ID = id, Stars = fight.Stars, Damage = conn.Account.UserID });
                    }
                }
            });
            conn.Send((int)answer, PkgHelper.RESULT_OK, boss ? null : new NGAckCommitCommPveBattle { spotid = id, stars = fight.Stars });
            SERVER_MODULE_ID module = boss ? SERVER_MODULE_ID.ID_MODULE_LEAGUE_BOSS_FIGHT : SERVER_MODULE_ID.ID_MODULE_LEAGUE_PVE_FIGHT;
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)fight.Stars, battleType = (uint)module });
        }

        /// <summary>
        /// The stars of the stage the member won last become the stage's, while saves are left today;
        /// once the guild's stages hold the difficulty's mark, the boss comes out at its full hp.
        /// </summary>
        static void SaveSpotStars(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSaveSpotStars req = Dispatcher.Read<NGReqSaveSpotStars>(body);
            Role role = conn.Role;
            Role founder = Founder(d, conn);
            PvebossFight result = role != null ? role.PvebossResult : null;
            if (founder == null || result == null || result.ID != req.spotid || role.PvebossSaveCount >= PvebossSaves)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckSaveSpotStars, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.PvebossResult = null;
                role.PvebossSaveCount++;
                founder.LeaguePvebossSpots.RemoveAll(s => s.ID == result.ID);
                founder.LeaguePvebossSpots.Add(new PvebossFight { ID = result.ID, Stars = result.Stars });
                uint stars = 0;
                founder.LeaguePvebossSpots.ForEach(s => stars += s.Stars);
                if (founder.LeaguePvebossID == 0 && stars >= PvebossBossStars[founder.LeaguePvebossLv - 1])
                {
                    founder.LeaguePvebossID = PvebossBoss;
                    founder.LeaguePvebossHp = founder.LeaguePvebossOriHp = PvebossBossHp;
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckSaveSpotStars, PkgHelper.RESULT_OK, new NGAckSaveSpotStars());
        }

        static void WarSelfInfo(Dispatcher d, Connection conn)
        {
            if (Founder(d, conn) == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckSelfInfo, Refused, null);
                return;
            }
            Settle(d, conn);
            Role role = conn.Role;
            NGAckSelfInfo ack = new NGAckSelfInfo { byCityId = role.LeagueWarCity };
            foreach (WarCity city in Cities)
            {
                Role defender = Defender(d, conn, city);
                ack.wCity.Add(new STCityInfo
                {
                    byCityId = city.Id, byCityStep = city.Step, byInnerCity = city.InnerCity, byHasDefendAward = role.LeagueDefendAward == city.Id ? 1 : 0,
                    dwUserNum = (uint)d.Store.CountRoles(r => r.LeagueWarCity == city.Id), dwDefendLegueId = defender == null ? 0 : (int)defender.League.Id,
                    wLeagueName = defender == null ? "" : defender.League.Name, dwGateCurrenHp = (int)city.GateHp, dwGateMaxHp = (int)GateHpMax,
                });
                if (city.Id == role.LeagueWarCity || ack.dwCountDown == 0)
                {
                    ack.dwCountDown = CountDown(city);
                }
            }
            if (role.LeagueDefendAward != 0 && !Cities.Exists(c => c.Id == role.LeagueDefendAward))
            {
                ack.wCity.Add(new STCityInfo { byCityId = (byte)role.LeagueDefendAward, byHasDefendAward = 1 });
            }
            conn.Send((int)NET_ID_DEFINE.ID.LFAckSelfInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// An inner city whose time is up is taken by the guild with the most members standing at its
        /// points: the city's defence award waits for that guild's members and its conquer award goes
        /// to the guild's store; the standing members leave their points, and a member in the city
        /// hears the change (the city taken, or lost).
        /// </summary>
        static void Settle(Dispatcher d, Connection conn)
        {
            foreach (WarCity city in Cities)
            {
                if (city.Step != StepInnercity || CountDown(city) > 0)
                {
                    continue;
                }
                List<Account> standing = d.Store.FindAll(a => a.Role != null && a.Role.LeagueWarCity == city.Id && a.Role.LeagueWarPoint != 0);
                uint taker = 0;
                int most = 0;
                foreach (Account a in standing)
                {
                    int count = standing.FindAll(b => b.Role.LeagueID == a.Role.LeagueID).Count;
                    if (count > most)
                    {
                        most = count;
                        taker = a.Role.LeagueID;
                    }
                }
                Account founder = d.Store.FindByUserID(taker);
                d.Store.Change(() =>
                {
                    city.Step = StepOver;
                    city.StepEnd = PlayerStore.Now() + WarStepSeconds;
                    standing.ForEach(a => a.Role.LeagueWarPoint = 0);
                    if (founder != null && founder.Role != null && founder.Role.League != null)
                    {
                        city.DefendLeague = taker;
                        Members(d, founder.Role).ForEach(m => m.Role.LeagueDefendAward = city.Id);
                        LeagueGoods goods = founder.Role.LeagueStore.Find(g => g.Id == DefendAwardItem);
                        if (goods == null)
                        {
                            founder.Role.LeagueStore.Add(goods = new LeagueGoods { Id = DefendAwardItem });
                        }
                        goods.Count += ConquerAwardCounts[city.Id];
                    }
                });
                Log.Line(conn.Name, "   guild war city " + city.Id + " taken by guild " + taker);
                if (conn.Role.LeagueWarCity == city.Id)
                {
                    conn.Send((int)NET_ID_DEFINE.ID.LFAckCityChange, PkgHelper.RESULT_OK, new NGAckCityChange { byCityId = city.Id, byStepBefore = StepInnercity, byStepAfter = StepOver, byType = taker == conn.Role.LeagueID ? 3u : 4u });
                }
            }
        }

        static uint CountDown(WarCity city)
        {
            uint now = PlayerStore.Now();
            return city.StepEnd > now ? city.StepEnd - now : 0;
        }

        /// <summary>The founder of the guild defending a city: the one set, or the first guild not the member's.</summary>
        static Role Defender(Dispatcher d, Connection conn, WarCity city)
        {
            Account founder = city.DefendLeague != 0 ? d.Store.FindByUserID(city.DefendLeague)
                : d.Store.FindAll(a => a.Role != null && a.Role.League != null && a.UserID != conn.Role.LeagueID).Find(a => true);
            return founder != null && founder.Role != null && founder.Role.League != null ? founder.Role : null;
        }

        /// <summary>The city asked for while it is at one of the steps, or null with ERROR_LF_ERROR_STATUS sent as the answer.</summary>
        static WarCity CityAt(Dispatcher d, Connection conn, uint id, NET_ID_DEFINE.ID answer, params byte[] steps)
        {
            if (Founder(d, conn, answer) == null)
            {
                return null;
            }
            Settle(d, conn);
            WarCity city = Cities.Find(c => c.Id == id);
            if (city == null || System.Array.IndexOf(steps, city.Step) < 0)
            {
                conn.Send((int)answer, (uint)ERROR_ID.ERROR_LF_ERROR_STATUS, null);
                return null;
            }
            return city;
        }

        static List<FormationUnit> MainLineUp(Role role)
        {
            return HeroHandlers.Placed(role, HeroHandlers.Form(role, HeroHandlers.MainForm).Ids.ConvertAll(id => (uint)id));
        }

        static uint Power(List<FormationUnit> heroes)
        {
            uint power = 0;
            heroes.ForEach(h => power += h.Attack + h.Hp / 10);
            return power;
        }

        static uint Hp(List<FormationUnit> heroes)
        {
            uint hp = 0;
            heroes.ForEach(h => hp += h.Hp);
            return hp;
        }

        /// <summary>The member's line-up hp: none while it lies dead.</summary>
        static uint HpLeft(Role role)
        {
            return role.LeagueWarDeadUntil > PlayerStore.Now() ? 0 : Hp(MainLineUp(role));
        }

        /// <summary>The gate's defenders: the defending guild's members not yet beaten.</summary>
        static List<Account> GateDefenders(Dispatcher d, Connection conn, WarCity city)
        {
            Role founder = Defender(d, conn, city);
            return founder == null ? new List<Account>() : Members(d, founder).FindAll(a => !city.Beaten.Contains(a.UserID));
        }

        /// <summary>A city at its gate: the member enters it; its side, hp, the gate and the countdowns.</summary>
        static void CityInfo(Dispatcher d, Connection conn, uint id)
        {
            WarCity city = CityAt(d, conn, id, NET_ID_DEFINE.ID.LFAckCityInfo, StepGate);
            if (city == null)
            {
                return;
            }
            Role role = conn.Role;
            Role defender = Defender(d, conn, city);
            d.Store.Change(() => role.LeagueWarCity = city.Id);
            uint max = Hp(MainLineUp(role));
            conn.Send((int)NET_ID_DEFINE.ID.LFAckCityInfo, PkgHelper.RESULT_OK, new NGAckCityInfo
            {
                byCityId = city.Id, byCityStep = city.Step, dwCountDown = CountDown(city), dwLeagueRank = 1, dwUserRank = 1,
                dwCurrentHp = HpLeft(role), dwHpMax = max, byAttackOrDefend = defender != null && defender.League.Id == role.LeagueID ? 1u : 0u,
                dwAttackNum = (uint)city.Beaten.Count, dwGateHp = city.GateHp, dwGateHpMax = GateHpMax, dwNextAttackCountDown = 60, dwGateMonsterId = GateMonster,
            });
        }

        /// <summary>A city in its inner city: the member enters it; its strong points and whether it stands at none.</summary>
        static void InnerCityInfo(Dispatcher d, Connection conn, uint id)
        {
            WarCity city = CityAt(d, conn, id, NET_ID_DEFINE.ID.LFAckInnerCityInfo, 2, StepInnercity);
            if (city == null)
            {
                return;
            }
            Role role = conn.Role;
            d.Store.Change(() => role.LeagueWarCity = city.Id);
            NGAckInnerCityInfo ack = new NGAckInnerCityInfo
            {
                byCityId = city.Id, dwCountDown = CountDown(city), dwLeagueRank = 1, dwUserRank = 1, dwCurrentHp = HpLeft(role), dwHpMax = Hp(MainLineUp(role)),
                dwInnerStartCountDown = city.Step == 2 ? CountDown(city) : 0, bySelfState = role.LeagueWarPoint == 0 ? 1u : 0u,
            };
            for (int point = 1; point <= InnerPoints; point++)
            {
                ack.wStrongPoint.Add(new STStrongPointInfo { byPointID = point });
            }
            conn.Send((int)NET_ID_DEFINE.ID.LFAckInnerCityInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// A strong point's users, one page: at the gate (point 0) its defenders, in the inner city the
        /// members standing at the point (whom a member standing nowhere may join).
        /// </summary>
        static void UserList(Dispatcher d, Connection conn, NGReqUserList req)
        {
            WarCity city = CityAt(d, conn, req.byCityId, NET_ID_DEFINE.ID.LFAckUserList, StepGate, 2, StepInnercity);
            if (city == null)
            {
                return;
            }
            Role role = conn.Role;
            Role defender = Defender(d, conn, city);
            NGAckUserList ack = new NGAckUserList
            {
                byCityId = city.Id, byStrongPoint = req.byStrongPoint, byPage = req.byPage, byMaxPage = req.byPage, byStep = city.Step,
                byAttackOrDefend = (byte)(defender != null && defender.League.Id == role.LeagueID ? 1 : 0),
                byCanStand = (byte)(city.Step != StepGate && req.byStrongPoint != 0 && role.LeagueWarPoint == 0 ? 1 : 0),
            };
            List<Account> users = city.Step == StepGate ? GateDefenders(d, conn, city)
                : d.Store.FindAll(a => a.Role != null && a.Role.LeagueWarCity == city.Id && a.Role.LeagueWarPoint == req.byStrongPoint && req.byStrongPoint != 0);
            foreach (Account user in users)
            {
                List<FormationUnit> heroes = MainLineUp(user.Role);
                ack.wUserList.Add(new STLFUserInfo { dwUserId = user.UserID, dwPower = Power(heroes), dwCurrentHp = (int)HpLeft(user.Role), dwMaxHp = Hp(heroes) });
            }
            conn.Send((int)NET_ID_DEFINE.ID.LFAckUserList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The member stands at a strong point of a city in its inner city (type 1), or leaves it (type 0).</summary>
        static void UserStatue(Dispatcher d, Connection conn, NGReqUserStatueInfo req)
        {
            WarCity city = CityAt(d, conn, req.byCityId, NET_ID_DEFINE.ID.LFAckUserStatueInfo, 2, StepInnercity);
            if (city == null)
            {
                return;
            }
            Role role = conn.Role;
            if (req.byStrongPointId < 1 || req.byStrongPointId > InnerPoints || role.LeagueWarCity != city.Id || HpLeft(role) == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckUserStatueInfo, Refused, null);
                return;
            }
            d.Store.Change(() => role.LeagueWarPoint = req.byType == 0 ? (byte)0 : req.byStrongPointId);
            Log.Line(conn.Name, "   guild war city " + city.Id + ": stands at point " + role.LeagueWarPoint);
            conn.Send((int)NET_ID_DEFINE.ID.LFAckUserStatueInfo, PkgHelper.RESULT_OK, null);
        }

        /// <summary>
        /// The fight against a gate's defender (or its monster), resolved at once from the member's main
        /// line-up against the defender's and settled with the answer: a win takes the defender off the
        /// gate, the last one beaten moves the city to its inner city; a loss kills the member.
        /// </summary>
        static void FightTarget(Dispatcher d, Connection conn, NGReqFightTarget req)
        {
            WarCity city = CityAt(d, conn, req.byCityId, NET_ID_DEFINE.ID.LFAckFightTarget, StepGate);
            if (city == null)
            {
                return;
            }
            Role role = conn.Role;
            Account target = GateDefenders(d, conn, city).Find(a => a.UserID == req.dwTargetUserId);
            List<FormationUnit> heroes = MainLineUp(role);
            List<FormationUnit> enemy = target != null ? MainLineUp(target.Role)
                : req.dwMonsterId == GateMonster ? new List<FormationUnit> { new FormationUnit { Tid = 301, Level = 1, Hp = 1000, Attack = 100, Speed = 10 } } : null;
            if (enemy == null || heroes.Count == 0 || role.LeagueWarCity != city.Id || HpLeft(role) == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckFightTarget, Refused, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, enemy, target != null);
            bool win = report.matchs[0].result == SanGuo.Battle.Result.kWin;
            Log.Line(conn.Name, "   guild war city " + city.Id + " fight " + (target != null ? target.UserID : req.dwMonsterId) + ": " + (win ? "won" : "lost"));
            bool fallen = false;
            d.Store.Change(() =>
            {
                if (win && target != null)
                {
                    city.Beaten.Add(target.UserID);
                    role.LeagueWarScore++;
                    fallen = GateDefenders(d, conn, city).Count == 0;
                }
                else if (win)
                {
                    city.GateHp -= System.Math.Min(city.GateHp, GateHpMax / 10);
                    fallen = city.GateHp == 0;
                }
                if (!win)
                {
                    role.LeagueWarDeaths++;
                    role.LeagueWarDeadUntil = PlayerStore.Now() + WarReviveSeconds;
                }
                if (fallen)
                {
                    city.Step = StepInnercity;
                    city.InnerCity = 1;
                    city.StepEnd = PlayerStore.Now() + WarStepSeconds;
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.LFAckFightTarget, PkgHelper.RESULT_OK, new NGAckLFFightTarget { win = win, dwTargetUserId = req.dwTargetUserId, dwTargetCopyId = req.dwTargetCopyId, battle = BattleResolver.Serialize(report) });
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)report.star, battleType = (uint)SERVER_MODULE_ID.ID_MODULE_LEAGUE_FIGHT });
            NGNtyTrialsCurCampInfo camp = new NGNtyTrialsCurCampInfo();
            foreach (KeyValuePair<uint, uint> hp in ActivityHandlers.SelfHpAfter(report))
            {
                camp.curCampInfoList.Add(new TTrialsCurCampHero { tid = hp.Key, curHP = hp.Value });
            }
            conn.Send((int)NET_ID_DEFINE.ID.TrialsNtyCurCampInfo, PkgHelper.RESULT_OK, camp);
            if (!win)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckUserDead, PkgHelper.RESULT_OK, new NGAckUserDead
                {
                    dwCountDown = WarReviveSeconds, byBeAttack = target != null ? 1u : 0u, strAttackName = target != null ? target.Role.Name : "", dwBuyAliveNum = WarRevive * role.LeagueWarDeaths,
                });
            }
            if (fallen)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckCityChange, PkgHelper.RESULT_OK, new NGAckCityChange { byCityId = city.Id, byStepBefore = StepGate, byStepAfter = StepInnercity, byType = 1 });
            }
        }

        /// <summary>
        /// A dead member's revive for its diamonds (WarRevive a death; refused short of them, or alive):
        /// its revive is pushed after the answer.
        /// </summary>
        static void BuyAlive(Dispatcher d, Connection conn, LFReqBuyAlive req)
        {
            Role role = conn.Role;
            if (Founder(d, conn, NET_ID_DEFINE.ID.LFAckBuyAlive) == null)
            {
                return;
            }
            uint price = WarRevive * role.LeagueWarDeaths;
            if (role.LeagueWarDeadUntil <= PlayerStore.Now() || req.byUseItem != 0 || role.LeagueWarCity != req.byCityId)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckBuyAlive, Refused, null);
                return;
            }
            if (role.Diamond < price)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckBuyAlive, PlayerHandlers.NotEnoughDiamond, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Diamond -= price;
                role.LeagueWarDeadUntil = 0;
            });
            Log.Line(conn.Name, "   guild war revive for " + price + " diamonds");
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send((int)NET_ID_DEFINE.ID.LFAckBuyAlive, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.LFAckUserAlive, PkgHelper.RESULT_OK, null);
        }

        /// <summary>The member leaves its city, and the strong point it stood at.</summary>
        static void LeaveCity(Dispatcher d, Connection conn)
        {
            if (Founder(d, conn, NET_ID_DEFINE.ID.LFAckLeaveCity) == null)
            {
                return;
            }
            Role role = conn.Role;
            d.Store.Change(() =>
            {
                role.LeagueWarCity = 0;
                role.LeagueWarPoint = 0;
            });
            conn.Send((int)NET_ID_DEFINE.ID.LFAckLeaveCity, PkgHelper.RESULT_OK, null);
        }

        /// <summary>An answer to a member of a guild; a role without one is refused.</summary>
        static void Answer(Dispatcher d, Connection conn, NET_ID_DEFINE.ID answer, System.Func<object> ack)
        {
            if (Founder(d, conn, answer) != null)
            {
                conn.Send((int)answer, PkgHelper.RESULT_OK, ack());
            }
        }

        /// <summary>
        /// The defence award waiting for the member at the city asked: the city's conquer award
        /// (its GuildBattleCity row's ConquerAward) goes to the bag, once; a city without one is refused.
        /// </summary>
        static void AwardDefend(Dispatcher d, Connection conn, uint city)
        {
            Role role = conn.Role;
            if (Founder(d, conn) == null || city == 0 || role.LeagueDefendAward != city)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckAwardDefend, Refused, null);
                return;
            }
            uint count = city < ConquerAwardCounts.Length ? ConquerAwardCounts[city] : DefendAwardCount;
            d.Store.Change(() =>
            {
                role.LeagueDefendAward = 0;
                ShopHandlers.AddToBag(role, DefendAwardItem, (int)count);
            });
            Log.Line(conn.Name, "   guild war defence award of city " + city + " taken");
            ShopHandlers.SendBagChange(conn, role, DefendAwardItem);
            conn.Send((int)NET_ID_DEFINE.ID.LFAckAwardDefend, PkgHelper.RESULT_OK, null);
        }

        static NGAckFightHistory FightHistory(Role role)
        {
            NGAckFightHistory ack = new NGAckFightHistory();
            role.LeagueWarHistory.ForEach(h => ack.wHistory.Add(new TLeagueFightHistory { byType = (byte)h.Type, ctime = h.Time, strName = h.Name }));
            return ack;
        }

        /// <summary>The members of the role's guild, the leader first.</summary>
        static List<Account> Members(Dispatcher d, Role founder)
        {
            return founder.League.Members.ConvertAll(uid => d.Store.FindByUserID(uid)).FindAll(a => a != null && a.Role != null);
        }

        /// <summary>
        /// The guild war's ranking on one page: the guilds (type 0, by their members' war scores), or
        /// the members of the role's guild (types 1 and 2, with their guild and war score).
        /// </summary>
        static void WarRank(Dispatcher d, Connection conn, NGReqLeagueFightRank req)
        {
            Role founder = Founder(d, conn, NET_ID_DEFINE.ID.LFAckLeagueFightRank);
            if (founder == null)
            {
                return;
            }
            NGAckLeagueFightRank ack = new NGAckLeagueFightRank { byType = req.byType, dwPage = req.dwPage, dwMaxPage = req.dwPage };
            bool guild = req.byType == 0;
            foreach (Account a in guild ? d.Store.FindAll(a => a.Role != null && a.Role.League != null) : Members(d, founder))
            {
                uint score = 0;
                (guild ? Members(d, a.Role) : new List<Account> { a }).ForEach(m => score += m.Role.LeagueWarScore);
                ack.wRank.Add(new TLeagueFightRank { dwId = a.UserID, dwScore = score, wName = guild ? a.Role.League.Name : a.Role.Name, dwLeaugeId = guild ? a.UserID : founder.League.Id });
            }
            ack.wRank.Sort((x, y) => y.dwScore.CompareTo(x.dwScore));
            ack.wRank.ForEach(r => r.dwRank = (uint)ack.wRank.IndexOf(r) + 1);
            conn.Send((int)NET_ID_DEFINE.ID.LFAckLeagueFightRank, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The name, leader and flag of each guild asked for.</summary>
        static void LobbyInfoOther(Dispatcher d, Connection conn, NGReqLeagueLobbyInfoOther req)
        {
            NGAckLeagueLobbyInfoOther ack = new NGAckLeagueLobbyInfoOther();
            foreach (uint id in req.dwLeagueId)
            {
                Account founder = d.Store.FindByUserID(id);
                if (founder != null && founder.Role != null && founder.Role.League != null)
                {
                    Account leader = d.Store.FindByUserID(founder.Role.League.LeaderID);
                    ack.LeagueInfoList.Add(new NGAckBattleLeagueLobbyInfo { id = id, name = founder.Role.League.Name, leaderName = leader.Role.Name, leagueFlag = new NGTLeagueFlagInfo { shape = founder.Role.League.Shape } });
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueLobbyInfoOther, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The leader hands goods of the guild's store to a member: they leave the store for the
        /// member's bag; more than the store holds, or someone not in the guild, is refused.
        /// </summary>
        static void StoreDistribute(Dispatcher d, Connection conn, NGReqLeagueStoreDistribute req)
        {
            Role founder = Founder(d, conn);
            LeagueGoods goods = founder != null ? founder.LeagueStore.Find(g => g.Id == req.dwGoodsId) : null;
            Account member = d.Store.FindByUserID(req.dwUserId);
            if (goods == null || founder.League.LeaderID != conn.Account.UserID || req.dwGoodsCount == 0 || goods.Count < req.dwGoodsCount
                || member == null || member.Role == null || !founder.League.Members.Contains(member.UserID))
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckLeagueStoreDistribute, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                goods.Count -= req.dwGoodsCount;
                if (goods.Count == 0)
                {
                    founder.LeagueStore.Remove(goods);
                }
                ShopHandlers.AddToBag(member.Role, req.dwGoodsId, (int)req.dwGoodsCount);
            });
            if (member.UserID == conn.Account.UserID)
            {
                ShopHandlers.SendBagChange(conn, member.Role, req.dwGoodsId);
            }
            conn.Send((int)NET_ID_DEFINE.ID.LFAckLeagueStoreDistribute, PkgHelper.RESULT_OK, null);
        }

        /// <summary>The dungeon's stages won, each with its member and stars.</summary>
        static void SpotLog(Dispatcher d, Connection conn)
        {
            Role founder = Founder(d, conn, NET_ID_DEFINE.ID.AckFigthSpotLog);
            if (founder == null)
            {
                return;
            }
            NGAckFigthSpotLog ack = new NGAckFigthSpotLog();
            foreach (PvebossFight won in founder.LeaguePvebossLog)
            {
                Account member = d.Store.FindByUserID(won.Damage);
                ack.SpotLogList.Add(new TLPVESPOTRecord { uid = won.Damage, name = member.Role.Name, level = (uint)member.Role.Level, spotid = (int)won.ID, picid = (int)member.Role.PicID, stars = (int)won.Stars });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckFigthSpotLog, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The guild's members who have hit the boss, by the damage dealt, the most first.</summary>
        static void DamageRank(Dispatcher d, Connection conn)
        {
            Role founder = Founder(d, conn, NET_ID_DEFINE.ID.AckDamangeRank);
            if (founder == null)
            {
                return;
            }
            List<Account> members = Members(d, founder).FindAll(a => a.Role.PvebossDamage > 0);
            members.Sort((a, b) => b.Role.PvebossDamage.CompareTo(a.Role.PvebossDamage));
            NGAckDamangeRank ack = new NGAckDamangeRank();
            for (int i = 0; i < members.Count; i++)
            {
                ack.getstarrank.Add(new TDamageRank { rank = (uint)i + 1, score = members[i].Role.PvebossDamage, uid = members[i].UserID });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckDamangeRank, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The leader resets the open dungeon, while resets are left (GuildBase 121): no difficulty
        /// open, no stars, no boss, no log; the members hear it.
        /// </summary>
        static void ResetPveboss(Dispatcher d, Connection conn)
        {
            Role founder = Founder(d, conn);
            if (founder == null || founder.League.LeaderID != conn.Account.UserID || founder.LeaguePvebossLv == 0 || founder.LeaguePvebossResets >= PvebossResets)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckResetLPVEBoss, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                founder.LeaguePvebossResets++;
                founder.LeaguePvebossLv = founder.LeaguePvebossID = founder.LeaguePvebossHp = founder.LeaguePvebossOriHp = 0;
                founder.LeaguePvebossSpots.Clear();
                founder.LeaguePvebossLog.Clear();
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckResetLPVEBoss, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.NtyLeagueLeaderResetPVEBOSS, PkgHelper.RESULT_OK, null);
        }

        static void EmployData(Connection conn)
        {
            Role role = conn.Role;
            NGAckEmployData ack = new NGAckEmployData();
            if (role != null)
            {
                ack.heroid = EmployHeroOf(role);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckEmployData, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The hero the role lends its friends: the one it chose, or its first.</summary>
        public static uint EmployHeroOf(Role role)
        {
            return role.EmployHero != 0 || role.Heroes.Count == 0 ? role.EmployHero : role.Heroes[0].Tid;
        }
    }
}
