/*
 * Stand-in for the game's servers: the top arena's match list (TopArenaProxy.SendReqTopArenaTarget:
 * the ranks just above the role's top arena rank, each held by the player of that rank or by
 * defenders whose role id is the rank itself) and the show info and formations of asked roles
 * (ReqRoleFormsInfo, sent by TopArenaProxy.SendReqFormsInfoList among others), one formation per
 * asked form id.
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public static class TopArenaHandlers
    {
        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.TopArenaReqTarget, (conn, head, body) => Target(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRoleFormsInfo, (conn, head, body) => FormsInfo(d, conn, body));
        }

        static Account RankHolder(Dispatcher d, uint rank)
        {
            List<Account> holders = d.Store.FindAll(a => a.Role != null && a.Role.TopArenaRank == rank);
            return holders.Count > 0 ? holders[0] : null;
        }

        static void Target(Dispatcher d, Connection conn, byte[] body)
        {
            NGTopArenaReqTarget req = Dispatcher.Read<NGTopArenaReqTarget>(body);
            Account account = conn.Account;
            if (account == null || account.Role == null || account.Role.TopArenaRank == 0)
            {
                conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckTarget, (uint)ERR_NO.ErrBattleListMiss, null);
                return;
            }
            Role role = account.Role;
            NGTopArenaAckTarget ack = new NGTopArenaAckTarget();
            ack.byUpgradeFight = req.byUpgradeFight;
            ack.byFightType = FightHandlers.TopArenaFirstFightType;
            uint targets = FightHandlers.ArenaTargets;
            for (uint rank = role.TopArenaRank > targets ? role.TopArenaRank - targets : 1; rank < role.TopArenaRank; rank++)
            {
                Account holder = RankHolder(d, rank);
                ack.vecTargetList.Add(new TopArenaTargetInfo { dwRank = rank, dwUserId = holder != null ? holder.UserID : rank });
            }
            Log.Line(conn.Name, "   top arena rank " + role.TopArenaRank + ", " + ack.vecTargetList.Count + " targets");
            conn.Send((int)NET_ID_DEFINE.ID.TopArenaAckTarget, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>
        /// Show info of each asked role and, unless only that is asked, its formation under each
        /// asked form id: a player's formation, or the defenders of the rank a role id below the
        /// first user id stands for.
        /// </summary>
        static void FormsInfo(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRoleFormsInfo req = Dispatcher.Read<NGReqRoleFormsInfo>(body);
            NGAckRoleFormsInfo ack = new NGAckRoleFormsInfo();
            ack.dwSessionId = req.dwSessionId;
            foreach (RoleFormReqForms asked in req.vecUserId)
            {
                ShowInfoWithFormsList info = new ShowInfoWithFormsList();
                info.dwUserId = asked.dwUserId;
                info.showInfo = new RoleShowInfo();
                info.showInfo.roleId = asked.dwUserId;
                List<FormationUnit> units;
                Account account = d.Store.FindByUserID(asked.dwUserId);
                if (account != null && account.Role != null)
                {
                    info.showInfo.roleName = account.Role.Name;
                    info.showInfo.level = account.Role.Level;
                    units = account.Role.Formation;
                }
                else if (asked.dwUserId < PlayerStore.FirstUserID)
                {
                    info.showInfo.level = 1;
                    units = FightHandlers.ArenaDefenders(asked.dwUserId);
                }
                else
                {
                    continue;
                }
                if (req.byShowInfoOnly == 0)
                {
                    foreach (uint formId in asked.vecForms)
                    {
                        RoleFormInfoWithPowerStar form = new RoleFormInfoWithPowerStar();
                        form.dwFormId = formId;
                        foreach (FormationUnit u in units)
                        {
                            form.heros.Add(new HeroShowInfo { tid = u.Tid, level = (int)u.Level });
                        }
                        info.vecFormDetial.Add(form);
                    }
                }
                ack.vecShowInfoWithForms.Add(info);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckRoleFormsInfo, PkgHelper.RESULT_OK, ack);
        }
    }
}
