/*
 * Stand-in for the game's servers: the sign-in record and redeem codes. The sign-in record the main
 * scene and the gift window ask for (VIPProxy.SendReqActGiftRecord, answered by NGAckActGiftRecord)
 * is built from the role's signed days: the days signed with their state, how many, today's day of
 * the month and the month's days; no month card is held (billing answers unpaid). A redeem code
 * (PlayerProxy.ReqActCode, NGAckActCode) is looked up in the server's own table of codes below: a
 * known code not yet used by the role gives its items into the bag once (the change pushed in
 * NotifyBagItem after the answer); an unknown code or one the role already used is refused with
 * its error code, whose description the client's error window shows (Errorcode rows). Whether codes
 * are taken (NGAckPayOpen's cdkystatus, which shows the player info window's redeem button) is pushed
 * once the role is in, as no client screen asks for it; recharge stays off (status 0).
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class SignedDay
    {
        public int Day { get; set; }
        public int Status { get; set; }
    }

    public partial class Role
    {
        public List<SignedDay> SignedDays { get; set; } = new List<SignedDay>();
        public List<string> UsedCodes { get; set; } = new List<string>();
    }

    public static class MallHandlers
    {
        public const uint ErrCodeUnknown = 0xD201;
        public const uint ErrCodeUsed = 0xD202;

        public class Code
        {
            public string Text;
            public uint Tid, Count;
        }

        /// <summary>The redeem codes: what each gives (item and count), once per role.</summary>
        public static readonly Code[] Codes =
        {
            new Code { Text = "WELCOME", Tid = 60001, Count = 2 },
            new Code { Text = "STAMINA", Tid = 60002, Count = 1 },
        };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqActGiftRecord, (conn, head, body) => GiftRecord(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqActCode, (conn, head, body) => Redeem(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqPayOpen, (conn, head, body) => SendPayOpen(conn));
        }

        public static void SendPayOpen(Connection conn)
        {
            NGAckPayOpen ack = new NGAckPayOpen { cdkystatus = Codes.Length > 0 ? 1u : 0u };
            conn.Send((int)NET_ID_DEFINE.ID.AckPayOpen, PkgHelper.RESULT_OK, ack);
        }

        static void GiftRecord(Connection conn, byte[] body)
        {
            NGReqActGiftRecord req = Dispatcher.Read<NGReqActGiftRecord>(body);
            Role role = conn.Account.Role;
            DateTime now = DateTime.Now;
            NGAckActGiftRecord ack = new NGAckActGiftRecord
            {
                type = req.type,
                sign_times = (uint)role.SignedDays.Count,
                Day = (uint)now.Day,
                Days = (uint)DateTime.DaysInMonth(now.Year, now.Month),
            };
            foreach (SignedDay s in role.SignedDays)
            {
                ack.sign.Add(new TRewardRecord { day = s.Day, status = s.Status });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckActGiftRecord, PkgHelper.RESULT_OK, ack);
        }

        static void Redeem(Connection conn, byte[] body)
        {
            NGReqActCode req = Dispatcher.Read<NGReqActCode>(body);
            Role role = conn.Account.Role;
            Code code = Array.Find(Codes, c => c.Text == req.code);
            if (code == null)
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckActCode, ErrCodeUnknown, new NGAckActCode());
                return;
            }
            if (role.UsedCodes.Contains(code.Text))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckActCode, ErrCodeUsed, new NGAckActCode());
                return;
            }
            role.UsedCodes.Add(code.Text);
            ShopHandlers.AddToBag(role, code.Tid, (int)code.Count);
            NGAckActCode ack = new NGAckActCode();
            ack.items.Add(new NGTCodeBackItem { tid = code.Tid, count = code.Count });
            conn.Send((int)NET_ID_DEFINE.ID.AckActCode, PkgHelper.RESULT_OK, ack);
            ShopHandlers.SendBagChange(conn, role, code.Tid);
        }
    }
}
