/*
 * Stand-in for the game's servers: the player's own settings. Renaming the role (PlayerProxy.ReqModNick:
 * the first rename, while the role still has the name it was created with, is free; later ones take
 * diamonds), changing the portrait (PlayerProxy.ReqModPic), the push switches of the settings panel
 * (PlayerProxy.SendReqPushList / SengReqEnablePush: switch id and 1 on, 0 off; the list names every switch the
 * server keeps, ids from 1, as the settings panel reads it, each on until the player sets it; pushed at login too, as the
 * chat reads it), and the guide progress
 * buffer that GuideProxy reads and records under its key (ReqGetBuffByKey / ReqRecordBuffByKey).
 */
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>
        /// Buffers the client records by key (the guide's progress under GuideProxy's key).
        /// </summary>
        public Dictionary<uint, byte[]> KeyBuffs { get; set; } = new Dictionary<uint, byte[]>();

        /// <summary>
        /// Push switches the player has set, by switch id: 1 on, 0 off.
        /// </summary>
        public Dictionary<uint, uint> PushSwitches { get; set; } = new Dictionary<uint, uint>();
    }

    public static class PlayerHandlers
    {
        public const uint NotLoggedIn = 1;
        /// <summary>
        /// As LoginHandlers.CreateRoleNameEmpty: the code whose description the client shows for an empty name.
        /// </summary>
        public const uint NameEmpty = LoginHandlers.CreateRoleNameEmpty;
        public const uint NameTaken = 3;
        public const uint NotEnoughDiamond = 4;

        /// <summary>
        /// Price of a rename after the first (RoleNameBase row 6, ROLENAMEBASE_CHANGENAMEDIAMOND).
        /// </summary>
        public const uint RenameDiamond = 50;

        /// <summary>
        /// The push switches the server keeps: ids 1 to this count, each on until the player sets it.
        /// </summary>
        public const uint PushSwitchCount = 4;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqModNick, (conn, head, body) => ModNick(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqModPic, (conn, head, body) => ModPic(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqPushList, (conn, head, body) => PushList(conn));
            d.Add(NET_ID_DEFINE.ID.ReqEnablePush, (conn, head, body) => EnablePush(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetBuffByKey, (conn, head, body) => GetBuffByKey(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqRecordBuffByKey, (conn, head, body) => RecordBuffByKey(d, conn, body));
        }

        static void ModNick(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqModNick req = Dispatcher.Read<NGReqModNick>(body);
            string name = (req.name ?? string.Empty).Trim();
            Account account = conn.Account;
            Log.Line(conn.Name, "   rename to '" + name + "'");

            uint result = PkgHelper.RESULT_OK;
            bool first = account != null && account.Role != null && account.Role.Name == account.UserID.ToString();
            if (account == null || account.Role == null)
            {
                result = NotLoggedIn;
            }
            else if (name.Length == 0)
            {
                result = NameEmpty;
            }
            else if (d.Store.RoleNameTaken(name, account))
            {
                result = NameTaken;
            }
            else if (!first && account.Role.Diamond < RenameDiamond)
            {
                result = NotEnoughDiamond;
            }
            if (result != PkgHelper.RESULT_OK)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckModNick, result, null);
                return;
            }
            Role role = account.Role;
            d.Store.Change(() =>
            {
                role.Name = name;
                if (!first)
                {
                    role.Diamond -= RenameDiamond;
                }
            });
            if (!first)
            {
                Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckModNick, PkgHelper.RESULT_OK, new NGAckModNick { name = name });
        }

        static void ModPic(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqModPic req = Dispatcher.Read<NGReqModPic>(body);
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckModPic, NotLoggedIn, null);
                return;
            }
            Role role = account.Role;
            d.Store.Change(() => role.PicID = req.picID);
            conn.Send((int)NET_ID_DEFINE.ID.AckModPic, PkgHelper.RESULT_OK, new NGAckModPic { picID = req.picID });
        }

        internal static void PushList(Connection conn)
        {
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckPushList, NotLoggedIn, null);
                return;
            }
            NGAckPushList ack = new NGAckPushList();
            for (uint tid = 1; tid <= PushSwitchCount; tid++)
            {
                uint count;
                ack.items.Add(new NGTCodeBackItem { tid = tid, count = account.Role.PushSwitches.TryGetValue(tid, out count) ? count : 1 });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckPushList, PkgHelper.RESULT_OK, ack);
        }

        static void EnablePush(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqEnablePush req = Dispatcher.Read<NGReqEnablePush>(body);
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckEnablePush, NotLoggedIn, null);
                return;
            }
            Role role = account.Role;
            NGAckEnablePush ack = new NGAckEnablePush();
            d.Store.Change(() =>
            {
                foreach (NGTCodeBackItem item in req.items)
                {
                    role.PushSwitches[item.tid] = item.count;
                    ack.items.Add(new NGTCodeBackItem { tid = item.tid, count = item.count });
                }
            });
            conn.Send((int)NET_ID_DEFINE.ID.AckEnablePush, PkgHelper.RESULT_OK, ack);
        }

        static void GetBuffByKey(Connection conn, byte[] body)
        {
            NGReqAckKey req = Dispatcher.Read<NGReqAckKey>(body);
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckGetBuffByKey, NotLoggedIn, null);
                return;
            }
            byte[] buff;
            if (!account.Role.KeyBuffs.TryGetValue(req.key, out buff))
            {
                buff = new byte[0];
            }
            NGAckKeyBuff ack = new NGAckKeyBuff();
            ack.key = req.key;
            ack.buff = buff;
            conn.Send((int)NET_ID_DEFINE.ID.AckGetBuffByKey, PkgHelper.RESULT_OK, ack);
        }

        static void RecordBuffByKey(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqKeyBuff req = Dispatcher.Read<NGReqKeyBuff>(body);
            Account account = conn.Account;
            if (account == null || account.Role == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckRecordBuffByKey, NotLoggedIn, null);
                return;
            }
            Role role = account.Role;
            d.Store.Change(() => role.KeyBuffs[req.key] = req.buff ?? new byte[0]);
            conn.Send((int)NET_ID_DEFINE.ID.AckRecordBuffByKey, PkgHelper.RESULT_OK, null);
        }
    }
}
