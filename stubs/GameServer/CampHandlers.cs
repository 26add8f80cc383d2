/*
 * Stand-in for the game's servers: the camp's requests that ActivityHandlers (the camp's joining,
 * campaign info, grain convoy info, mines and mine fight) does not answer. The camp main window's
 * weekly scores and titles: the roles of the role's camp by their score (the grain the convoy
 * brought them), the first CampTitles of them holding the titles. The grain convoy: the carts on
 * the road (every role's cart still running, and the stand-in's convoy carts, which are always on
 * the road: a cart whose trip ended starts a new one with its grain whole), the start of the
 * role's own cart (its cost and grain as the shipped CampGrain rows give them; refused while one
 * runs or the role cannot pay), the own cart (the times it was robbed, its grain left and the
 * robs newer than the version the client knows), the rob of another role's cart: refused with
 * GrainRobsSpent once the role's robs of the day are spent, answered with the battle report
 * resolved from the role's main line-up against the cart owner's heroes and settled at once (the
 * role's rob count; on a win the cart's robbed count, a GrainRobPercent part of its grain taken and
 * added to the role's score); the result goes out as the battle notify the result window shows.
 * The convoy's rankings: the camps by their roles' scores, the roles of the role's camp by theirs,
 * and the role's own score and place. The camp battle map (MapCities: the camps' capitals 1 to 4 and
 * the points between): each city's camp, and the teams on it: the roles' camp teams (the line-up's
 * forms 60 to 62 with a hero placed, standing on their camp's capital until put elsewhere) and the
 * stand-in's defender of each camp (the mine defender's heroes) on its capital. A team is put on a
 * city (a phantom, counted for the role; refused for a team not formed or a city off the map), or moves
 * along the map's roads (MapRoads) from where it stands to its route's first city, at once; a hit
 * takes the city a team of the role stands on where no enemy team stands (refused otherwise, or for
 * the role's own camp's city); a provocation fights an enemy team with a team of the role, answered
 * with the battle report resolved from the two teams' heroes and settled at once (a win sends the
 * enemy team home, or off the map for a defender, and scores for the role; the role's team comes out
 * of any fight at half its hp), its result sent as the battle notify the result window shows; the
 * ranking of the roles by that score; the national task (its gift waits once the role's camp holds a
 * city besides its capital, taken once), the self task (taken, done by a hit, its gift taken once); a
 * team's full hp (refused at full hp or short of FullHpDiamonds); the phantoms put and one taken off
 * (the team back to its capital). The camp campaign's card flips: a
 * stage's ten cards hide its mark (at card MarkCard) and merit cards (MeritPerCard of the merit, CampBase
 * 31's coin, each); a flip takes one of the role's tries and, past the first stage, the stage's
 * FlopExpend in diamonds, and is refused with none left, a card flipped already or a stage not the
 * role's; the mark passes the stage (the last one clears the campaign, which starts again from the
 * first); the one-click flip turns the cards in order until the mark or the tries' end. The clearance
 * reward is taken once the campaign is cleared, and refused before. The turntable (camp activity 2):
 * its eight slots (TurnPrizes: shipped Item rows, each with its stock for the role), the seconds to
 * the day's end it stays open and the role's rolls; a roll, free the first time and TurnCost of the
 * contribution after (refused short of it, or with the stock spent), wins a slot by its stock, the
 * prize going to the bag and to the winners' log, which is answered after the version the client has.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class GrainRob
    {
        public string Robber { get; set; }
        public uint Grain { get; set; }
    }

    /// <summary>
    /// A cart on the road: its owner, the CampGrain row it runs, the end of its trip, the times it
    /// was robbed, its grain left and its robs.
    /// </summary>
    public class GrainCart
    {
        public uint Owner { get; set; }
        public string Name { get; set; }
        public uint CarId { get; set; }
        public uint End { get; set; }
        public uint Robbed { get; set; }
        public uint Grain { get; set; }
        public List<GrainRob> Robs { get; set; } = new List<GrainRob>();
    }

    /// <summary>A campaign card the role has flipped on its stage: its place, its kind (the stage's mark or the merit) and merit.</summary>
    public class CampCard
    {
        public int Pos { get; set; }
        public int Type { get; set; }
        public int Count { get; set; }
    }

    public partial class Role
    {
        /// <summary>
        /// The role's own cart (null before its first start) and its camp score: the grain the
        /// convoy brought it.
        /// </summary>
        public GrainCart GrainCart { get; set; }
        public uint CampScore { get; set; }
        /// <summary>
        /// The campaign: the cards flipped on the role's stage (ActivityHandlers' CampThroughStage), the
        /// flips made, whether the campaign was cleared and its reward not taken, and the merit gained.
        /// </summary>
        public List<CampCard> CampCards { get; set; } = new List<CampCard>();
        public uint CampThroughUsed { get; set; }
        public bool CampThroughCleared { get; set; }
        public uint CampMerit { get; set; }
        /// <summary>The turntable: the rolls made and the stock the slots have left (null before the first look).</summary>
        public uint TurnCount { get; set; }
        public List<uint> TurnStock { get; set; }
        /// <summary>
        /// The camp battle map: the cities the role's camp teams were put on and their hp (percent) by
        /// form id, the phantoms put, the score, the national task's gift taken, the self task (0 none,
        /// 1 taken, 2 done, 3 its gift taken).
        /// </summary>
        public Dictionary<uint, uint> CampTeamCity { get; set; } = new Dictionary<uint, uint>();
        public Dictionary<uint, uint> CampTeamHp { get; set; } = new Dictionary<uint, uint>();
        public uint CampGhosts { get; set; }
        public uint CampBattleScore { get; set; }
        public bool CampNationGiftTaken { get; set; }
        public uint CampSelfTask { get; set; }
    }

    public static class CampHandlers
    {
        const uint CampCount = 4;
        public const int CampTitles = 6;
        // The carts of the shipped CampGrain rows 1-4: what a start costs (PayNum; silver, or
        // diamonds where PayType is 1) and the grain the cart carries (RewardNum's count).
        static readonly uint[] GrainPay = { 0, 100, 10, 20, 50 };
        static readonly bool[] GrainPaysDiamonds = { false, false, true, true, true };
        public static readonly uint[] GrainLoad = { 0, 100, 200, 300, 500 };
        public const uint GrainTripSeconds = 1800;
        // The robs of a day (RobGrainNum of the shipped CampOfficeRight row 0, a role without a
        // title) and the part of a cart's grain a won rob takes.
        public const uint GrainRobsPerDay = 2;
        public const uint GrainRobPercent = 10;
        // The stand-in's convoy: carts 1 to ConvoyCarts of the owners ConvoyBase + the cart, whose
        // heroes are the mine defenders'.
        public const uint ConvoyBase = 810000;
        public const uint ConvoyCarts = 2;
        public const uint GrainRobsSpent = 41220;
        // The campaign: its stages (CampBase 27 and 28) of CampCards cards, a flip's cost past the first
        // stage (the shipped CampThrough rows' FlopExpend), the merit coin (CampBase 31, the contribution)
        // and what a merit card gives.
        const uint FirstStage = 1;
        const uint LastStage = 8;
        const int CampCards = 10;
        const uint FlopDiamonds = 10;
        const int MeritCoin = 11;
        public const int MeritPerCard = 10;
        const uint Refused = 1;

        // The turntable's slots 1 to 8: the prize (an item of the shipped Item table) and its stock, and
        // a roll's cost in contribution after the first (the window's own check).
        public static readonly uint[] TurnPrizes = { 60001, 60002, 1101, 1102, 1103, 30002, 31001, 31002 };
        public static readonly uint[] TurnStock = { 5, 3, 2, 2, 2, 1, 3, 3 };
        public const uint TurnCost = 50;

        // The camp battle map: its cities (1 to 4 the camps' capitals, whose camp holds them at first)
        // and their camp; the camp teams (the line-up's forms 60 to 62); a city under two camps' teams
        // is at war (CityStatus 2); a defender team's form; the national task's gift (diamonds); a
        // team's full hp; the self task's id and gift (contribution).
        public static readonly uint[] MapCities = { 1, 2, 3, 4, 5, 6 };
        // Its roads (the shipped CampBattleSpotLine rows).
        static readonly uint[][] MapRoads = { new uint[] { 1, 5 }, new uint[] { 2, 5 }, new uint[] { 3, 5 }, new uint[] { 4, 5 }, new uint[] { 5, 6 }, new uint[] { 2, 6 } };
        static readonly Dictionary<uint, uint> sCityCamp = new Dictionary<uint, uint>();
        static readonly HashSet<uint> sDefendersBeaten = new HashSet<uint>();
        public static readonly uint[] CampTeams = { 60, 61, 62 };
        const uint CityAtWar = 2;
        const uint DefenderForm = 60;
        public const uint NationGiftDiamonds = 20;
        public const uint FullHpDiamonds = 10;
        const uint SelfTaskId = 1;
        public const uint SelfTaskMerit = 20;

        static readonly List<GrainCart> sConvoy = new List<GrainCart>();
        static readonly List<CampTurnEvent> sTurnEvents = new List<CampTurnEvent>();
        static readonly Random sRandom = new Random();

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqCampScores, (conn, head, body) => CampScores(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampTitles, (conn, head, body) => CampTitlesAck(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampGrainStart, (conn, head, body) => GrainStart(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampGrainSelfCar, (conn, head, body) => GrainSelfCar(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampGrainRob, (conn, head, body) => GrainRobFight(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampActCampRank, (conn, head, body) => ActCampRank(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampActRoleRank, (conn, head, body) => ActRoleRank(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampActSelfRank, (conn, head, body) => ActSelfRank(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqStartCampThrough, (conn, head, body) => StartCampThrough(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetClearanceReward, (conn, head, body) => ClearanceReward(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleInitData, (conn, head, body) => MapData(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleOnePointData, (conn, head, body) => OnePointData(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleOneGroupData, (conn, head, body) => OneGroupData(conn, Dispatcher.Read<NGReqCampNewBattleOneGroupData>(body).formid));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleStartFind, (conn, head, body) => StartFind(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattlePutPhantom, (conn, head, body) => PutPhantom(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleHit, (conn, head, body) => Hit(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleProvocation, (conn, head, body) => Provocation(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleRank, (conn, head, body) => MapRank(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleNationalTask, (conn, head, body) => NationalTask(conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleNationalTaskGetGift, (conn, head, body) => NationalTaskGift(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleSelfTaskGet, (conn, head, body) => SelfTaskGet(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleSelfTaskData, (conn, head, body) => conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleSelfTaskData, PkgHelper.RESULT_OK, new NGAckCampNewBattleSelfTaskData { taskid = conn.Role.CampSelfTask == 0 || conn.Role.CampSelfTask == 3 ? 0 : SelfTaskId }));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleSelfTaskGetGift, (conn, head, body) => SelfTaskGift(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleFullHp, (conn, head, body) => FullHp(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleGhostInfo, (conn, head, body) => GhostInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleDeleteGhost, (conn, head, body) => DeleteGhost(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampTurnItems, (conn, head, body) => TurnItems(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqCampTurnEvent, (conn, head, body) => TurnEvents(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqCampTurnRoll, (conn, head, body) => TurnRoll(d, conn));
        }

        /// <summary>The turntable's slots with the role's stock left; the version moves with every roll.</summary>
        static void TurnItems(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            d.Store.Change(() => role.TurnStock = role.TurnStock ?? new List<uint>(TurnStock));
            NGAckCampTurnItems ack = new NGAckCampTurnItems { version = role.TurnCount + 1, turnCount = role.TurnCount, closeTimeout = 86400 - PlayerStore.Now() % 86400 };
            for (int i = 0; i < TurnPrizes.Length; i++)
            {
                ack.showItems.Add(new CampTurnItem { itemId = TurnPrizes[i], itemCount = role.TurnStock[i], position = (uint)i + 1 });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampTurnItems, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The winners' log after the version (the lines the client has).</summary>
        static void TurnEvents(Connection conn, byte[] body)
        {
            uint version = Dispatcher.Read<NGReqCampTurnEvent>(body).version;
            NGAckCampTurnEvent ack = new NGAckCampTurnEvent { version = (uint)sTurnEvents.Count };
            ack.events.AddRange(sTurnEvents.GetRange((int)Math.Min(version, (uint)sTurnEvents.Count), sTurnEvents.Count - (int)Math.Min(version, (uint)sTurnEvents.Count)));
            conn.Send((int)NET_ID_DEFINE.ID.AckCampTurnEvent, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A roll: a slot won by its stock, its prize to the bag; refused short of the cost or the stock.</summary>
        static void TurnRoll(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            uint cost = role.TurnCount == 0 ? 0 : TurnCost;
            uint stock = 0;
            (role.TurnStock ?? new List<uint>()).ForEach(n => stock += n);
            if (role.CampID == 0 || stock == 0 || role.CampMerit < cost)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampTurnRoll, Refused, null);
                return;
            }
            int slot = 0;
            for (int pick = sRandom.Next((int)stock); pick >= role.TurnStock[slot]; slot++)
            {
                pick -= (int)role.TurnStock[slot];
            }
            d.Store.Change(() =>
            {
                role.CampMerit -= cost;
                role.TurnCount++;
                role.TurnStock[slot]--;
                ShopHandlers.AddToBag(role, TurnPrizes[slot], 1);
            });
            sTurnEvents.Add(new CampTurnEvent { roleName = role.Name, itemId = TurnPrizes[slot] });
            NGAckCampTurnRoll ack = new NGAckCampTurnRoll { position = (uint)slot + 1 };
            ack.items.Add(new NGReqActGetGiftBonus { id = (int)TurnPrizes[slot], count = 1 });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE, role.CampMerit);
            ShopHandlers.SendBagChange(conn, role, TurnPrizes[slot]);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampTurnRoll, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A team on the map: its owner, form, camp and city.</summary>
        class MapTeam
        {
            public uint Uid;
            public uint FormId;
            public string Name;
            public uint Camp;
            public uint City;
        }

        /// <summary>A city's camp: its own first (a capital's camp, none for the others).</summary>
        static uint CityCamp(uint city)
        {
            uint camp;
            return sCityCamp.TryGetValue(city, out camp) ? camp : city <= CampCount ? city : 0;
        }

        /// <summary>The role's camp teams: the forms 60 to 62 with a hero placed.</summary>
        static List<uint> Teams(Role role)
        {
            return new List<uint>(CampTeams).FindAll(f => HeroHandlers.Form(role, f).Ids.Exists(id => id != 0));
        }

        static uint TeamCity(Role role, uint form)
        {
            uint city;
            return role.CampTeamCity.TryGetValue(form, out city) ? city : (uint)role.CampID;
        }

        /// <summary>Every team on the map: the roles' camp teams and the defenders not beaten.</summary>
        static List<MapTeam> MapTeams(Dispatcher d)
        {
            List<MapTeam> teams = new List<MapTeam>();
            foreach (Account a in d.Store.FindAll(a => a.Role != null && a.Role.CampID != 0))
            {
                Teams(a.Role).ForEach(f => teams.Add(new MapTeam { Uid = a.UserID, FormId = f, Name = a.Role.Name, Camp = (uint)a.Role.CampID, City = TeamCity(a.Role, f) }));
            }
            for (uint camp = 1; camp <= CampCount; camp++)
            {
                if (!sDefendersBeaten.Contains(camp))
                {
                    teams.Add(new MapTeam { Uid = ActivityHandlers.MineDefenderBase + camp, FormId = DefenderForm, Name = FightHandlers.DefenderName(ActivityHandlers.MineDefenderBase + camp), Camp = camp, City = camp });
                }
            }
            return teams;
        }

        static CityStatus City(List<MapTeam> teams, uint city)
        {
            List<MapTeam> on = teams.FindAll(t => t.City == city);
            return new CityStatus { id = city, camp = CityCamp(city), status = on.Exists(t => t.Camp != on[0].Camp) ? CityAtWar : 1 };
        }

        static Teamstatus Team(Role role, uint form)
        {
            Teamstatus team = new Teamstatus { formid = form };
            team.path.Add(TeamCity(role, form));
            return team;
        }

        /// <summary>The map: its cities, the role's camp teams and the phantoms it put.</summary>
        static void MapData(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            List<MapTeam> teams = MapTeams(d);
            NGAckCampNewBattleInitData ack = new NGAckCampNewBattleInitData { ghostnr = role.CampGhosts };
            Array.ForEach(MapCities, c => ack.city.Add(City(teams, c)));
            if (role.CampID != 0)
            {
                Teams(role).ForEach(f => ack.team.Add(Team(role, f)));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleInitData, PkgHelper.RESULT_OK, ack);
        }

        static bool OnMap(uint city)
        {
            return Array.IndexOf(MapCities, city) >= 0;
        }

        /// <summary>A point of the map: its camp, state and the teams on it.</summary>
        static void OnePointData(Dispatcher d, Connection conn, byte[] body)
        {
            uint city = Dispatcher.Read<NGReqCampNewBattleOnePointData>(body).cityid;
            if (!OnMap(city))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleOnePointData, Refused, null);
                return;
            }
            List<MapTeam> teams = MapTeams(d);
            CityStatus status = City(teams, city);
            NGAckCampNewBattleOnePointData ack = new NGAckCampNewBattleOnePointData { cityid = city, camp = status.camp, status = status.status };
            teams.FindAll(t => t.City == city).ForEach(t => ack.teams.Add(new CampNewBattlePointTeam { uid = t.Uid, formid = t.FormId, name = t.Name, camp = t.Camp }));
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleOnePointData, PkgHelper.RESULT_OK, ack);
        }

        static void OneGroupData(Connection conn, uint form)
        {
            if (conn.Role.CampID == 0 || !Teams(conn.Role).Contains(form))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleOneGroupData, Refused, null);
                return;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleOneGroupData, PkgHelper.RESULT_OK, new NGAckCampNewBattleOneGroupData { team = Team(conn.Role, form) });
        }

        static void PutPhantom(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampNewBattlePutPhantom req = Dispatcher.Read<NGReqCampNewBattlePutPhantom>(body);
            Role role = conn.Role;
            if (role.CampID == 0 || !Teams(role).Contains(req.formid) || !OnMap(req.cityid))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattlePutPhantom, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.CampTeamCity[req.formid] = req.cityid;
                role.CampGhosts++;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattlePutPhantom, PkgHelper.RESULT_OK, new NGAckCampNewBattlePutPhantom { ghostnr = role.CampGhosts, cityid = req.cityid });
        }

        /// <summary>
        /// A team's move along its route (from the last point, where it stands, to the first, over roads
        /// of the map), made at once.
        /// </summary>
        static void StartFind(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampNewBattleStartFind req = Dispatcher.Read<NGReqCampNewBattleStartFind>(body);
            Role role = conn.Role;
            List<uint> path = req.path;
            bool road = path.Count > 1 && path[path.Count - 1] == TeamCity(role, req.formid) && path[0] != path[path.Count - 1];
            for (int i = 0; road && i + 1 < path.Count; i++)
            {
                road = Array.Exists(MapRoads, r => (r[0] == path[i] && r[1] == path[i + 1]) || (r[1] == path[i] && r[0] == path[i + 1]));
            }
            if (role.CampID == 0 || !Teams(role).Contains(req.formid) || !road)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleStartFind, Refused, null);
                return;
            }
            d.Store.Change(() => role.CampTeamCity[req.formid] = path[0]);
            NGAckCampNewBattleStartFind ack = new NGAckCampNewBattleStartFind { formid = req.formid };
            ack.path.AddRange(path);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleStartFind, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A city taken by the role's team on it, where no enemy team stands.</summary>
        static void Hit(Dispatcher d, Connection conn, byte[] body)
        {
            uint city = Dispatcher.Read<NGReqCampNewBattleHit>(body).cityid;
            Role role = conn.Role;
            List<MapTeam> on = MapTeams(d).FindAll(t => t.City == city);
            if (role.CampID == 0 || CityCamp(city) == role.CampID || !on.Exists(t => t.Uid == conn.Account.UserID) || on.Exists(t => t.Camp != role.CampID))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleHit, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                sCityCamp[city] = (uint)role.CampID;
                role.CampBattleScore++;
                role.CampSelfTask = role.CampSelfTask == 1 ? 2 : role.CampSelfTask;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleHit, PkgHelper.RESULT_OK, new NGAckCampNewBattleHit());
        }

        /// <summary>
        /// A fight of the role's team against an enemy team, settled at once: a win sends the enemy team
        /// home (a defender off the map) and scores; the role's team comes out at half its hp.
        /// </summary>
        static void Provocation(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampNewBattleProvocation req = Dispatcher.Read<NGReqCampNewBattleProvocation>(body);
            Role role = conn.Role;
            MapTeam target = MapTeams(d).Find(t => t.Uid == req.targetuid && t.FormId == req.targetteamid);
            if (role.CampID == 0 || !Teams(role).Contains(req.ackformid) || target == null || target.Camp == role.CampID)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleProvocation, Refused, null);
                return;
            }
            Account enemy = d.Store.FindByUserID(target.Uid);
            List<FormationUnit> heroes = HeroHandlers.Placed(role, HeroHandlers.Form(role, req.ackformid).Ids.ConvertAll(id => (uint)id));
            List<FormationUnit> enemies = enemy == null || enemy.Role == null ? ActivityHandlers.MineDefenders(target.Uid) : HeroHandlers.Placed(enemy.Role, HeroHandlers.Form(enemy.Role, target.FormId).Ids.ConvertAll(id => (uint)id));
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, enemies, true);
            Log.Line(conn.Name, "   camp battle provocation of " + target.Uid + ": " + report.matchs[0].result);
            d.Store.Change(() =>
            {
                uint hp;
                role.CampTeamHp[req.ackformid] = (role.CampTeamHp.TryGetValue(req.ackformid, out hp) ? hp : 100) / 2;
                if (report.star > 0)
                {
                    role.CampBattleScore++;
                    if (enemy == null || enemy.Role == null)
                    {
                        sDefendersBeaten.Add(target.Camp);
                    }
                    else
                    {
                        enemy.Role.CampTeamCity.Remove(target.FormId);
                    }
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleProvocation, PkgHelper.RESULT_OK, new NGAckCampNewBattleProvocation { report = BattleResolver.Serialize(report) });
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)report.star, battleType = (uint)SERVER_MODULE_ID.ID_MODULE_CAMP_BATTLE });
        }

        /// <summary>The roles in a camp by their camp battle score.</summary>
        static void MapRank(Dispatcher d, Connection conn)
        {
            List<Account> roles = d.Store.FindAll(a => a.Role != null && a.Role.CampID != 0);
            roles.Sort((a, b) => b.Role.CampBattleScore.CompareTo(a.Role.CampBattleScore));
            NGAckCampNewBattleRank ack = new NGAckCampNewBattleRank();
            roles.ForEach(a => ack.list.Add(new CampNewBattleRankData { id = a.UserID, score = a.Role.CampBattleScore }));
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleRank, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The national task: 0 under way, 1 its gift waiting (the camp holds a city besides its capital), 2 taken.</summary>
        static uint NationStatus(Role role)
        {
            bool held = Array.Exists(MapCities, c => c != role.CampID && CityCamp(c) == role.CampID);
            return role.CampNationGiftTaken ? 2u : held ? 1u : 0u;
        }

        static void NationalTask(Connection conn)
        {
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleNationalTask, PkgHelper.RESULT_OK, new NGAckCampNewBattleNationalTask { status = NationStatus(conn.Role) });
        }

        static void NationalTaskGift(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (NationStatus(role) != 1)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleNationalTaskGetGift, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.CampNationGiftTaken = true;
                role.Diamond += NationGiftDiamonds;
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleNationalTaskGetGift, PkgHelper.RESULT_OK, null);
        }

        static void SelfTaskGet(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role.CampID == 0 || role.CampSelfTask != 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleSelfTaskGet, Refused, null);
                return;
            }
            d.Store.Change(() => role.CampSelfTask = 1);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleSelfTaskGet, PkgHelper.RESULT_OK, null);
        }

        static void SelfTaskGift(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role.CampSelfTask != 2)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleSelfTaskGetGift, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.CampSelfTask = 3;
                role.CampMerit += SelfTaskMerit;
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE, role.CampMerit);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleSelfTaskGetGift, PkgHelper.RESULT_OK, null);
        }

        static void FullHp(Dispatcher d, Connection conn, byte[] body)
        {
            uint form = Dispatcher.Read<NGAckCampNewBattleFullHp>(body).formid;
            Role role = conn.Role;
            uint hp;
            if (!Teams(role).Contains(form) || !role.CampTeamHp.TryGetValue(form, out hp) || hp >= 100 || role.Diamond < FullHpDiamonds)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleFullHp, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.CampTeamHp.Remove(form);
                role.Diamond -= FullHpDiamonds;
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleFullHp, PkgHelper.RESULT_OK, new NGAckCampNewBattleFullHp { formid = form });
        }

        /// <summary>The phantoms: the role's teams put on a city.</summary>
        static void GhostInfo(Connection conn)
        {
            NGAckCampNewBattleGhostInfo ack = new NGAckCampNewBattleGhostInfo();
            foreach (uint form in conn.Role.CampTeamCity.Keys)
            {
                ack.GhostList.Add(new CampNewBattleGhostData { teamid = form });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleGhostInfo, PkgHelper.RESULT_OK, ack);
        }

        static void DeleteGhost(Dispatcher d, Connection conn, byte[] body)
        {
            uint form = Dispatcher.Read<NGReqCampNewBattleDeleteGhost>(body).teamid;
            Role role = conn.Role;
            if (!role.CampTeamCity.ContainsKey(form))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleDeleteGhost, Refused, null);
                return;
            }
            d.Store.Change(() => role.CampTeamCity.Remove(form));
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleDeleteGhost, PkgHelper.RESULT_OK, new NGAckCampNewBattleDeleteGhost { teamid = form });
        }

        /// <summary>The map as it starts: each capital its camp's, every defender on it (a test's cleanup).</summary>
        public static void ResetMap()
        {
            sCityCamp.Clear();
            sDefendersBeaten.Clear();
        }

        /// <summary>The roles of a camp, the highest score first.</summary>
        static List<Account> CampRoles(Dispatcher d, int camp)
        {
            List<Account> roles = d.Store.FindAll(a => a.Role != null && a.Role.CampID == camp && camp != 0);
            roles.Sort((a, b) => b.Role.CampScore.CompareTo(a.Role.CampScore));
            return roles;
        }

        static void CampScores(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampScores req = Dispatcher.Read<NGReqCampScores>(body);
            NGAckCampScores ack = new NGAckCampScores { version = req.version + 1 };
            foreach (Account a in CampRoles(d, conn.Role.CampID))
            {
                ack.scores.Add(new RoleAndScore { roleId = a.UserID, score = a.Role.CampScore });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampScores, PkgHelper.RESULT_OK, ack);
        }

        static void CampTitlesAck(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampTitles req = Dispatcher.Read<NGReqCampTitles>(body);
            NGAckCampTitles ack = new NGAckCampTitles { version = req.version + 1 };
            foreach (Account a in CampRoles(d, conn.Role.CampID))
            {
                if (ack.titles.Count < CampTitles)
                {
                    ack.titles.Add(new RoleTitle { roleId = a.UserID });
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampTitles, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The carts on the road: the roles' carts still running and the convoy's, each convoy cart
        /// whose trip ended starting a new one.
        /// </summary>
        internal static List<GrainCart> Carts(Dispatcher d)
        {
            uint now = PlayerStore.Now();
            for (uint car = 1; sConvoy.Count < ConvoyCarts; car++)
            {
                sConvoy.Add(new GrainCart { Owner = ConvoyBase + car, Name = FightHandlers.DefenderName(ConvoyBase + car), CarId = car });
            }
            foreach (GrainCart cart in sConvoy)
            {
                if (cart.End <= now)
                {
                    cart.End = now + GrainTripSeconds;
                    cart.Robbed = 0;
                    cart.Grain = GrainLoad[cart.CarId];
                    cart.Robs.Clear();
                }
            }
            List<GrainCart> carts = d.Store.FindAll(a => a.Role != null && a.Role.GrainCart != null && a.Role.GrainCart.End > now).ConvertAll(a => a.Role.GrainCart);
            carts.AddRange(sConvoy);
            return carts;
        }

        /// <summary>The heroes of a cart's owner: a role's main line-up, the mine defenders' for the convoy.</summary>
        static List<FormationUnit> CartHeroes(Dispatcher d, GrainCart cart)
        {
            Account owner = d.Store.FindByUserID(cart.Owner);
            return owner == null || owner.Role == null ? ActivityHandlers.MineDefenders(cart.Owner) : MainLineUp(owner.Role);
        }

        static List<FormationUnit> MainLineUp(Role role)
        {
            return HeroHandlers.Placed(role, HeroHandlers.Form(role, HeroHandlers.MainForm).Ids.ConvertAll(id => (uint)id));
        }

        /// <summary>A cart as the convoy's info lists it: its owner, heroes and the seconds left of its trip.</summary>
        internal static NGTCampGrainCar CarInfo(Dispatcher d, GrainCart cart)
        {
            NGTCampGrainCar car = new NGTCampGrainCar { roleId = cart.Owner, roleName = cart.Name, timeOut = cart.End - PlayerStore.Now() };
            foreach (FormationUnit hero in CartHeroes(d, cart))
            {
                car.heros.Add(new NGTCampGrainHero { iconId = hero.Tid });
            }
            return car;
        }

        static void GrainStart(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampGrainStart req = Dispatcher.Read<NGReqCampGrainStart>(body);
            Role role = conn.Role;
            uint car = req.carId;
            bool running = role.GrainCart != null && role.GrainCart.End > PlayerStore.Now();
            if (role.CampID == 0 || car == 0 || car >= GrainPay.Length || running
                || (GrainPaysDiamonds[car] ? role.Diamond : role.Silver) < GrainPay[car])
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainStart, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                if (GrainPaysDiamonds[car])
                {
                    role.Diamond -= GrainPay[car];
                }
                else
                {
                    role.Silver -= GrainPay[car];
                }
                role.GrainCart = new GrainCart { Owner = conn.Account.UserID, Name = role.Name, CarId = car, End = PlayerStore.Now() + GrainTripSeconds, Grain = GrainLoad[car] };
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainStart, PkgHelper.RESULT_OK, new NGAckCampGrainStart { carId = car });
            Dispatcher.SendRoleAttr(conn, GrainPaysDiamonds[car] ? PlayerProxy.RoleAttrType.RA_DIAMOND : PlayerProxy.RoleAttrType.RA_GOLD, GrainPaysDiamonds[car] ? role.Diamond : role.Silver);
        }

        /// <summary>The role's cart on the road: the robs after the version (the robs the client has) go with it.</summary>
        static void GrainSelfCar(Connection conn, byte[] body)
        {
            NGReqCampGrainSelfCar req = Dispatcher.Read<NGReqCampGrainSelfCar>(body);
            GrainCart cart = conn.Role.GrainCart;
            if (cart == null || cart.End <= PlayerStore.Now())
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainSelfCar, Refused, null);
                return;
            }
            NGAckCampGrainSelfCar ack = new NGAckCampGrainSelfCar { version = (uint)cart.Robs.Count, robbedCount = cart.Robbed, remainCount = cart.Grain };
            for (int i = (int)Math.Min(req.version, (uint)cart.Robs.Count); i < cart.Robs.Count; i++)
            {
                ack.robEvents.Add(new NGTCampRobbedEvent { roleName = cart.Robs[i].Robber, robCount = cart.Robs[i].Grain });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainSelfCar, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// The rob of another role's cart on the road with the role's main line-up, settled at once.
        /// </summary>
        static void GrainRobFight(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampGrainRob req = Dispatcher.Read<NGReqCampGrainRob>(body);
            Role role = conn.Role;
            if (role.GrainRobs >= GrainRobsPerDay)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainRob, GrainRobsSpent, null);
                return;
            }
            GrainCart cart = Carts(d).Find(c => c.Owner == req.roleId && c.Owner != conn.Account.UserID);
            List<FormationUnit> heroes = MainLineUp(role);
            if (role.CampID == 0 || cart == null || heroes.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainRob, Refused, null);
                return;
            }
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, CartHeroes(d, cart), true);
            Log.Line(conn.Name, "   grain rob of " + cart.Owner + ": " + report.matchs[0].result);
            d.Store.Change(() =>
            {
                role.GrainRobs++;
                if (report.star > 0)
                {
                    uint taken = cart.Grain * GrainRobPercent / 100;
                    cart.Robbed++;
                    cart.Grain -= taken;
                    cart.Robs.Add(new GrainRob { Robber = role.Name, Grain = taken });
                    role.CampScore += taken;
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckCampGrainRob, PkgHelper.RESULT_OK, new NGAckCampGrainRob { battle = BattleResolver.Serialize(report) });
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { star = (byte)report.star, battleType = (uint)SERVER_MODULE_ID.ID_MODULE_CAMP_GRAIN });
        }

        static void ActCampRank(Dispatcher d, Connection conn, byte[] body)
        {
            NGAckCampActCampRank ack = new NGAckCampActCampRank { actId = Dispatcher.Read<NGReqCampActCampRank>(body).actId };
            for (int camp = 1; camp <= CampCount; camp++)
            {
                uint score = 0;
                CampRoles(d, camp).ForEach(a => score += a.Role.CampScore);
                ack.ranks.Add(new NGCampScore { campId = camp, score = score });
            }
            ack.ranks.Sort((a, b) => b.score.CompareTo(a.score));
            conn.Send((int)NET_ID_DEFINE.ID.AckCampActCampRank, PkgHelper.RESULT_OK, ack);
        }

        static void ActRoleRank(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqCampActRoleRank req = Dispatcher.Read<NGReqCampActRoleRank>(body);
            NGAckCampActRoleRank ack = new NGAckCampActRoleRank { actId = req.actId, version = req.version + 1 };
            foreach (Account a in CampRoles(d, conn.Role.CampID))
            {
                ack.ranks.Add(new NGRoleScore { roleId = a.UserID, roleName = a.Role.Name, score = a.Role.CampScore });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckCampActRoleRank, PkgHelper.RESULT_OK, ack);
        }

        static void ActSelfRank(Dispatcher d, Connection conn, byte[] body)
        {
            int place = CampRoles(d, conn.Role.CampID).FindIndex(a => a.UserID == conn.Account.UserID);
            NGAckCampActSelfRank ack = new NGAckCampActSelfRank { actId = Dispatcher.Read<NGReqCampActSelfRank>(body).actId, score = conn.Role.CampScore, rank = (uint)(place + 1) };
            conn.Send((int)NET_ID_DEFINE.ID.AckCampActSelfRank, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The card of a stage that holds its mark.</summary>
        public static int MarkCard(uint stage)
        {
            return (int)(stage % CampCards) + 1;
        }

        internal static NGTRunalotteryRecord Record(CampCard card)
        {
            return new NGTRunalotteryRecord { pos = card.Pos, type = card.Type, count = card.Count };
        }

        /// <summary>
        /// A card flipped at pos (type 0), or the cards in order until the mark or the tries' end (type 1).
        /// </summary>
        static void StartCampThrough(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqStartCampThrough req = Dispatcher.Read<NGReqStartCampThrough>(body);
            Role role = conn.Role;
            uint stage = role.CampThroughStage;
            uint cost = stage == FirstStage ? 0 : FlopDiamonds;
            // The cards turned: the one asked for, or for one click those not flipped yet in order, while the
            // tries and diamonds last and until the mark.
            int first = req.type == 1 ? 1 : req.pos, last = req.type == 1 ? CampCards : req.pos;
            List<int> places = new List<int>();
            for (int pos = first; pos <= last && !places.Contains(MarkCard(stage)); pos++)
            {
                if (role.CampCards.Exists(c => c.Pos == pos))
                {
                    continue;
                }
                if (role.CampThroughUsed + places.Count >= ActivityHandlers.CampThroughTries || role.Diamond < cost * (places.Count + 1))
                {
                    break;
                }
                places.Add(pos);
            }
            if (req.tollgateID != stage || first < 1 || last > CampCards || places.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckStartCampThrough, Refused, null);
                return;
            }
            NGAckStartCampThrough ack = new NGAckStartCampThrough { tollgateID = stage };
            d.Store.Change(() =>
            {
                role.Diamond -= cost * (uint)places.Count;
                role.CampThroughUsed += (uint)places.Count;
                foreach (int pos in places)
                {
                    CampCard card = pos == MarkCard(stage) ? new CampCard { Pos = pos, Type = (int)stage } : new CampCard { Pos = pos, Type = MeritCoin, Count = MeritPerCard };
                    role.CampMerit += (uint)card.Count;
                    role.CampCards.Add(card);
                    ack.records.Add(Record(card));
                }
                if (places.Contains(MarkCard(stage)))
                {
                    role.CampCards.Clear();
                    role.CampThroughCleared |= stage == LastStage;
                    role.CampThroughStage = stage == LastStage ? FirstStage : stage + 1;
                    ack.isClearance = stage == LastStage ? 2 : 0;
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckStartCampThrough, PkgHelper.RESULT_OK, ack);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_NATION_CONTRIBUTE, role.CampMerit);
            if (cost > 0)
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            }
        }

        static void ClearanceReward(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (!role.CampThroughCleared)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetClearanceReward, Refused, null);
                return;
            }
            d.Store.Change(() => role.CampThroughCleared = false);
            conn.Send((int)NET_ID_DEFINE.ID.AckGetClearanceReward, PkgHelper.RESULT_OK, null);
        }
    }
}