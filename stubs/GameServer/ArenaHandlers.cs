/*
 * Stand-in for the game's servers: the arena's zone ranking and fight replays. The ranking of a zone
 * (ArenaProxy.SendReqArenaZoneRanking) gives the role ids of its first ranks in rank order, a
 * player's where one holds the rank, else the rank itself (its defenders, as the match list has
 * them); the client asks for their formations next. Its version is a digest of those ids: a request
 * passing the current version gets no ids, and the client keeps the list it has. Only the first
 * zone has ranks here. A replay (ArenaProxy.SendReqArenaSingleRecordReport) gives the report kept
 * with the role's fight record (PeakHandlers.RecordArenaFight). A buy of fights
 * (ArenaProxy.SendReqPayFighttimes) adds one fight for the diamonds of the role's next purchase
 * (ArenaBase 42: 10, 20, then 50), refused for want of them.
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>
        /// Arena fights the role has bought.
        /// </summary>
        public uint ArenaPayTimes { get; set; }
    }

    public static class ArenaHandlers
    {
        /// <summary>
        /// Diamonds of the arena's n-th fight bought, the last for every later one (ArenaBase 42).
        /// </summary>
        static readonly uint[] ArenaFightPrices = { 10, 20, 50 };

        /// <summary>
        /// How many of a zone's first ranks its ranking lists.
        /// </summary>
        public const uint ZoneRanksShown = 10;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqZoneRanks, (conn, head, body) => ZoneRanks(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqArenaSingleRecordReport, (conn, head, body) => SingleRecordReport(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqPayFighttimes, (conn, head, body) => PayFightTimes(d, conn));
        }

        /// <summary>
        /// The price of a purchase after the given number made: the step of that number, the last past them.
        /// </summary>
        internal static uint Price(uint[] steps, uint made)
        {
            return steps[System.Math.Min(made, (uint)steps.Length - 1)];
        }

        /// <summary>
        /// Takes cost diamonds from the role with the change they buy, and pushes the role's diamonds;
        /// without enough of them the request is refused with PlayerHandlers.NotEnoughDiamond (an
        /// Errorcode row, whose tip the client shows) and false is returned.
        /// </summary>
        internal static bool PayDiamonds(Dispatcher d, Connection conn, Role role, uint cost, int ackId, System.Action bought)
        {
            if (role.Diamond < cost)
            {
                Log.Line(conn.Name, "   " + cost + " diamonds needed, " + role.Diamond + " held");
                conn.Send(ackId, PlayerHandlers.NotEnoughDiamond, null);
                return false;
            }
            d.Store.Change(() =>
            {
                role.Diamond -= cost;
                bought();
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            return true;
        }

        static void PayFightTimes(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (PayDiamonds(d, conn, role, Price(ArenaFightPrices, role.ArenaPayTimes), (int)NET_ID_DEFINE.ID.AckPayFighttimes, () =>
            {
                role.ArenaPayTimes++;
                role.ArenaFightsLeft++;
            }))
            {
                Log.Line(conn.Name, "   arena fight bought: " + role.ArenaFightsLeft + " left");
                conn.Send((int)NET_ID_DEFINE.ID.AckPayFighttimes, PkgHelper.RESULT_OK, new NGReqAckPayFighttimes { times = 1 });
            }
        }

        static void ZoneRanks(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqNewArenaZoneRanks req = Dispatcher.Read<NGReqNewArenaZoneRanks>(body);
            if (conn.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckZoneRanks, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            List<uint> roles = new List<uint>();
            uint version = 0;
            if (req.zoneId == FightHandlers.ArenaFirstZone)
            {
                version = 2166136261;
                for (uint rank = 1; rank <= ZoneRanksShown; rank++)
                {
                    Account holder = FightHandlers.RankHolder(d, req.zoneId, rank);
                    uint roleId = holder != null ? holder.UserID : rank;
                    roles.Add(roleId);
                    version = (version ^ roleId) * 16777619;
                }
            }
            NGAckNewZoneRanks ack = new NGAckNewZoneRanks();
            ack.zoneId = req.zoneId;
            ack.version = version;
            if (req.version != version)
            {
                ack.roles.AddRange(roles);
            }
            Log.Line(conn.Name, "   arena zone " + req.zoneId + " ranking: " + ack.roles.Count + " roles, version " + version);
            conn.Send((int)NET_ID_DEFINE.ID.AckZoneRanks, PkgHelper.RESULT_OK, ack);
        }

        static void SingleRecordReport(Connection conn, byte[] body)
        {
            NGReqSingleRecordReport req = Dispatcher.Read<NGReqSingleRecordReport>(body);
            ArenaFightRecord record = conn.Role != null
                ? conn.Role.ArenaRecords.FindLast(r => r.ReportID == req.reportID) : null;
            if (record == null || record.Report == null)
            {
                Log.Line(conn.Name, "   arena report " + req.reportID + " not kept");
                conn.Send((int)NET_ID_DEFINE.ID.AckArenaSingleRecordReport, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            NGAckSingleRecordReport ack = new NGAckSingleRecordReport();
            ack.report.Add(record.Report);
            Log.Line(conn.Name, "   arena report " + req.reportID + " replayed");
            conn.Send((int)NET_ID_DEFINE.ID.AckArenaSingleRecordReport, PkgHelper.RESULT_OK, ack);
        }
    }
}
