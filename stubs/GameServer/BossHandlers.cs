/*
 * Stand-in for the game's servers: the barbarian invasion's map and fight awards, and the world
 * boss fight. The invasion is not under way (ActivityHandlers.InvadeStatus), so its map has the
 * castle standing whole with no waves on it; the fight award status gives the fights the role has
 * made in the invasion and the awards it took. A world boss fight takes one of the role's fights
 * left and is refused when none is left; its answer's body is the battle report resolved from the
 * heroes placed against the boss (the protocol holds no message for it), and its commit settles it:
 * the boss's hp (what all roles' damage leaves of it) and the role's damage grow by the damage the
 * report carries, and the result goes out as the battle notify the result window waits for.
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
        /// <summary>
        /// The damage the role has done to the world boss, and that of its fight given and not yet committed.
        /// </summary>
        public uint WorldBossDamage { get; set; }
        public uint? WorldBossFight { get; set; }
    }

    public static class BossHandlers
    {
        public const uint InvadeCastleHp = 10000;
        public const uint WorldBossHp = 1000000;
        // The world boss (WorldBoss 1's monster) as the fight stand-in reads it, but for its hp.
        const uint WorldBossMonster = 9001;
        const uint WorldBossAttack = 600;
        const uint WorldBossSpeed = 10;
        // The errno of a refused request.
        const uint Refused = 1;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqInvadeBasicInfo, (conn, head, body) => InvadeBasicInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqInvadeFightAwardStatus, (conn, head, body) => InvadeFightAwardStatus(conn));
            d.Add(NET_ID_DEFINE.ID.ReqFightwbossBattleGround, (conn, head, body) => WorldBossFight(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFightwbossBattleCommit, (conn, head, body) => WorldBossCommit(d, conn));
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
            List<FormationUnit> heroes = new List<FormationUnit>();
            foreach (uint id in req.form)
            {
                HeroState hero = id == 0 ? null : HeroHandlers.Heroes(role).Find(h => h.Tid == id);
                if (hero != null && !heroes.Exists(u => u.Tid == id))
                {
                    heroes.Add(HeroHandlers.Unit(hero));
                }
            }
            uint hp = WorldBossHpLeft(d.Store);
            if (role.WorldBossFights == 0 || heroes.Count == 0 || hp == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckFightwbossBattleGround, Refused, null);
                return;
            }
            FormationUnit boss = new FormationUnit { Tid = WorldBossMonster, Level = 1, Hp = hp, Attack = WorldBossAttack, Speed = WorldBossSpeed };
            SanGuo.Battle.Report report = BattleResolver.Resolve(heroes, new List<FormationUnit> { boss }, false);
            uint damage = 0;
            foreach (SanGuo.Battle.UnitStat stat in report.stats.stats)
            {
                if (report.matchs[0].forms[0].units.Contains(stat.unit))
                {
                    damage += stat.hurt_hp;
                }
            }
            Log.Line(conn.Name, "   world boss fight: " + damage + " damage");
            d.Store.Change(() =>
            {
                role.WorldBossFights--;
                role.WorldBossFight = damage;
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckFightwbossBattleGround, PkgHelper.RESULT_OK, report);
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
