/*
 * Stand-in for the game's servers: the guild (league) features beside the lobby. The state of a
 * guild is kept with its founder's role (as SocialHandlers keeps the guild itself); a member's
 * requests read it through the member's LeagueID. Answered: the guild flag, the guild beast's state,
 * the guild main panel, the guild store (the goods the guild holds, which the leader hands out), the
 * guild dungeon's state, its opening by the leader at a difficulty the leader's level reaches (one
 * already open is refused), and the member's guild war state (no city chosen: the war's cities and
 * their stages are not kept here). A role without a guild is refused. Beside them, the friend window's
 * employ data: the hero the role lends its friends (the first of its heroes until it picks one).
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

    public partial class Role
    {
        // Kept with the guild's founder, for the whole guild.
        public int LeagueBossEnergy { get; set; }
        public int LeagueBossHp { get; set; }
        public int LeagueBossTotalHp { get; set; }
        public uint LeagueBossState { get; set; }
        public List<LeagueGoods> LeagueStore { get; set; } = new List<LeagueGoods>();
        public uint LeaguePvebossLv { get; set; }
        public uint LeaguePvebossID { get; set; }
        public uint LeaguePvebossHp { get; set; }
        // Kept with each member: the guild dungeon's stages saved and boss fights made.
        public uint PvebossSaveCount { get; set; }
        public uint PvebossBossCount { get; set; }
        // The hero lent to friends, 0 until the role picks one.
        public uint EmployHero { get; set; }
    }

    public static class LeagueHandlers
    {
        public const uint Refused = 1;
        // The level each guild dungeon difficulty (1-3) opens from, as the GuildDungeon rows give.
        public static readonly int[] PvebossLevels = { 1, 30, 50 };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqLeagueFlagInfo, (conn, head, body) => FlagInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueBossMonster, (conn, head, body) => BossMonster(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLeagueMainInfo, (conn, head, body) => MainInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.LFReqLeagueStore, (conn, head, body) => Store(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqPvebossBaseInfo, (conn, head, body) => PvebossBaseInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqOpenPveboss, (conn, head, body) => OpenPveboss(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.LFReqSelfInfo, (conn, head, body) => WarSelfInfo(d, conn));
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
            ack.savecount = role.PvebossSaveCount;
            ack.bosscount = role.PvebossBossCount;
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

        static void WarSelfInfo(Dispatcher d, Connection conn)
        {
            if (Founder(d, conn) == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.LFAckSelfInfo, Refused, null);
                return;
            }
            conn.Send((int)NET_ID_DEFINE.ID.LFAckSelfInfo, PkgHelper.RESULT_OK, new NGAckSelfInfo());
        }

        static void EmployData(Connection conn)
        {
            Role role = conn.Role;
            NGAckEmployData ack = new NGAckEmployData();
            if (role != null)
            {
                ack.heroid = role.EmployHero != 0 || role.Heroes.Count == 0 ? role.EmployHero : role.Heroes[0].Tid;
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckEmployData, PkgHelper.RESULT_OK, ack);
        }
    }
}
