/*
 * Stand-in for the game's servers: the guild lobby's other requests, beside SocialHandlers' founding,
 * members and applications. Answered from the guild its founder's role keeps: the guild's log (the
 * members who joined, a line each, newest first in the window), the leader's rename (for the
 * diamonds GuildBase 42 gives; an empty name or one another guild holds is refused), notice and
 * flag, and the award check the lobby makes on open (a guild war defence award waiting for the role,
 * goods in the guild's store). A role without a guild, or a member who is not the leader where the
 * leader acts, is refused.
 */
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class LeagueLogEntry
    {
        public uint Uid { get; set; }
        public string Name { get; set; }
        public uint Type { get; set; }
        public uint Time { get; set; }
    }

    public static class GuildHandlers
    {
        public const uint Refused = 1;
        // The log line of a member who joins (GuildLog 1).
        public const uint LogJoined = 1;
        // Diamonds the leader pays to rename the guild (GuildBase 42).
        public const uint RenameCost = 20;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqLeagueLogList, (conn, head, body) => LogList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqChangeLeagueName, (conn, head, body) => Rename(d, conn, Dispatcher.Read<NGReqChangeLeagueName>(body).broad));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueSetBroad, (conn, head, body) => SetBroad(d, conn, Dispatcher.Read<NGReqLeagueSetBroad>(body).broad));
            d.Add(NET_ID_DEFINE.ID.ReqChangeLeagueFlag, (conn, head, body) => SetFlag(d, conn, Dispatcher.Read<NGReqChangeLeagueFlag>(body).shape));
            d.Add(NET_ID_DEFINE.ID.LFReqHasAward, (conn, head, body) => HasAward(d, conn));
        }

        /// <summary>A line of the guild's log, for the role of account.</summary>
        public static void Log(LeagueState league, Account account, uint type)
        {
            league.Logs.Add(new LeagueLogEntry { Uid = account.UserID, Name = account.Role.Name, Type = type, Time = PlayerStore.Now() });
        }

        /// <summary>The guild of the connection's role, or null (with the refusal sent as answer) for none, or
        /// for a member who is not its leader where leader is asked.</summary>
        static LeagueState Guild(Dispatcher d, Connection conn, NET_ID_DEFINE.ID answer, bool leader)
        {
            Role founder = LeagueHandlers.Founder(d, conn, answer);
            if (founder != null && leader && founder.League.LeaderID != conn.Account.UserID)
            {
                conn.Send((int)answer, Refused, null);
                return null;
            }
            return founder != null ? founder.League : null;
        }

        static void LogList(Dispatcher d, Connection conn)
        {
            LeagueState league = Guild(d, conn, NET_ID_DEFINE.ID.AckLeagueLogList, false);
            if (league == null)
            {
                return;
            }
            NGAckLeagueLogList ack = new NGAckLeagueLogList();
            foreach (LeagueLogEntry entry in league.Logs)
            {
                ack.logs.Add(new NGTLeagueLog { uid = entry.Uid, name = entry.Name, type = entry.Type, ctime = entry.Time });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueLogList, PkgHelper.RESULT_OK, ack);
        }

        static void Rename(Dispatcher d, Connection conn, string name)
        {
            LeagueState league = Guild(d, conn, NET_ID_DEFINE.ID.AckChangeLeagueName, true);
            if (league == null)
            {
                return;
            }
            Role role = conn.Role;
            if (string.IsNullOrEmpty(name) || role.Diamond < RenameCost || d.Store.FindAll(a => a.Role != null && a.Role.League != null && a.Role.League.Name == name).Count > 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckChangeLeagueName, Refused, null);
                return;
            }
            d.Store.Change(() =>
            {
                league.Name = name;
                role.Diamond -= RenameCost;
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            conn.Send((int)NET_ID_DEFINE.ID.AckChangeLeagueName, PkgHelper.RESULT_OK, new NGAckChangeLeagueName { name = name });
        }

        static void SetBroad(Dispatcher d, Connection conn, string broad)
        {
            LeagueState league = Guild(d, conn, NET_ID_DEFINE.ID.AckLeagueSetBroad, true);
            if (league == null)
            {
                return;
            }
            d.Store.Change(() => league.Broad = broad ?? "");
            conn.Send((int)NET_ID_DEFINE.ID.AckLeagueSetBroad, PkgHelper.RESULT_OK, new NGAcKLeagueSetBroad { broad = league.Broad });
        }

        /// <summary>The new shape; the client keeps the shape it asked for once the answer is in.</summary>
        static void SetFlag(Dispatcher d, Connection conn, byte shape)
        {
            LeagueState league = Guild(d, conn, NET_ID_DEFINE.ID.AckChangeLeagueFlag, true);
            if (league == null)
            {
                return;
            }
            d.Store.Change(() => league.Shape = shape);
            conn.Send((int)NET_ID_DEFINE.ID.AckChangeLeagueFlag, PkgHelper.RESULT_OK, null);
        }

        static void HasAward(Dispatcher d, Connection conn)
        {
            LeagueState league = Guild(d, conn, NET_ID_DEFINE.ID.LFAckHasAward, false);
            if (league == null)
            {
                return;
            }
            Role founder = d.Store.FindByUserID(league.Id).Role;
            NGAckHasAward ack = new NGAckHasAward();
            ack.award = conn.Role.LeagueDefendAward != 0 ? 1u : 0u;
            ack.store = founder.LeagueStore.Count > 0 ? 1u : 0u;
            conn.Send((int)NET_ID_DEFINE.ID.LFAckHasAward, PkgHelper.RESULT_OK, ack);
        }
    }
}
