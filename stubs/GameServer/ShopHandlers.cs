/*
 * Stand-in for the game's servers: the shop and the bag. The shop's goods with what is left to buy and the
 * refreshes or resets the role used there (MallProxy.SendShopDatasItems, answered by NGAckShopData) and a purchase (MallProxy.SendShopingFrag,
 * NGAckShoping; a VIP level's pack: GiftHandlers), the bag (PlayerBagProxy.SendReqBagItems, NGAckBagList), using an item (PlayerBagProxy.SendUseItem,
 * NGAckUseItem) and selling items (RecyclingProxy.SendGetDayRecyclingDatas, answered with an empty
 * AckSellItem). Whatever a purchase, use or sale changes is pushed after the answer as the client
 * takes it: the changed currencies in GSNtyUpdateRoleInfo, the changed bag entries (count 0 for an
 * entry gone) in NotifyBagItem.
 * The server's own catalogue of goods and items is below; the shipped Shopitem (the mystic shop's: Mysticshop) and Item rows name
 * the same goods, prices, limits and effects. A purchase costs the price times the count in the
 * price's currency and is refused beyond what is left of the good's limit or the currency held; a
 * use takes the items and gives each item's effect in its currency; a sale takes the items and
 * gives each item's recycle price in silver. Recharging is not here: billing answers unpaid.
 */
using System;
using System.Collections.Generic;
using SanGuo.Protocol;

namespace GameServerStandIn
{
    public class BagEntry
    {
        public uint Tid { get; set; }
        public uint Count { get; set; }
    }

    public class ShopBought
    {
        public uint ShopType { get; set; }
        public uint ItemID { get; set; }
        public uint Count { get; set; }
    }

    public partial class Role
    {
        public List<BagEntry> Bag { get; set; } = new List<BagEntry>();
        public List<ShopBought> ShopBought { get; set; } = new List<ShopBought>();
    }

    public static class ShopHandlers
    {
        // Refusals (the client shows a nonzero result through its error-code notification).
        public const uint ErrUnknownGood = 1;
        public const uint ErrLimitReached = 2;
        public const uint ErrNotEnoughCoin = 3;
        public const uint ErrNotEnoughItems = 4;
        public const uint ErrCannotUse = 5;
        public const uint ErrCannotSell = 6;

        // Currencies by their coin id (the client's PlayerProxy.CoinType; the role attribute type
        // in GSNtyUpdateRoleInfo is the same number).
        public const uint CoinDiamond = 1;
        public const uint CoinSilver = 2;
        public const uint CoinStamina = 7;

        public class Good
        {
            public uint ShopType, ItemID, Coin, Price, Limit;
        }

        public class ItemRule
        {
            public uint Tid, UseCoin, UseValue, SellPrice;
        }

        /// <summary>Goods of the shops: shop type, item, currency, price, how many a role may buy.</summary>
        public static readonly Good[] Goods =
        {
            new Good { ShopType = 1, ItemID = 60001, Coin = CoinSilver, Price = 200, Limit = 5 },
            new Good { ShopType = 1, ItemID = 60002, Coin = CoinDiamond, Price = 20, Limit = 2 },
            new Good { ShopType = 3, ItemID = 60001, Coin = CoinSilver, Price = 100, Limit = 2 },
            new Good { ShopType = 2, ItemID = 60002, Coin = CoinDiamond, Price = 10, Limit = 1 },
            new Good { ShopType = 1, ItemID = 60005, Coin = CoinSilver, Price = 100, Limit = 10 },
        };

        /// <summary>Items: what one gives when used (currency, amount) and what one sells for in silver.</summary>
        public static readonly ItemRule[] Items =
        {
            new ItemRule { Tid = 60001, UseCoin = CoinSilver, UseValue = 100, SellPrice = 50 },
            new ItemRule { Tid = 60002, UseCoin = CoinStamina, UseValue = 10, SellPrice = 5 },
        };

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqGetShopList, (conn, head, body) => ShopList(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqShopDataGet, (conn, head, body) => Buy(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqBagItems, (conn, head, body) => BagList(conn));
            d.Add(NET_ID_DEFINE.ID.ReqBagUseItem, (conn, head, body) => UseItem(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqSellItem, (conn, head, body) => SellItems(d, conn, body));
        }

        public static uint Bought(Role role, uint shopType, uint itemID)
        {
            ShopBought b = role.ShopBought.Find(x => x.ShopType == shopType && x.ItemID == itemID);
            return b == null ? 0 : b.Count;
        }

        static void ShopList(Connection conn, byte[] body)
        {
            NGReqShopData req = Dispatcher.Read<NGReqShopData>(body);
            conn.Send((int)NET_ID_DEFINE.ID.AckGetShopList, PkgHelper.RESULT_OK, ShopData(conn.Role, req.nShopType));
        }

        /// <summary>A shop's goods with what is left to buy, and the refreshes or resets the role used there.</summary>
        public static NGAckShopData ShopData(Role role, uint shopType)
        {
            NGAckShopData ack = new NGAckShopData();
            ack.nShopType = shopType;
            ack.nMysteryFreeRefreshUsedCount = role == null ? 0 : SpecialShopHandlers.Resets(role, shopType);
            foreach (Good g in Goods)
            {
                if (g.ShopType == shopType)
                {
                    ack.unItemList.Add(new NGAckShopItems { unItemID = g.ItemID, nBuyCount = g.Limit - (role == null ? 0 : Bought(role, g.ShopType, g.ItemID)) });
                }
            }
            return ack;
        }

        static void Buy(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqShoping req = Dispatcher.Read<NGReqShoping>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckShopDataGet;
            Good good = Array.Find(Goods, g => g.ShopType == (uint)req.nShopType && g.ItemID == req.unItemID);
            Log.Line(conn.Name, "   buy " + req.nBuyCount + " x " + req.unItemID + " in shop " + req.nShopType);
            if (role != null && good == null && GiftHandlers.BuyVipPack(d, conn, req))
            {
                return;
            }
            if (role == null || good == null || req.nBuyCount <= 0)
            {
                conn.Send(ackId, ErrUnknownGood, null);
                return;
            }
            uint count = (uint)req.nBuyCount;
            uint refused = Purchase(d, role, good, count);
            if (refused != 0)
            {
                conn.Send(ackId, refused, null);
                return;
            }
            NGAckShoping ack = new NGAckShoping { nShopType = good.ShopType, unItemID = good.ItemID, nBuyCount = (int)count };
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
            SendCoins(conn, role, good.Coin);
            SendBagChange(conn, role, good.ItemID);
        }

        /// <summary>
        /// Buys the good: refused (the code returned) beyond what is left of its limit or the currency held;
        /// else takes the price times the count and puts the items in the bag (0 returned).
        /// </summary>
        public static uint Purchase(Dispatcher d, Role role, Good good, uint count)
        {
            if (Bought(role, good.ShopType, good.ItemID) + count > good.Limit)
            {
                return ErrLimitReached;
            }
            uint cost = good.Price * count;
            if (Coin(role, good.Coin) < cost)
            {
                return ErrNotEnoughCoin;
            }
            d.Store.Change(() =>
            {
                SetCoin(role, good.Coin, Coin(role, good.Coin) - cost);
                ShopBought b = role.ShopBought.Find(x => x.ShopType == good.ShopType && x.ItemID == good.ItemID);
                if (b == null)
                {
                    b = new ShopBought { ShopType = good.ShopType, ItemID = good.ItemID };
                    role.ShopBought.Add(b);
                }
                b.Count += count;
                AddToBag(role, good.ItemID, (int)count);
            });
            return 0;
        }

        static void BagList(Connection conn)
        {
            Role role = conn.Role;
            NGAckBagList ack = new NGAckBagList();
            if (role != null)
            {
                GemHandlers.GiveStarterGems(role);
                HeroGrowthHandlers.GiveStarterFrags(role);
                foreach (BagEntry e in role.Bag)
                {
                    ack.items.Add(new TPackItem { tid = e.Tid, count = e.Count });
                }
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckBagItems, PkgHelper.RESULT_OK, ack);
        }

        static void UseItem(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqUseItem req = Dispatcher.Read<NGReqUseItem>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckBagUseItem;
            ItemRule rule = Array.Find(Items, r => r.Tid == req.tid);
            Log.Line(conn.Name, "   use " + req.count + " x " + req.tid);
            if (role == null || rule == null || rule.UseValue == 0 || req.count == 0)
            {
                conn.Send(ackId, ErrCannotUse, null);
                return;
            }
            if (BagCount(role, req.tid) < req.count)
            {
                conn.Send(ackId, ErrNotEnoughItems, null);
                return;
            }
            uint gain = rule.UseValue * req.count;
            d.Store.Change(() =>
            {
                AddToBag(role, req.tid, -req.count);
                SetCoin(role, rule.UseCoin, Coin(role, rule.UseCoin) + gain);
            });
            NGAckUseItem ack = new NGAckUseItem();
            ack.coinDrops.Add(new NGTPVEDrop { tid = rule.UseCoin, count = gain });
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
            SendCoins(conn, role, rule.UseCoin);
            SendBagChange(conn, role, req.tid);
        }

        static void SellItems(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqSellItem req = Dispatcher.Read<NGReqSellItem>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckSellItem;
            if (role == null || req.len.Count == 0)
            {
                conn.Send(ackId, ErrCannotSell, null);
                return;
            }
            uint gain = 0;
            foreach (NGAckShopItems item in req.len)
            {
                ItemRule rule = Array.Find(Items, r => r.Tid == item.unItemID);
                Log.Line(conn.Name, "   sell " + item.nBuyCount + " x " + item.unItemID);
                if (rule == null || rule.SellPrice == 0 || item.nBuyCount == 0)
                {
                    conn.Send(ackId, ErrCannotSell, null);
                    return;
                }
                uint asked = 0;
                req.len.ForEach(x => { if (x.unItemID == item.unItemID) asked += x.nBuyCount; });
                if (BagCount(role, item.unItemID) < asked)
                {
                    conn.Send(ackId, ErrNotEnoughItems, null);
                    return;
                }
                gain += rule.SellPrice * item.nBuyCount;
            }
            d.Store.Change(() =>
            {
                foreach (NGAckShopItems item in req.len)
                {
                    AddToBag(role, item.unItemID, -(int)item.nBuyCount);
                }
                role.Silver += gain;
            });
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
            SendCoins(conn, role, CoinSilver);
            foreach (NGAckShopItems item in req.len)
            {
                SendBagChange(conn, role, item.unItemID);
            }
        }

        public static uint BagCount(Role role, uint tid)
        {
            BagEntry e = role.Bag.Find(x => x.Tid == tid);
            return e == null ? 0 : e.Count;
        }

        /// <summary>Adds (or, with a negative count, takes) items; an entry that reaches 0 leaves the bag.</summary>
        public static void AddToBag(Role role, uint tid, int count)
        {
            BagEntry e = role.Bag.Find(x => x.Tid == tid);
            if (e == null)
            {
                e = new BagEntry { Tid = tid };
                role.Bag.Add(e);
            }
            e.Count = (uint)(e.Count + count);
            if (e.Count == 0)
            {
                role.Bag.Remove(e);
            }
        }

        public static uint Coin(Role role, uint coin)
        {
            switch (coin)
            {
                case CoinDiamond: return role.Diamond;
                case CoinSilver: return role.Silver;
                case CoinStamina: return role.Stamina;
            }
            return 0;
        }

        static void SetCoin(Role role, uint coin, uint value)
        {
            switch (coin)
            {
                case CoinDiamond: role.Diamond = value; break;
                case CoinSilver: role.Silver = value; break;
                case CoinStamina: role.Stamina = value; break;
            }
        }

        public static void SendCoins(Connection conn, Role role, uint coin)
        {
            Dispatcher.SendRoleAttr(conn, (PlayerProxy.RoleAttrType)coin, Coin(role, coin));
        }

        public static void SendBagChange(Connection conn, Role role, uint tid)
        {
            NGAckBagList nty = new NGAckBagList();
            nty.items.Add(new TPackItem { tid = tid, count = BagCount(role, tid) });
            conn.Send((int)NET_ID_DEFINE.ID.NotifyBagItem, PkgHelper.RESULT_OK, nty);
        }
    }
}
