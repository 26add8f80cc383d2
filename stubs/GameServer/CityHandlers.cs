/*
 * Stand-in for the game's servers: the other players of the main city. The client joins the module of the
 * city character it stands nearest (ReqJoinModule) and leaves the one before (ReqLeaveModule), neither
 * answered; the role keeps the module it is in. A module's persons (ReqPullModulePersons) are the other
 * roles in that module, the offline persons (ReqPullOfflinePersons) the other roles in none, as many as
 * asked, each with its name and main role's model.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>The city module (NPC id) the role is in, 0 for none.</summary>
        public uint Module { get; set; }
    }

    public static class CityHandlers
    {
        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqJoinModule, (conn, head, body) => Move(d, conn, Dispatcher.Read<NGReqJoinModule>(body).module));
            d.Add(NET_ID_DEFINE.ID.ReqLeaveModule, (conn, head, body) =>
            {
                if (conn.Role.Module == Dispatcher.Read<NGReqLeaveModule>(body).module)
                {
                    Move(d, conn, 0);
                }
            });
            d.Add(NET_ID_DEFINE.ID.ReqPullModulePersons, (conn, head, body) => ModulePersons(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqPullOfflinePersons, (conn, head, body) => OfflinePersons(d, conn, body));
        }

        static void Move(Dispatcher d, Connection conn, uint module)
        {
            d.Store.Change(() => conn.Role.Module = module);
            Log.Line(conn.Name, "   in city module " + module);
        }

        /// <summary>Up to count other roles in the module.</summary>
        static List<PersonInfo> Persons(Dispatcher d, Connection conn, uint module, uint count)
        {
            uint self = conn.Account.UserID;
            List<Account> found = d.Store.FindAll(a => a.Role != null && a.UserID != self && a.Role.Module == module);
            return found.GetRange(0, Math.Min(found.Count, (int)count)).ConvertAll(a => new PersonInfo { uid = a.UserID, name = a.Role.Name, modelid = (int)a.Role.SelectID });
        }

        static void ModulePersons(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqPullModulePersons req = Dispatcher.Read<NGReqPullModulePersons>(body);
            NGAckPullModulePersons ack = new NGAckPullModulePersons { module = req.module, count = req.count };
            ack.PersonInfolist.AddRange(Persons(d, conn, req.module, req.count));
            conn.Send((int)NET_ID_DEFINE.ID.AckPullModulePersons, PkgHelper.RESULT_OK, ack);
        }

        static void OfflinePersons(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqPullOfflinePersons req = Dispatcher.Read<NGReqPullOfflinePersons>(body);
            NGAckPullOfflinePersons ack = new NGAckPullOfflinePersons();
            ack.PersonInfolist.AddRange(Persons(d, conn, 0, req.count));
            conn.Send((int)NET_ID_DEFINE.ID.AckPullOfflinePersons, PkgHelper.RESULT_OK, ack);
        }
    }
}
