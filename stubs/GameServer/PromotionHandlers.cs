/*
 * Stand-in for the game's servers: the promotions. The promotion list (MallHandlers.SendActiveList) names
 * the kinds PromotionsProxy.ClientTopActive asks the info of, by their ToolResult keys (the shipped
 * DB/ToolResult rows, whose Turn orders them in the client), each open by the day for the week after the
 * server started, as the activity shop's event. Their info is answered from the role's state: the
 * login days (a day counts when the list is pushed to the role that day), the diamonds spent in all and
 * today (every diamond the role's state takes off, Spent), the heroes recruited, the artifacts held
 * (by which the roles are also ranked), the diamonds the role recharged (Role.WareFarePaid, which billing
 * leaving it unpaid keeps at 0: the charge kinds, their ranking and their packages stay unreached), the
 * exchanges with their costs, and the praise and comment state at level 1. Each kind's tiers below give
 * their items: a tier is reached (status 1) once the role's figure comes to its need and taken (status 2)
 * once its award is; an award is refused (ErrTaken) where its tier is not reached or taken. An exchange
 * takes its cost items from the bag for its item, refused short of them; the praise and comment are
 * reported (status 1) and then their reward taken (status 2), each once.
 */
using System;
using System.Collections.Generic;
using SanGuo.DB;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        public uint LoginDays { get; set; }
        public uint LoginDay { get; set; }
        public uint DiamondsSpent { get; set; }
        public uint SpentDay { get; set; }
        public uint SpentToday { get; set; }
        /// <summary>The promotions' tiers taken ("kind:need"; a daily kind's with its day) and the praise's and comment's state.</summary>
        public List<string> PromotionsTaken { get; set; } = new List<string>();
        public uint PraiseStatus { get; set; }
        public uint CommentStatus { get; set; }
    }

    public static class PromotionHandlers
    {
        /// <summary>The kinds listed, each with an info request the client sends.</summary>
        public static readonly ToolResult.EnumKeys[] Kinds =
        {
            ToolResult.EnumKeys.DayData, ToolResult.EnumKeys.AccChargeSum, ToolResult.EnumKeys.DailyCharge,
            ToolResult.EnumKeys.SingleCharge, ToolResult.EnumKeys.CostSum, ToolResult.EnumKeys.continuousCharge,
            ToolResult.EnumKeys.PayRebate, ToolResult.EnumKeys.Recruit, ToolResult.EnumKeys.AddArtifact,
            ToolResult.EnumKeys.ArtifactRank, ToolResult.EnumKeys.ChargeRankInfo, ToolResult.EnumKeys.ConsumeRankInfo,
            ToolResult.EnumKeys.ExChangeItem, ToolResult.EnumKeys.PraiseUrl, ToolResult.EnumKeys.CommentUrl,
        };

        /// <summary>A promotion's tier: the figure it needs, and the item it gives.</summary>
        public class Tier
        {
            public uint Need, ItemID, Count;

            public Tier(uint need, uint itemID, uint count)
            {
                Need = need;
                ItemID = itemID;
                Count = count;
            }
        }

        /// <summary>The recruit tiers: heroes recruited.</summary>
        public static readonly Tier[] RecruitTiers = { new Tier(1, 60001, 1), new Tier(5, 60002, 1) };
        /// <summary>The login days, the diamonds spent in all and today, the artifacts held, the days recharged.</summary>
        public static readonly Tier[] LoginTiers = { new Tier(1, 60001, 1), new Tier(3, 60002, 1) };
        public static readonly Tier[] CostTiers = { new Tier(100, 60001, 2), new Tier(500, 60002, 2) };
        public static readonly Tier[] DayCostTiers = { new Tier(50, 60001, 1), new Tier(200, 60002, 1) };
        public static readonly Tier[] ArtifactTiers = { new Tier(1, 60001, 1), new Tier(3, 60002, 1) };
        public static readonly Tier[] PayDayTiers = { new Tier(1, 60001, 1), new Tier(3, 60002, 1) };
        /// <summary>The diamonds recharged in all and today (the tiers' ids from 1), and the packages a recharge buys (by id).</summary>
        public static readonly Tier[] ChargeTiers = { new Tier(60, 60001, 2), new Tier(300, 60002, 2) };
        public static readonly Tier[] PackageTiers = { new Tier(1, 60001, 5), new Tier(2, 60002, 5) };
        /// <summary>The artifacts ranking's and the charge and consume rankings' awarded ranks.</summary>
        public static readonly Tier[] RankTiers = { new Tier(1, 60002, 3), new Tier(2, 60002, 2), new Tier(3, 60002, 1) };
        /// <summary>The exchanges (by id): the cost item's count (ExchangeCostItem) for one of the tier's item.</summary>
        public static readonly Tier[] ExchangeTiers = { new Tier(1, 60002, 1) };
        public const uint ExchangeCostItem = 60001, ExchangeCost = 2;
        /// <summary>The praise's and comment's reward.</summary>
        public static readonly Tier UrlReward = new Tier(1, 60001, 3);

        const uint Reached = (uint)GlobalSendNotification.TaskState.KLQ;
        const uint Taken = 2;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqGetDailyLogin, (conn, head, body) => DailyLogin(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetCostSum, (conn, head, body) => CostSum(conn, NET_ID_DEFINE.ID.AckGetCostSum, conn.Role.DiamondsSpent, "cost", CostTiers));
            d.Add(NET_ID_DEFINE.ID.ReqSingleDayCostSum, (conn, head, body) => CostSum(conn, NET_ID_DEFINE.ID.AckSingleDayCostSum, SpentToday(conn.Role), DayKind("cost"), DayCostTiers));
            d.Add(NET_ID_DEFINE.ID.ReqGetRecruit, (conn, head, body) => Recruit(conn));
            d.Add(NET_ID_DEFINE.ID.ReqPraiseCommentInfo, (conn, head, body) => PraiseCommentInfo(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqAccCharge, (conn, head, body) => conn.Send((int)NET_ID_DEFINE.ID.AckAccCharge, PkgHelper.RESULT_OK, Charge(conn.Role, "acc")));
            d.Add(NET_ID_DEFINE.ID.ReqDailyPaySumList, (conn, head, body) => conn.Send((int)NET_ID_DEFINE.ID.AckDailyPaySumList, PkgHelper.RESULT_OK, Charge(conn.Role, DayKind("pay"))));
            d.Add(NET_ID_DEFINE.ID.ReqLimitChargeList, (conn, head, body) => Packages(conn));
            d.Add(NET_ID_DEFINE.ID.ReqExchangeRecord, (conn, head, body) => Exchanges(conn));
            d.Add(NET_ID_DEFINE.ID.ReqEquipBuyBaseInfo, (conn, head, body) => ArtifactInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqEquipBuyRankInfo, (conn, head, body) => ArtifactRank(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqPaySumDaysInfo, (conn, head, body) => PayDays(conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetChargeRankInfo, (conn, head, body) =>
            {
                NGAckGetChargeRankInfo ack = new NGAckGetChargeRankInfo();
                ack.rank.AddRange(Ranking(d, r => r.WareFarePaid));
                ack.awards.AddRange(Array.ConvertAll(RankTiers, t => new ActiveChargeRankAward { rank = t.Need }));
                conn.Send((int)NET_ID_DEFINE.ID.AckGetChargeRankInfo, PkgHelper.RESULT_OK, ack);
            });
            d.Add(NET_ID_DEFINE.ID.ReqGetConsumeRankInfo, (conn, head, body) =>
            {
                NGAckGetConsumeRankInfo ack = new NGAckGetConsumeRankInfo();
                ack.rank.AddRange(Ranking(d, r => r.DiamondsSpent));
                ack.awards.AddRange(Array.ConvertAll(RankTiers, t => new ActiveChargeRankAward { rank = t.Need }));
                conn.Send((int)NET_ID_DEFINE.ID.AckGetConsumeRankInfo, PkgHelper.RESULT_OK, ack);
            });
            d.Add(NET_ID_DEFINE.ID.ReqGetDailyLoginGift, (conn, head, body) => Award(d, conn, NET_ID_DEFINE.ID.AckGetDailyLoginGift, "login", LoginTiers,
                Dispatcher.Read<NGReqGetDailyLoginGift>(body).days, conn.Role.LoginDays, null));
            d.Add(NET_ID_DEFINE.ID.ReqAccGift, (conn, head, body) => AwardByID(d, conn, NET_ID_DEFINE.ID.AckAccGift, "acc", ChargeTiers, Dispatcher.Read<NGReqActAccGift>(body).id, conn.Role.WareFarePaid));
            d.Add(NET_ID_DEFINE.ID.ReqDailyPaySumReward, (conn, head, body) => AwardByID(d, conn, NET_ID_DEFINE.ID.AckDailyPaySumReward, DayKind("pay"), ChargeTiers,
                Dispatcher.Read<NGReqActAccGift>(body).id, conn.Role.WareFarePaid));
            d.Add(NET_ID_DEFINE.ID.ReqLimitChargeAward, (conn, head, body) => Award(d, conn, NET_ID_DEFINE.ID.AckLimitChargeAward, "package", PackageTiers,
                Dispatcher.Read<NGReqLimitChargeAward>(body).dwID, conn.Role.WareFarePaid > 0 ? uint.MaxValue : 0, null));
            d.Add(NET_ID_DEFINE.ID.ReqGetCostSumGift, (conn, head, body) => Award(d, conn, NET_ID_DEFINE.ID.AckGetCostSumGift, "cost", CostTiers,
                Dispatcher.Read<NGReqGetCostSumGift>(body).costnum, conn.Role.DiamondsSpent, null));
            d.Add(NET_ID_DEFINE.ID.ReqSingleDayCostSumGift, (conn, head, body) => Award(d, conn, NET_ID_DEFINE.ID.AckSingleDayCostSumGift, DayKind("cost"), DayCostTiers,
                Dispatcher.Read<NGReqGetCostSumGift>(body).costnum, SpentToday(conn.Role), null));
            d.Add(NET_ID_DEFINE.ID.ReqGetRecruitGift, (conn, head, body) => Award(d, conn, NET_ID_DEFINE.ID.AckGetRecruitGift, "recruit", RecruitTiers,
                Dispatcher.Read<NGReqGetRecruitGift>(body).unRecruitCount, (uint)conn.Role.DrawnHeroes.Count, null));
            d.Add(NET_ID_DEFINE.ID.ReqEquipAward, (conn, head, body) => AwardByID(d, conn, NET_ID_DEFINE.ID.AckEquipAward, "artifact", ArtifactTiers,
                Dispatcher.Read<NGReqEquipAward>(body).indexID, (uint)conn.Role.Artifacts.Count));
            d.Add(NET_ID_DEFINE.ID.ReqEquipBuyRankAward, (conn, head, body) => ArtifactRankAward(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetPaySumDaysReward, (conn, head, body) => Award(d, conn, NET_ID_DEFINE.ID.AckGetPaySumDaysReward, "paydays", PayDayTiers,
                Dispatcher.Read<NGReqGetPaySumDaysReward>(body).days, PaidDays(conn.Role), null));
            d.Add(NET_ID_DEFINE.ID.ReqExchangeItem, (conn, head, body) => Exchange(d, conn, Dispatcher.Read<NGReqExchangeItem>(body).id));
            d.Add(NET_ID_DEFINE.ID.ReqPraiseCommentReport, (conn, head, body) => PraiseComment(d, conn, Dispatcher.Read<NGReqPraiseCommentReport>(body).reporttype, false));
            d.Add(NET_ID_DEFINE.ID.ReqPraiseCommentReward, (conn, head, body) => PraiseComment(d, conn, Dispatcher.Read<NGReqPraiseCommentReward>(body).reporttype, true));
        }

        static uint Today()
        {
            return PlayerStore.Now() / 86400;
        }

        /// <summary>Diamonds the role has paid (Role.Diamond taken down), counted as spent in all and today.</summary>
        public static void Spent(Role role, uint diamonds)
        {
            role.SpentToday = SpentToday(role) + diamonds;
            role.SpentDay = Today();
            role.DiamondsSpent += diamonds;
        }

        static uint SpentToday(Role role)
        {
            return role.SpentDay == Today() ? role.SpentToday : 0;
        }

        /// <summary>The kinds as the promotion list names them, open by the day for the seconds left; the day counted as a login day.</summary>
        public static List<TopActive> Listed(Role role, uint secondsLeft)
        {
            if (role.LoginDay != Today())
            {
                role.LoginDay = Today();
                role.LoginDays++;
            }
            return new List<ToolResult.EnumKeys>(Kinds).ConvertAll(k => new TopActive { activeID = (uint)k, passday = 1, timetag = 2, timesec = secondsLeft });
        }

        /// <summary>A daily kind's key: the kind with today's day.</summary>
        static string DayKind(string kind)
        {
            return kind + Today();
        }

        static bool IsTaken(Role role, string kind, uint need)
        {
            return role.PromotionsTaken.Contains(kind + ":" + need);
        }

        /// <summary>A tier's status: taken (2), reached by the figure (1), or not (0).</summary>
        static uint Status(Role role, string kind, Tier tier, uint figure)
        {
            return IsTaken(role, kind, tier.Need) ? Taken : figure >= tier.Need ? Reached : 0;
        }

        static List<IdCount> Items(Tier tier)
        {
            return new List<IdCount> { new IdCount { id = tier.ItemID, count = tier.Count } };
        }

        /// <summary>The days the role recharged on: none while billing leaves it unpaid.</summary>
        static uint PaidDays(Role role)
        {
            return role.WareFarePaid > 0 ? 1u : 0u;
        }

        /// <summary>
        /// The award of the kind's tier of the need given: refused where the figure has not reached it or
        /// it is taken; else its items go to the bag and it is marked taken.
        /// </summary>
        static void Award(Dispatcher d, Connection conn, NET_ID_DEFINE.ID ackId, string kind, Tier[] tiers, uint need, uint figure, object answer)
        {
            Role role = conn.Role;
            Tier tier = Array.Find(tiers, t => t.Need == need);
            if (tier == null || Status(role, kind, tier, figure) != Reached)
            {
                conn.Send((int)ackId, GiftHandlers.ErrTaken, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.PromotionsTaken.Add(kind + ":" + need);
                ShopHandlers.AddToBag(role, tier.ItemID, (int)tier.Count);
            });
            Log.Line(conn.Name, "   promotion award " + kind + ":" + need);
            conn.Send((int)ackId, PkgHelper.RESULT_OK, answer);
            ShopHandlers.SendBagChange(conn, role, tier.ItemID);
        }

        /// <summary>The award of the tier the id names (from 1, in the tiers' order).</summary>
        static void AwardByID(Dispatcher d, Connection conn, NET_ID_DEFINE.ID ackId, string kind, Tier[] tiers, uint id, uint figure)
        {
            Award(d, conn, ackId, kind, tiers, id >= 1 && id <= tiers.Length ? tiers[id - 1].Need : 0, figure, null);
        }

        static void DailyLogin(Connection conn, byte[] body)
        {
            NGreqGetDailyLogin req = Dispatcher.Read<NGreqGetDailyLogin>(body);
            Role role = conn.Role;
            NGAckGetDailyLogin ack = new NGAckGetDailyLogin { type = (byte)req.type, logindays = (ushort)role.LoginDays };
            foreach (Tier tier in LoginTiers)
            {
                DailyData data = new DailyData { days = (int)tier.Need, status = Status(role, "login", tier, role.LoginDays) };
                data.itemarray.AddRange(Items(tier));
                ack.dailyData.Add(data);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetDailyLogin, PkgHelper.RESULT_OK, ack);
        }

        static void CostSum(Connection conn, NET_ID_DEFINE.ID ackId, uint spent, string kind, Tier[] tiers)
        {
            NGAckGetCostSum ack = new NGAckGetCostSum { costsum = spent };
            foreach (Tier tier in tiers)
            {
                NGTCostSumData data = new NGTCostSumData { costsum = (int)tier.Need, status = Status(conn.Role, kind, tier, spent) };
                data.itemarray.AddRange(Items(tier));
                ack.costSumInfo.Add(data);
            }
            conn.Send((int)ackId, PkgHelper.RESULT_OK, ack);
        }

        static void Recruit(Connection conn)
        {
            NGAckGetRecruit ack = new NGAckGetRecruit();
            foreach (Tier tier in RecruitTiers)
            {
                RecruitData data = new RecruitData { unRecruitCount = tier.Need, status = Status(conn.Role, "recruit", tier, (uint)conn.Role.DrawnHeroes.Count) };
                data.itemarray.AddRange(Items(tier));
                ack.recruitData.Add(data);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetRecruit, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The recharge tiers (accumulated, or today's) against what the role recharged.</summary>
        static NGAckActAccCharge Charge(Role role, string kind)
        {
            NGAckActAccCharge ack = new NGAckActAccCharge { amount = role.WareFarePaid };
            for (int i = 0; i < ChargeTiers.Length; i++)
            {
                TActAccChargeReward reward = new TActAccChargeReward { id = (uint)i + 1, sum = ChargeTiers[i].Need };
                reward.ItemReward.AddRange(Items(ChargeTiers[i]));
                ack.rewards.Add(reward);
                ack.gifts.Add(new TActAccChargeGift { id = (uint)i + 1, status = Status(role, kind, ChargeTiers[i], role.WareFarePaid) });
            }
            return ack;
        }

        /// <summary>The packages, each with the times a recharge bought it and its award is still to take.</summary>
        static void Packages(Connection conn)
        {
            NGAckLimitChargeList ack = new NGAckLimitChargeList();
            foreach (Tier tier in PackageTiers)
            {
                PkgLimitCharge package = new PkgLimitCharge { dwID = tier.Need, dwCount = Status(conn.Role, "package", tier, conn.Role.WareFarePaid > 0 ? uint.MaxValue : 0) == Reached ? 1u : 0u };
                package.PkgIdCount.AddRange(Items(tier));
                ack.vecList.Add(package);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckLimitChargeLis, PkgHelper.RESULT_OK, ack);
        }

        static void Exchanges(Connection conn)
        {
            NGAckGetExChangeRecord ack = new NGAckGetExChangeRecord();
            foreach (Tier tier in ExchangeTiers)
            {
                STExchange exchange = new STExchange { ID = tier.Need };
                exchange.CostItem.Add(new IdCount { id = ExchangeCostItem, count = ExchangeCost });
                ack.items.Add(exchange);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckExchangeRecord, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>An exchange: its cost items taken from the bag for its item, refused short of them.</summary>
        static void Exchange(Dispatcher d, Connection conn, uint id)
        {
            Role role = conn.Role;
            Tier tier = Array.Find(ExchangeTiers, t => t.Need == id);
            if (tier == null || ShopHandlers.BagCount(role, ExchangeCostItem) < ExchangeCost)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckExchangeItem, GiftHandlers.ErrTaken, null);
                return;
            }
            d.Store.Change(() =>
            {
                ShopHandlers.AddToBag(role, ExchangeCostItem, -(int)ExchangeCost);
                ShopHandlers.AddToBag(role, tier.ItemID, (int)tier.Count);
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckExchangeItem, PkgHelper.RESULT_OK, null);
            ShopHandlers.SendBagChange(conn, role, ExchangeCostItem);
            ShopHandlers.SendBagChange(conn, role, tier.ItemID);
        }

        static void ArtifactInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckEquipBuyBaseInfo ack = new NGAckEquipBuyBaseInfo { buyTimes = (uint)role.Artifacts.Count };
            foreach (Tier tier in ArtifactTiers)
            {
                NGTEquipBuyAwardInfo award = new NGTEquipBuyAwardInfo { needCounts = tier.Need, awardFlag = IsTaken(role, "artifact", tier.Need) ? 1 : 0 };
                award.awardItems.AddRange(Items(tier));
                ack.awards.Add(award);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipBuyBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The roles with a figure above 0, ranked by it (ties by user id).</summary>
        static List<ActiveRankScore> Ranking(Dispatcher d, Func<Role, uint> figure)
        {
            List<Account> ranked = d.Store.FindAll(a => a.Role != null && figure(a.Role) > 0);
            ranked.Sort((a, b) => a.Role == b.Role ? 0 : figure(b.Role) != figure(a.Role) ? figure(b.Role).CompareTo(figure(a.Role)) : a.UserID.CompareTo(b.UserID));
            return ranked.ConvertAll(a => new ActiveRankScore { rank = (uint)ranked.IndexOf(a) + 1, uid = a.UserID });
        }

        static uint ArtifactRankOf(Dispatcher d, Connection conn)
        {
            ActiveRankScore own = Ranking(d, r => (uint)r.Artifacts.Count).Find(r => r.uid == conn.Account.UserID);
            return own == null ? 0 : own.rank;
        }

        static void ArtifactRank(Dispatcher d, Connection conn)
        {
            NGAckEquipBuyRankInfo ack = new NGAckEquipBuyRankInfo { awardFlag = IsTaken(conn.Role, "artifactrank", 0) ? 1u : 0u };
            ack.rankInfos.AddRange(Ranking(d, r => (uint)r.Artifacts.Count).ConvertAll(r => new NGTEquipBuyRankInfo { rank = r.rank, userID = r.uid }));
            conn.Send((int)NET_ID_DEFINE.ID.AckEquipBuyRankInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The artifacts ranking's award, for a role at an awarded rank, once.</summary>
        static void ArtifactRankAward(Dispatcher d, Connection conn)
        {
            Tier tier = Array.Find(RankTiers, t => t.Need == ArtifactRankOf(d, conn));
            Tier award = tier == null ? null : new Tier(0, tier.ItemID, tier.Count);
            Award(d, conn, NET_ID_DEFINE.ID.AckEquipBuyRankAward, "artifactrank", award == null ? new Tier[0] : new[] { award }, 0, 0, null);
        }

        static void PayDays(Connection conn)
        {
            NGAckPaySumDaysInfo ack = new NGAckPaySumDaysInfo();
            foreach (Tier tier in PayDayTiers)
            {
                TPaySumDaySta day = new TPaySumDaySta { days = (int)tier.Need, status = Status(conn.Role, "paydays", tier, PaidDays(conn.Role)) };
                day.rewardlist.AddRange(Items(tier));
                ack.rewardlist.Add(day);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckPaySumDaysInfo, PkgHelper.RESULT_OK, ack);
        }

        static void PraiseCommentInfo(Connection conn, byte[] body)
        {
            NGReqPraiseCommentInfo req = Dispatcher.Read<NGReqPraiseCommentInfo>(body);
            uint status = req.reporttype == 1 ? conn.Role.PraiseStatus : conn.Role.CommentStatus;
            conn.Send((int)NET_ID_DEFINE.ID.AckPraiseCommentInfo, PkgHelper.RESULT_OK, new NGAckPraiseCommentInfo { reporttype = req.reporttype, level = 1, status = status });
        }

        /// <summary>
        /// The praise (1) or comment (2) reported (from status 0 to 1), or its reward taken (from 1 to 2,
        /// its items to the bag); refused from any other status.
        /// </summary>
        static void PraiseComment(Dispatcher d, Connection conn, uint type, bool reward)
        {
            Role role = conn.Role;
            uint status = type == 1 ? role.PraiseStatus : type == 2 ? role.CommentStatus : Taken;
            NET_ID_DEFINE.ID ackId = reward ? NET_ID_DEFINE.ID.AckPraiseCommentReward : NET_ID_DEFINE.ID.AckPraiseCommentReport;
            if (status != (reward ? 1u : 0u))
            {
                conn.Send((int)ackId, GiftHandlers.ErrTaken, null);
                return;
            }
            d.Store.Change(() =>
            {
                if (type == 1)
                {
                    role.PraiseStatus = status + 1;
                }
                else
                {
                    role.CommentStatus = status + 1;
                }
                if (reward)
                {
                    ShopHandlers.AddToBag(role, UrlReward.ItemID, (int)UrlReward.Count);
                }
            });
            if (reward)
            {
                conn.Send((int)ackId, PkgHelper.RESULT_OK, new NGAckPraiseCommentReward { reporttype = type });
                ShopHandlers.SendBagChange(conn, role, UrlReward.ItemID);
            }
            else
            {
                conn.Send((int)ackId, PkgHelper.RESULT_OK, new NGAckPraiseCommentReport { reporttype = type });
            }
        }
    }
}
