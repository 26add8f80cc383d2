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
 * and the role's own score and place. The camp battle map's point: a city of the map (the camps'
 * capitals, CityStatus ids 1 to 4) is answered, any other refused. The camp campaign's card flips: a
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
            d.Add(NET_ID_DEFINE.ID.ReqCampNewBattleOnePointData, (conn, head, body) => OnePointData(conn, body));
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

        /// <summary>A point of the camp battle map: one of its cities (the camps' capitals) is answered.</summary>
        static void OnePointData(Connection conn, byte[] body)
        {
            uint city = Dispatcher.Read<NGReqCampNewBattleOnePointData>(body).cityid;
            conn.Send((int)NET_ID_DEFINE.ID.AckCampNewBattleOnePointData, city >= 1 && city <= CampCount ? PkgHelper.RESULT_OK : Refused, new NGAckCampNewBattleOnePointData());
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