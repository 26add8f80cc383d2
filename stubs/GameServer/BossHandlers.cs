/*
 * Stand-in for the game's servers: the barbarian invasion's map and fight awards, and the world
 * boss fight. The invasion is not under way (ActivityHandlers.InvadeStatus), so its map has the
 * castle standing whole with no waves on it; the fight award status gives the fights the role has
 * made in the invasion and the awards it took. A world boss fight takes one of the role's fights
 * left and is refused when none is left; its answer has no body (the protocol holds no message for
 * it and the client reads none).
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>
        /// Fight counts of the invasion's fight awards the role has taken.
        /// </summary>
        public List<uint> InvadeAwards { get; set; } = new List<uint>();
    }

    public static class BossHandlers
    {
        public const uint InvadeCastleHp = 10000;
        // The errno of a refused request.
        const uint Refused = 1;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqInvadeBasicInfo, (conn, head, body) => InvadeBasicInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeFightAwardStatus, (conn, head, body) => InvadeFightAwardStatus(conn));
            d.Add(NET_ID_DEFINE.ID.ReqFightwbossBattleGround, (conn, head, body) => WorldBossFight(d, conn));
        }

        static void InvadeBasicInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckInvadeBasicInfo ack = new NGAckInvadeBasicInfo
            {
                castlehp = InvadeCastleHp,
                friendnum = (uint)role.Friends.Count,
            };
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeBasicInfo, PkgHelper.RESULT_OK, ack);
        }

        static void InvadeFightAwardStatus(Connection conn)
        {
            Role role = conn.Role;
            NGAckInvadeFightAwardStatus ack = new NGAckInvadeFightAwardStatus { fightnum = role.InvadeFights };
            ack.fightaward.AddRange(role.InvadeAwards);
            conn.Send((int)NET_ID_DEFINE.ID.AckInvadeFightAwardStatus, PkgHelper.RESULT_OK, ack);
        }

        static void WorldBossFight(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role.WorldBossFights == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFightwbossBattleGround, Refused, null);
                return;
            }
            d.Store.Change(() => role.WorldBossFights--);
            conn.Send((int)NET_ID_DEFINE.ID.AckFightwbossBattleGround, PkgHelper.RESULT_OK, null);
        }
    }
}
