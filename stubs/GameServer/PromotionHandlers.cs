/*
 * Stand-in for the game's servers: the promotions. The promotion list (MallHandlers.SendActiveList) names
 * the kinds PromotionsProxy.ClientTopActive asks the info of, by their ToolResult keys (the shipped
 * DB/ToolResult rows, whose Turn orders them in the client), each open by the day for the week after the
 * server started, as the activity shop's event. Their info is answered from the role's state: the
 * login days (a day counts when the list is pushed to the role that day), the diamonds spent in all and
 * today (Spend, which the paid handlers take diamonds through), the heroes recruited against the recruit
 * tiers below (a tier reached can be taken), and the praise and comment info at level 1; the charges
 * (billing answers unpaid) and the other kinds' info are the empty answers of the requests without a
 * handler.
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

        public class RecruitTier
        {
            public uint Heroes, ItemID, Count;
        }

        /// <summary>The recruit tiers: heroes recruited, and the item they give.</summary>
        public static readonly RecruitTier[] RecruitTiers =
        {
            new RecruitTier { Heroes = 1, ItemID = 60001, Count = 1 },
            new RecruitTier { Heroes = 5, ItemID = 60002, Count = 1 },
        };

        const uint Reached = (uint)GlobalSendNotification.TaskState.KLQ;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqGetDailyLogin, (conn, head, body) => DailyLogin(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetCostSum, (conn, head, body) => CostSum(conn, NET_ID_DEFINE.ID.AckGetCostSum, conn.Role.DiamondsSpent));
            d.Add(NET_ID_DEFINE.ID.ReqSingleDayCostSum, (conn, head, body) => CostSum(conn, NET_ID_DEFINE.ID.AckSingleDayCostSum, SpentToday(conn.Role)));
            d.Add(NET_ID_DEFINE.ID.ReqGetRecruit, (conn, head, body) => Recruit(conn));
            d.Add(NET_ID_DEFINE.ID.ReqPraiseCommentInfo, (conn, head, body) => PraiseCommentInfo(conn, body));
        }

        static uint Today()
        {
            return PlayerStore.Now() / 86400;
        }

        /// <summary>Diamonds the role pays, counted as spent (in all and today).</summary>
        public static void Spend(Role role, uint diamonds)
        {
            role.SpentToday = SpentToday(role) + diamonds;
            role.SpentDay = Today();
            role.DiamondsSpent += diamonds;
            role.Diamond -= diamonds;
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

        static void DailyLogin(Connection conn, byte[] body)
        {
            NGreqGetDailyLogin req = Dispatcher.Read<NGreqGetDailyLogin>(body);
            NGAckGetDailyLogin ack = new NGAckGetDailyLogin { type = (byte)req.type, logindays = (ushort)conn.Role.LoginDays };
            conn.Send((int)NET_ID_DEFINE.ID.AckGetDailyLogin, PkgHelper.RESULT_OK, ack);
        }

        static void CostSum(Connection conn, NET_ID_DEFINE.ID ackId, uint spent)
        {
            conn.Send((int)ackId, PkgHelper.RESULT_OK, new NGAckGetCostSum { costsum = spent });
        }

        static void Recruit(Connection conn)
        {
            NGAckGetRecruit ack = new NGAckGetRecruit();
            foreach (RecruitTier tier in RecruitTiers)
            {
                RecruitData data = new RecruitData { unRecruitCount = tier.Heroes, status = conn.Role.DrawnHeroes.Count >= tier.Heroes ? Reached : 0 };
                data.itemarray.Add(new IdCount { id = tier.ItemID, count = tier.Count });
                ack.recruitData.Add(data);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetRecruit, PkgHelper.RESULT_OK, ack);
        }

        static void PraiseCommentInfo(Connection conn, byte[] body)
        {
            NGReqPraiseCommentInfo req = Dispatcher.Read<NGReqPraiseCommentInfo>(body);
            conn.Send((int)NET_ID_DEFINE.ID.AckPraiseCommentInfo, PkgHelper.RESULT_OK, new NGAckPraiseCommentInfo { reporttype = req.reporttype, level = 1 });
        }
    }
}
