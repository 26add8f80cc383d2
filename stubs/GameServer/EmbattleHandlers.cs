/*
 * Stand-in for the game's servers: the star tower's fight (GetStarProxy.SendAckGetStarFight, sent by
 * the formation window in tower mode) and its commit (GetStarProxy.SendAckGetStarCommitFight, sent by
 * the battle scene once the fight has played). The fight is given for a monster of the role's current
 * layer not yet beaten, with the heroes of the role the form names; it is resolved at once
 * (BattleResolver, as the arena and campaign fights are) against the monster's units, kept for the
 * role, and the answer's body is its battle report. The commit of that fight settles it and is
 * followed by the fight's result notice (as the campaign's submit sends it): a win beats the monster;
 * once every monster of the layer is beaten the role goes up a layer with its monsters open again.
 * Monster m of layer l is l * 10 + m (FightHandlers' star tower state); the later monster and layer,
 * the stronger.
 */
using System.Collections.Generic;
using SanGuo.Battle;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>
        /// The star tower fight given and not yet committed: its monster (0 for none) and whether it
        /// was won.
        /// </summary>
        public uint StarFightMonster { get; set; }
        public bool StarFightWon { get; set; }
    }

    public static class EmbattleHandlers
    {
        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqGetStarFight, (conn, head, body) => StarFight(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetStarCommitFight, (conn, head, body) => StarCommit(d, conn, body));
        }

        static List<FormationUnit> TowerMonsters(uint monsterID)
        {
            uint step = (monsterID / 10 - 1) * FightHandlers.StarMonstersPerLayer + monsterID % 10;
            List<FormationUnit> units = new List<FormationUnit>();
            units.Add(new FormationUnit { Tid = 301, Level = step, Hp = 200 + step * 200, Attack = 40 + step * 20, Speed = 25 });
            units.Add(new FormationUnit { Tid = 302, Level = step, Hp = 200 + step * 200, Attack = 40 + step * 20, Speed = 15 });
            return units;
        }

        static void StarFight(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetStarFight req = Dispatcher.Read<NGReqGetStarFight>(body);
            Role role = conn.Role;
            List<FormationUnit> heroes = HeroHandlers.Placed(role, req.Form);
            bool ofLayer = role != null && req.unLayer == role.StarLayer && req.unMonsterID / 10 == role.StarLayer
                && req.unMonsterID % 10 >= 1 && req.unMonsterID % 10 <= FightHandlers.StarMonstersPerLayer;
            if (!ofLayer || role.StarBeaten.Contains(req.unMonsterID) || heroes.Count == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetStarFight, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Report report = BattleResolver.Resolve(heroes, TowerMonsters(req.unMonsterID), false);
            bool win = report.matchs[0].result == Result.kWin;
            d.Store.Change(() =>
            {
                role.StarFightMonster = req.unMonsterID;
                role.StarFightWon = win;
            });
            Log.Line(conn.Name, "   star tower fight " + req.unLayer + "/" + req.unMonsterID + ": " + (win ? "won" : "lost"));
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarFight, PkgHelper.RESULT_OK, report);
        }

        /// <summary>
        /// The commit of the fight kept for the role settles it: a win beats its monster, and the last
        /// monster of the layer raises the role a layer.
        /// </summary>
        static void StarCommit(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetStarCommitFight req = Dispatcher.Read<NGReqGetStarCommitFight>(body);
            Role role = conn.Role;
            if (role == null || role.StarFightMonster == 0 || req.unMonsterID != role.StarFightMonster || req.unLayer != role.StarLayer)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetStarCommitFight, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            bool win = role.StarFightWon;
            d.Store.Change(() =>
            {
                role.StarFightMonster = 0;
                if (win)
                {
                    role.StarBeaten.Add(req.unMonsterID);
                    if (role.StarBeaten.FindAll(id => id / 10 == role.StarLayer).Count == FightHandlers.StarMonstersPerLayer)
                    {
                        role.StarLayer++;
                        role.StarBeaten.Clear();
                    }
                }
            });
            Log.Line(conn.Name, "   star tower commit " + req.unLayer + "/" + req.unMonsterID + ": layer " + role.StarLayer);
            conn.Send((int)NET_ID_DEFINE.ID.AckGetStarCommitFight, PkgHelper.RESULT_OK, null);
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBattleDrop, PkgHelper.RESULT_OK, new NGBattleNotify { battleType = (uint)SERVER_MODULE_ID.ID_MODULE_STAR_FIGHT });
        }
    }
}
