/*
 * Stand-in for the game's servers: redeem codes, the exp shop (the sign-in record: GiftHandlers). A redeem code
 * (PlayerProxy.ReqActCode, NGAckActCode) is looked up in the server's own table of codes below: a
 * known code not yet used by the role gives its items into the bag once (the change pushed in
 * NotifyBagItem after the answer); an unknown code or one the role already used is refused with
 * its error code, whose description the client's error window shows (Errorcode rows). Whether codes
 * are taken (NGAckPayOpen's cdkystatus, which shows the player info window's redeem button) is pushed
 * once the role is in, as no client screen asks for it, with recharge open (status 1): the recharge
 * panel lists the pay items, whose orders the pay page makes (HttpPages) and billing leaves unpaid.
 * The VIP gift list (VIPProxy.SendVIPDatas, NGAckGetVitGiftListAck) answers each VIP level of the
 * shipped Vip rows with whether its free gift was taken and its pack bought and whether the day's gift is to
 * take (their claims and the pack: GiftHandlers).
 * The promotions (PromotionsProxy.SendReqGMTActiveList, NGAckGMTActiveList), pushed once the role is
 * in as well, list the promotion kinds (PromotionHandlers), the activity shop's event (40001) and the turntable's (10001), open
 * until a week after the server started, and the diamond lottery's (6001, which shows the main window's lottery button) and the
 * limited recruit's (7001) while the role's lottery runs;
 * the activity shop (ActiveShopProxy.SendReqShopInfo, NGAckActiveShopInfo) answers its goods below
 * with how many of each the role bought, and the event's time left; a purchase (ActiveShopProxy.SendReqShoping,
 * an empty AckActiveShopping) takes the good's diamonds times the count and gives the items into the bag (the
 * diamonds pushed in GSNtyUpdateRoleInfo, the bag entry in NotifyBagItem), refused beyond the good's limit.
 * The exp shop (SnowManProxy.SendReqExpShopInfo, NGAckExpShopInfo) answers the role's exp to spend and
 * how many of each good it bought; a purchase (SnowManProxy.SendReqExpShoping, answered with an empty
 * AckExpShoping) takes the good's exp cost times the count and gives the item into the bag (pushed in
 * NotifyBagItem after the answer), refused beyond the good's limit or the exp held. Its goods below
 * name the same items, costs and limits as the shipped Exchange rows.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class ExpShopBought
    {
        public uint ItemID { get; set; }
        public uint Count { get; set; }
    }

    public partial class Role
    {
        public List<string> UsedCodes { get; set; } = new List<string>();
        public List<ExpShopBought> ExpShopBought { get; set; } = new List<ExpShopBought>();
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

        public class ExpGood
        {
            public uint ItemID, Cost, Limit;
        }

        /// <summary>The exp shop's goods: item, exp it costs, how many a role may buy.</summary>
        public static readonly ExpGood[] ExpGoods =
        {
            new ExpGood { ItemID = 60002, Cost = 100, Limit = 5 },
            new ExpGood { ItemID = 60001, Cost = 50, Limit = 10 },
        };

        /// <summary>The VIP levels (the shipped Vip rows' levels 0 and 1).</summary>
        public const int VipLevels = 2;

        /// <summary>The activity shop's event and how long it runs from the server's start.</summary>
        public const uint ActiveShopEvent = 40001;
        public const uint ActiveShopSeconds = 7 * 86400;
        /// <summary>The diamond lottery's event.</summary>
        public const uint LotteryEvent = 6001;
        /// <summary>The limited recruit's and the turntable's events.</summary>
        public const uint LimitRecruitEvent = 7001;
        public const uint TurntableEvent = 10001;
        static readonly uint sStarted = PlayerStore.Now();

        public class ActiveGood
        {
            public uint ItemID, Price, PerRole;
        }

        /// <summary>The activity shop's goods: item, diamond price, how many a role may buy.</summary>
        public static readonly ActiveGood[] ActiveGoods =
        {
            new ActiveGood { ItemID = 60001, Price = 10, PerRole = 3 },
            new ActiveGood { ItemID = 60002, Price = 15, PerRole = 1 },
        };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqActCode, (conn, head, body) => Redeem(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqPayOpen, (conn, head, body) => SendPayOpen(conn));
            d.Add(NET_ID_DEFINE.ID.ReqExpShopInfo, (conn, head, body) => ExpShopInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqExpShoping, (conn, head, body) => ExpShopBuy(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetVipGiftList, (conn, head, body) => VipGiftList(conn));
            d.Add(NET_ID_DEFINE.ID.ReqGMTActiveList, (conn, head, body) => SendActiveList(conn));
            d.Add(NET_ID_DEFINE.ID.ReqActiveShopInfo, (conn, head, body) => ActiveShopInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqActiveShopping, (conn, head, body) => ActiveShopBuy(d, conn, body));
        }

        public static void SendPayOpen(Connection conn)
        {
            NGAckPayOpen ack = new NGAckPayOpen { status = 1, cdkystatus = Codes.Length > 0 ? 1u : 0u };
            conn.Send((int)NET_ID_DEFINE.ID.AckPayOpen, PkgHelper.RESULT_OK, ack);
        }

        static void VipGiftList(Connection conn)
        {
            Role role = conn.Role;
            NGAckGetVitGiftListAck ack = new NGAckGetVitGiftListAck { daygift = GiftHandlers.VipDayGiftTaken(role) ? (byte)0 : (byte)1 };
            for (int level = 0; level < VipLevels; level++)
            {
                ack.len.Add(new NGTGift { level = level, status = GiftHandlers.VipGiftStatus(role, level) });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGetVipGiftList, PkgHelper.RESULT_OK, ack);
        }

        /// <summary>Seconds the activity shop's event still runs.</summary>
        static uint ActiveShopLeft()
        {
            uint end = sStarted + ActiveShopSeconds;
            uint now = PlayerStore.Now();
            return now < end ? end - now : 0;
        }

        /// <summary>
        /// The events on now, each opened by the day (passday 1) for the seconds it has left (timetag 2):
        /// the promotion kinds, the activity shop's and the turntable's, the role's lottery and limited recruit.
        /// </summary>
        public static void SendActiveList(Connection conn)
        {
            NGAckGMTActiveList ack = new NGAckGMTActiveList();
            ack.Opactlist.Add(new TopActive { activeID = ActiveShopEvent, passday = 1, timetag = 2, timesec = ActiveShopLeft() });
            ack.Opactlist.Add(new TopActive { activeID = TurntableEvent, passday = 1, timetag = 2, timesec = ActiveShopLeft() });
            if (conn.Role != null)
            {
                ack.Opactlist.InsertRange(0, PromotionHandlers.Listed(conn.Role, ActiveShopLeft()));
                ack.Opactlist.Add(new TopActive { activeID = LotteryEvent, passday = 1, timetag = 2, timesec = (uint)Math.Max(EquipHandlers.LotteryRemain(conn.Role), 0) });
                ack.Opactlist.Add(new TopActive { activeID = LimitRecruitEvent, passday = 1, timetag = 2, timesec = (uint)Math.Max(EquipHandlers.LotteryRemain(conn.Role), 0) });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckGMTActiveList, PkgHelper.RESULT_OK, ack);
        }

        static void ActiveShopInfo(Connection conn)
        {
            NGAckActiveShopInfo ack = new NGAckActiveShopInfo { timeOutSeconds = ActiveShopLeft() };
            foreach (ActiveGood good in ActiveGoods)
            {
                ack.itemList.Add(new NGTActiveShop { itemID = good.ItemID, pricenow = (int)good.Price, perlimitnum = good.PerRole, personhadbuy = ShopHandlers.Bought(conn.Role, ActiveShopEvent, good.ItemID) });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckActiveShopInfo, PkgHelper.RESULT_OK, ack);
        }

        static void ActiveShopBuy(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqActiveShopping req = Dispatcher.Read<NGReqActiveShopping>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckActiveShopping;
            ActiveGood good = Array.Find(ActiveGoods, g => g.ItemID == req.itemID);
            Log.Line(conn.Name, "   activity shop buy " + req.itemCount + " x " + req.itemID);
            // Bought as the shop's goods are, kept under the event's id.
            uint refused = good == null || req.itemCount == 0 || ActiveShopLeft() == 0 ? ShopHandlers.ErrUnknownGood
                : ShopHandlers.Purchase(d, role, new ShopHandlers.Good { ShopType = ActiveShopEvent, ItemID = good.ItemID, Coin = ShopHandlers.CoinDiamond, Price = good.Price, Limit = good.PerRole }, req.itemCount);
            if (refused != 0)
            {
                conn.Send(ackId, refused, null);
                return;
            }
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
            ShopHandlers.SendCoins(conn, role, ShopHandlers.CoinDiamond);
            ShopHandlers.SendBagChange(conn, role, good.ItemID);
        }

        static void Redeem(Connection conn, byte[] body)
        {
            NGReqActCode req = Dispatcher.Read<NGReqActCode>(body);
            Role role = conn.Role;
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

        static void ExpShopInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckExpShopInfo ack = new NGAckExpShopInfo { curExp = role.Exp };
            foreach (ExpShopBought b in role.ExpShopBought)
            {
                ack.itemList.Add(new TExpShopItem { shopitemid = b.ItemID, hadbuycount = b.Count });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckExpShopInfo, PkgHelper.RESULT_OK, ack);
        }

        static void ExpShopBuy(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqExpShoping req = Dispatcher.Read<NGReqExpShoping>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckExpShoping;
            ExpGood good = Array.Find(ExpGoods, g => g.ItemID == req.unItemID);
            Log.Line(conn.Name, "   exp shop buy " + req.count + " x " + req.unItemID);
            if (good == null || req.count == 0)
            {
                conn.Send(ackId, ShopHandlers.ErrUnknownGood, null);
                return;
            }
            ExpShopBought bought = role.ExpShopBought.Find(x => x.ItemID == good.ItemID);
            if ((bought == null ? 0 : bought.Count) + req.count > good.Limit)
            {
                conn.Send(ackId, ShopHandlers.ErrLimitReached, null);
                return;
            }
            uint cost = good.Cost * req.count;
            if (role.Exp < cost)
            {
                conn.Send(ackId, ShopHandlers.ErrNotEnoughCoin, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Exp -= cost;
                if (bought == null)
                {
                    bought = new ExpShopBought { ItemID = good.ItemID };
                    role.ExpShopBought.Add(bought);
                }
                bought.Count += req.count;
                ShopHandlers.AddToBag(role, good.ItemID, (int)req.count);
            });
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
            ShopHandlers.SendBagChange(conn, role, good.ItemID);
        }
    }
}
