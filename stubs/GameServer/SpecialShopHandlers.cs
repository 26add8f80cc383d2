/*
 * Stand-in for the game's servers: the shop window's refresh and buy-count reset, and the special shop.
 * The mystic shop's refresh (MallProxy.SendShopRefreshFrag, answered by AckRefreshShopList with the shop's
 * list) takes the diamonds of the role's next refresh (MysticshopRefreshCost rows, the last one's beyond
 * them). The reset of a shop's buy counts (MallProxy.SendResetShopBuyCount, for shops 3 to 7; an empty
 * AckResetShopBuyCount) takes the diamonds of the role's next reset there (ShopReset rows of the shop, the
 * last one's beyond them), up to ResetLimit resets (RoleBase 105), and makes the shop's goods whole again;
 * refused with GiftHandlers.ErrNoDiamond, whose description the client's error window shows, for want of
 * diamonds. The shop's list tells the refreshes or resets used (nMysteryFreeRefreshUsedCount).
 * The special shop (MallProxy.SendNGReqSpecialShopList, NGAckSpecialShopList): its goods below with their
 * diamond price and what is left to buy, the time it opened for the role (its first list; it stays open for
 * SpeBase 5's seconds) and the resets used. A purchase (SendNGReqSpecialShopping, NGAckSpecialShopping) buys
 * as the shop does (ShopHandlers.Purchase); a reset (SendNGReqSpecialShopReset, NGAckSpecialShopReset, the
 * list sent after it) takes the diamonds of the next SpeRefCost row and makes the goods whole again, refused
 * past the last row or for want of diamonds. Whatever changes is pushed after the answer: the diamonds in
 * GSNtyUpdateRoleInfo, a bought good's bag entry in NotifyBagItem.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public partial class Role
    {
        /// <summary>Refreshes (the mystic shop) or resets (the other shops, the special shop) used, by shop type.</summary>
        public Dictionary<uint, int> ShopResets { get; set; } = new Dictionary<uint, int>();
        public uint SpecialShopOpened { get; set; }
    }

    public static class SpecialShopHandlers
    {
        public const uint MysticShop = 2;
        public const uint SpecialShop = 2015;
        /// <summary>Resets a shop allows (RoleBase 105).</summary>
        public const int ResetLimit = 10;
        /// <summary>Diamonds of the mystic shop's refreshes (MysticshopRefreshCost rows 1, 2).</summary>
        static readonly uint[] RefreshCosts = { 10, 20 };
        /// <summary>Diamonds of a shop's buy-count resets (ShopReset rows of shops 3 to 7, reset 1 and 2).</summary>
        static readonly uint[] ResetCosts = { 20, 50 };
        /// <summary>Diamonds of the special shop's resets (SpeRefCost rows 1, 2), as many as it allows.</summary>
        static readonly uint[] SpecialResetCosts = { 20, 50 };

        /// <summary>The special shop's goods: item, diamond price, how many a role may buy until a reset.</summary>
        public static readonly ShopHandlers.Good[] SpecialGoods =
        {
            new ShopHandlers.Good { ShopType = SpecialShop, ItemID = 60001, Coin = ShopHandlers.CoinDiamond, Price = 5, Limit = 3 },
            new ShopHandlers.Good { ShopType = SpecialShop, ItemID = 60002, Coin = ShopHandlers.CoinDiamond, Price = 10, Limit = 1 },
        };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqRefreshShopList, (conn, head, body) => Refresh(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqResetShopBuyCount, (conn, head, body) => Reset(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqSpecialShopList, (conn, head, body) => SpecialList(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqSpecialShopping, (conn, head, body) => SpecialBuy(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqSpecialShopReset, (conn, head, body) => SpecialReset(d, conn));
        }

        public static int Resets(Role role, uint shopType)
        {
            int used;
            return role.ShopResets.TryGetValue(shopType, out used) ? used : 0;
        }

        /// <summary>
        /// Takes the diamonds of the shop's next reset (or refresh) and makes its goods whole again; false,
        /// and nothing taken, for want of diamonds.
        /// </summary>
        static bool TakeReset(Dispatcher d, Role role, uint shopType, uint[] costs)
        {
            int used = Resets(role, shopType);
            uint cost = costs[Math.Min(used, costs.Length - 1)];
            if (role.Diamond < cost)
            {
                return false;
            }
            d.Store.Change(() =>
            {
                role.Diamond -= cost;
                role.ShopResets[shopType] = used + 1;
                role.ShopBought.RemoveAll(b => b.ShopType == shopType);
            });
            return true;
        }

        static void Refresh(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqRefreshShopList req = Dispatcher.Read<NGReqRefreshShopList>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckRefreshShopList;
            if (req.nShopType != MysticShop || !TakeReset(d, role, MysticShop, RefreshCosts))
            {
                conn.Send(ackId, GiftHandlers.ErrNoDiamond, null);
                return;
            }
            conn.Send(ackId, PkgHelper.RESULT_OK, ShopHandlers.ShopData(role, MysticShop));
            ShopHandlers.SendCoins(conn, role, ShopHandlers.CoinDiamond);
        }

        static void Reset(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqResetShopBuyCount req = Dispatcher.Read<NGReqResetShopBuyCount>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckResetShopBuyCount;
            Log.Line(conn.Name, "   reset shop " + req.unShopType + ", " + Resets(role, req.unShopType) + " resets used, " + role.Diamond + " diamonds");
            if (req.unShopType < 3 || req.unShopType > 7 || Resets(role, req.unShopType) >= ResetLimit)
            {
                conn.Send(ackId, GiftHandlers.ErrTaken, null);
                return;
            }
            if (!TakeReset(d, role, req.unShopType, ResetCosts))
            {
                conn.Send(ackId, GiftHandlers.ErrNoDiamond, null);
                return;
            }
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
            ShopHandlers.SendCoins(conn, role, ShopHandlers.CoinDiamond);
        }

        static void SpecialList(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            if (role.SpecialShopOpened == 0)
            {
                d.Store.Change(() => role.SpecialShopOpened = PlayerStore.Now());
            }
            NGAckSpecialShopList ack = new NGAckSpecialShopList { unType = SpecialShop, unRemianTimestamp = role.SpecialShopOpened, unRemainRereshCount = (uint)Resets(role, SpecialShop) };
            foreach (ShopHandlers.Good g in SpecialGoods)
            {
                ack.ShopItemList.Add(new TSpecialShopping { unItemID = g.ItemID, nCostType = (int)g.Coin, nCostNum = (int)g.Price, nBuyCount = g.Limit - ShopHandlers.Bought(role, SpecialShop, g.ItemID) });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckSpecialShopList, PkgHelper.RESULT_OK, ack);
        }

        static void SpecialBuy(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSpecialShopping req = Dispatcher.Read<NGReqSpecialShopping>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckSpecialShopping;
            ShopHandlers.Good good = Array.Find(SpecialGoods, g => g.ItemID == req.unShopItemID);
            Log.Line(conn.Name, "   special shop buy " + req.unBuyCount + " x " + req.unShopItemID);
            uint refused = good == null || req.unBuyCount == 0 ? ShopHandlers.ErrUnknownGood : ShopHandlers.Purchase(d, role, good, req.unBuyCount);
            if (refused != 0)
            {
                conn.Send(ackId, refused, null);
                return;
            }
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckSpecialShopping { unType = SpecialShop, unShopItemID = good.ItemID, unBuyCount = req.unBuyCount });
            ShopHandlers.SendCoins(conn, role, good.Coin);
            ShopHandlers.SendBagChange(conn, role, good.ItemID);
        }

        static void SpecialReset(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckSpecialShopReset;
            if (Resets(role, SpecialShop) >= SpecialResetCosts.Length || !TakeReset(d, role, SpecialShop, SpecialResetCosts))
            {
                conn.Send(ackId, GiftHandlers.ErrNoDiamond, null);
                return;
            }
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckSpecialShopReset { unType = SpecialShop });
            ShopHandlers.SendCoins(conn, role, ShopHandlers.CoinDiamond);
            SpecialList(d, conn);
        }
    }
}
