/*
 * Stand-in for the game's servers: two of the main window's event buttons. The turntable: its base
 * info (the prize of each of its eight slots, the prices of a spin and of ten, the prize pool, which
 * every spin made on the server raises), a spin or ten (for their diamonds; each lands on a slot, whose
 * prize goes to the bag; a role short of diamonds is refused) and the log of the prizes won. The
 * returning player's gifts: the role's returning state (its level band, end and the login rewards it
 * has earned), and the claim of an earned login reward, once (another is refused); the charge rewards
 * stay unearned, as billing answers unpaid.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class BackGiftState
    {
        public uint ActLevel { get; set; }
        public uint EndTime { get; set; }
        // The login rewards (BackLogin Turn) earned, and those taken.
        public List<uint> Earned { get; set; } = new List<uint>();
        public List<uint> Taken { get; set; } = new List<uint>();
    }

    public partial class Role
    {
        // The turntable's prizes the role has won (the log), and the role's returning state, null
        // while it is no returning player.
        public List<BagEntry> RouletteWins { get; set; } = new List<BagEntry>();
        public BackGiftState BackGift { get; set; }
    }

    public static class TurntableHandlers
    {
        public const uint Refused = 1;
        // The prize of slots 1-8: the mount's training item, as many as the slot's number.
        public const uint PrizeItem = 71001;
        public const uint Slots = 8;
        public const uint OncePrice = 20;
        public const uint TenPrice = 180;
        // The pool to start with, and what each spin adds to it.
        public const uint PoolBase = 1000;
        public const uint EachAdd = 8;
        // The back gift's statuses (TBackGift): earned, taken.
        const int Earned = 1;
        const int Taken = 2;
        const uint LoginGift = 1;

        static readonly Random sRandom = new Random();

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqRouletteBaseInfo, (conn, head, body) => BaseInfo(d, conn));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqRoulette, (conn, head, body) => Spin(d, conn, Dispatcher.Read<GSTReqRoulette>(body).type));
            d.Add(NET_ID_DEFINE.ID.ID_GSTReqRouletteLog, (conn, head, body) => RouletteLog(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqBackGift, (conn, head, body) => BackGift(conn));
            d.Add(NET_ID_DEFINE.ID.ReqOPBackAll, (conn, head, body) => TakeBackGift(d, conn, Dispatcher.Read<NGReqOPBackAll>(body)));
        }

        static uint Pool(Dispatcher d)
        {
            uint spins = 0;
            d.Store.FindAll(a => a.Role != null).ForEach(a => a.Role.RouletteWins.ForEach(w => spins++));
            return PoolBase + EachAdd * spins;
        }

        static void BaseInfo(Dispatcher d, Connection conn)
        {
            GSTAckRouletteBaseInfo ack = new GSTAckRouletteBaseInfo();
            for (uint slot = 1; slot <= Slots; slot++)
            {
                ack.prizelist.Add(new TRouletteBase { slotid = slot, itemid = (int)PrizeItem, count = (int)slot });
            }
            ack.unEachAdd = (int)EachAdd;
            ack.unOncePrice = (int)OncePrice;
            ack.unTenPrice = (int)TenPrice;
            ack.unPrizePool = (int)Pool(d);
            conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckRouletteBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>A spin (type 1) or ten (type 10): each lands on a slot at random, whose prize the role takes.</summary>
        static void Spin(Dispatcher d, Connection conn, byte type)
        {
            Role role = conn.Role;
            uint price = type == 10 ? TenPrice : OncePrice;
            if (role == null || (type != 1 && type != 10) || role.Diamond < price)
            {
                conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckRoulette, Refused, null);
                return;
            }
            GSTAckRoulette ack = new GSTAckRoulette();
            d.Store.Change(() =>
            {
                role.Diamond -= price;
                for (int i = 0; i < type; i++)
                {
                    uint slot = (uint)sRandom.Next(1, (int)Slots + 1);
                    ack.rewardList.Add(new PIDCOUNT { slot = slot, ic = new IdCount { id = PrizeItem, count = slot } });
                    role.RouletteWins.Add(new BagEntry { Tid = PrizeItem, Count = slot });
                    ShopHandlers.AddToBag(role, PrizeItem, (int)slot);
                }
            });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            ShopHandlers.SendBagChange(conn, role, PrizeItem);
            conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckRoulette, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>The prizes won on the server, a line each with its winner.</summary>
        static void RouletteLog(Dispatcher d, Connection conn)
        {
            GSTAckRouletteLog ack = new GSTAckRouletteLog();
            foreach (Account a in d.Store.FindAll(a => a.Role != null))
            {
                a.Role.RouletteWins.ForEach(w => ack.listinfo.Add(new TGlobalRouletteLog { szName = a.Role.Name, itemid = (int)w.Tid, count = (int)w.Count }));
            }
            conn.Send((int)NET_ID_DEFINE.ID.ID_GSTAckRouletteLog, PkgHelper.RESULT_OK, ack);
        }

        static void BackGift(Connection conn)
        {
            BackGiftState state = conn.Role != null ? conn.Role.BackGift : null;
            NGAckBackGift ack = new NGAckBackGift();
            if (state != null)
            {
                ack.actlevel = state.ActLevel;
                ack.endingtime = state.EndTime;
                state.Earned.ForEach(turn => ack.bglistlogin.Add(new TBackGift { ID = turn, status = state.Taken.Contains(turn) ? Taken : Earned }));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckBackGift, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>An earned login reward taken (type 1, the reward's Turn); any other claim is refused.</summary>
        static void TakeBackGift(Dispatcher d, Connection conn, NGReqOPBackAll req)
        {
            BackGiftState state = conn.Role != null ? conn.Role.BackGift : null;
            if (state == null || req.type != LoginGift || !state.Earned.Contains(req.npram) || state.Taken.Contains(req.npram))
            {
                conn.Send((int)NET_ID_DEFINE.ID.AckOPBackAll, Refused, null);
                return;
            }
            d.Store.Change(() => state.Taken.Add(req.npram));
            conn.Send((int)NET_ID_DEFINE.ID.AckOPBackAll, PkgHelper.RESULT_OK, new NGAckOPBackAll { type = req.type, npram = req.npram });
        }
    }
}
