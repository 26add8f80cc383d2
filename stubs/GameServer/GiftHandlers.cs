/*
 * Stand-in for the game's servers: the VIP window's gifts, the sign-in window's record and gifts, the online
 * reward, the welfare and the bun.
 * The VIP window: the pay status (VIPProxy.SendReqPayStatus, NGAckPayStatus) lists no charge (billing answers
 * unpaid); the free gift of a VIP level (SendGetVIPDatas, AckGetVipGift) and the day's gift (SendGetDayVIPDatas,
 * AckGetVipDayGift) give their Dropbox items (VipGift rows FreeGiftID and DailyGiftID) into the bag, a level's
 * gift once, above the role's VIP level refused, the day's gift once a day; a second claim is refused with
 * ErrTaken, whose description the client's error window shows. The login pay sum (SendReqLoginPaySum,
 * NGAckLoginPaySum) lists no pay tier, nothing being paid, so its reward (SendReqGetLoginPaySumReward) is refused.
 * The sign-in window (PlayerGiftWnd): its record (SendReqActGiftRecord, NGAckActGiftRecord), for the month's
 * calendar (type 0): the days signed with their state, the signs the role may make (one a day, its days signed
 * before and its pre-signs), this month (the SignReward rows' Month) with today and its days, and the pre-signs
 * bought; for the login gifts (type 1): the days taken and the days since the role was made. A calendar day or
 * a login gift (SendReqActGetGift, AckActGetGift) gives SignItem, a day taken before or beyond the signs or days
 * reached refused; the pre-sign (SendReqActPreSign) takes the SignPay cost of the role's next one in diamonds;
 * the level gifts' record (SendReqLevelGiftRecord, NGAckActLevelGiftRecord: the LevelUpReward levels with their
 * state, 0 not reached, 1 to take, 2 taken, the days since the role was made and the day the level and the pay
 * gifts end, ActivityBase 5 and 6 days after it) and a level gift (SendReqGetLevelGift type 3, AckGetLevelGift:
 * the row's items, refused below its level or when taken); the fund (SendReqFundStatus, NGAckFundStatus: whether
 * bought, and each FundLevels level with its diamonds and state, 0 not reached, 1 to take, 2 taken), its
 * purchase (SendReqBuyFund: FundPrice diamonds, RoleBase 150, refused for want of them or bought before) and a
 * level's reward once bought and reached (SendReqGetFundReward). The level gifts' record and the fund's status
 * are also pushed once the role is in, as the main window shows its gifts button from them. The online reward
 * (SendReqOnlineRewardBaseInfo, NGAckOnlineRewardBaseInfo, also pushed once the role is in, as the main window
 * shows its button from it: the gears taken, the day the event ends (a week after the server started) and the time of the last claim, or of the
 * role's making) and its claim (SendReqGetOnlineReward: the ActiveReward row's
 * items once its Time has passed since the last claim). The VIP page's pack of a level (VIPProxy.SendShopingFrag,
 * a purchase in shop 1 of the Shopitem row whose Limit[1] is the level: its ShopItemID, a Dropbox, for its
 * CostValue in diamonds), answered with NGAckShoping: the Dropbox's items into the bag, once, refused above the
 * role's VIP level or bought before (ErrTaken) and for want of diamonds (ErrNoDiamond); the gift list tells it
 * bought (VipGiftStatus). The welfare (SendReqWareFareStatus, NGAckWareFareStatus: reached once what the
 * role recharged, WareFarePaid, comes to WareFareNeed, which billing leaving it unpaid never does; its
 * progress, the days left of the pay gifts' run and the diamonds it gives a day) and its reward
 * (SendReqWareFareReward, NGAckWareFareReward: the diamonds, once a day while it runs, refused unless reached).
 * The bun (SendReqGetBunState, NGAckGetBunState: whether the noon and the evening bun were eaten today, 1 eaten;
 * and SendReqGetBun: BunPower stamina in the hours of the one not yet eaten, refused outside them; the hours are
 * the client's, RoleBase 139 and 140, in the game's zone).
 * Whatever a gift gives is pushed after the answer: the bag entries in NotifyBagItem, diamonds and power in
 * GSNtyUpdateRoleInfo.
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
        /// <summary>The last day (yyyyMMdd) the role signed on its own day, and how many days it did.</summary>
        public uint SignedOn { get; set; }
        public int SignDays { get; set; }
        public List<int> VipGiftsTaken { get; set; } = new List<int>();
        public uint VipDayGiftDay { get; set; }
        public List<int> LoginGiftsTaken { get; set; } = new List<int>();
        public uint PreSigns { get; set; }
        public List<int> LevelGiftsTaken { get; set; } = new List<int>();
        public bool FundBought { get; set; }
        public List<int> FundTaken { get; set; } = new List<int>();
        public List<uint> OnlineGearsTaken { get; set; } = new List<uint>();
        public uint OnlineLast { get; set; }
        public uint BunNoonDay { get; set; }
        public uint BunEveningDay { get; set; }
        public List<int> VipPacksBought { get; set; } = new List<int>();
        /// <summary>What the role recharged (the welfare and the promotions' charge kinds read it; billing answers unpaid), and the day the welfare's reward was last taken.</summary>
        public uint WareFarePaid { get; set; }
        public uint WareFareDay { get; set; }
    }

    public static class GiftHandlers
    {
        /// <summary>A gift taken before, a day not yet come or a level not reached (Errorcode row 53776).</summary>
        public const uint ErrTaken = 0xD210;
        /// <summary>Diamonds short of the price (Errorcode row 53777).</summary>
        public const uint ErrNoDiamond = 0xD211;

        /// <summary>VIP levels' gifts (VipGift rows): the Dropbox items of the free and the daily gift.</summary>
        static readonly uint[][] VipFree = { new uint[] { 60002, 1 }, new uint[] { 60002, 2 } };
        static readonly uint[][] VipDaily = { new uint[] { 60001, 1, 60002, 1 }, new uint[] { 60001, 2, 60002, 1 } };
        /// <summary>The role's VIP level: 0, nothing being paid.</summary>
        public const int RoleVipLevel = 0;

        /// <summary>What a day's sign or login gift gives (LoginActReward rows' ItemReward).</summary>
        public const uint SignItem = 60001;
        /// <summary>The pre-signs' diamonds (SignPay rows 1, 2).</summary>
        static readonly uint[] PreSignCost = { 10, 20 };
        /// <summary>The level gifts (LevelUpReward rows of type 3): level, item, count.</summary>
        static readonly uint[][] LevelGifts = { new uint[] { 1, 60002, 1 }, new uint[] { 5, 60002, 2 } };
        /// <summary>The days the level gifts and the pay gifts run from the role's making (ActivityBase 5, 6).</summary>
        const int LevelGiftDays = 7, PayGiftDays = 7;
        /// <summary>The fund's price (RoleBase 150) and its levels with the diamonds each gives.</summary>
        public const uint FundPrice = 300;
        static readonly uint[][] FundLevels = { new uint[] { 15, 100 }, new uint[] { 20, 200 } };
        /// <summary>The online reward's gears (ActiveReward rows 1, 2): seconds after the last claim, item, count.</summary>
        static readonly uint[][] OnlineGears = { new uint[] { 0, 60001, 1 }, new uint[] { 600, 60002, 1 } };
        /// <summary>The online reward's last day (yyyyMMdd): a week after the server started.</summary>
        static readonly uint sOnlineEnds = uint.Parse(DateTime.Now.AddDays(7).ToString("yyyyMMdd"));
        /// <summary>The bun's stamina.</summary>
        public const uint BunPower = 30;
        /// <summary>
        /// The hours of the noon and the evening bun as the client reads them (RoleBase 139 and 140's Value:
        /// from, to, each with its hour before the colon), in the game's zone (GameEntry.timeZone, hours east
        /// of UTC), in which the client tells the hour of the server's time.
        /// </summary>
        public static readonly string[] BunTimes = { "12:00,16:00", "18:00,23:00" };
        const int GameTimeZone = 8;
        /// <summary>The VIP levels' packs (Shopitem rows 11, 12): the pack (ShopItemID), its diamonds, its Dropbox's items.</summary>
        static readonly uint[][] VipPacks = { new uint[] { 9001, 50, 60001, 1, 60002, 1 }, new uint[] { 9011, 50, 60001, 2, 60002, 1 } };
        /// <summary>The welfare: what the role recharges to reach it (the Pay row's Part) and the diamonds it gives a day.</summary>
        public const uint WareFareNeed = 6;
        const uint WareFareDiamonds = 60;

        public static void Register(Dispatcher d)
        {
            d.Add(NET_ID_DEFINE.ID.ReqPayStatus, (conn, head, body) => conn.Send((int)NET_ID_DEFINE.ID.AckPayStatus, PkgHelper.RESULT_OK, new NGAckPayStatus()));
            d.Add(NET_ID_DEFINE.ID.ReqGetVipGift, (conn, head, body) => VipGift(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqGetVipDayGift, (conn, head, body) => VipDayGift(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLoginPaySum, (conn, head, body) => conn.Send((int)NET_ID_DEFINE.ID.AckLoginPaySum, PkgHelper.RESULT_OK, new NGAckLoginPaySum()));
            d.Add(NET_ID_DEFINE.ID.ReqGetLoginPaySumReward, (conn, head, body) => conn.Send((int)NET_ID_DEFINE.ID.AckGetLoginPaySumReward, ErrTaken, null));
            d.Add(NET_ID_DEFINE.ID.ReqActGiftRecord, (conn, head, body) => GiftRecord(conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqActGetGift, (conn, head, body) => SignGift(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqActPreSign, (conn, head, body) => PreSign(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqLevelGiftRecord, (conn, head, body) => LevelGiftRecord(conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetLevelGift, (conn, head, body) => LevelGift(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqFundStatus, (conn, head, body) => FundStatus(conn));
            d.Add(NET_ID_DEFINE.ID.ReqBuyFund, (conn, head, body) => BuyFund(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetFundReward, (conn, head, body) => FundReward(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqOnlineRewardBaseInfo, (conn, head, body) => OnlineInfo(conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetOnlineReward, (conn, head, body) => OnlineReward(d, conn, body));
            d.Add(NET_ID_DEFINE.ID.ReqWareFareStatus, (conn, head, body) => WareFareStatus(conn));
            d.Add(NET_ID_DEFINE.ID.ReqWareFareReward, (conn, head, body) => WareFareReward(d, conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetBunState, (conn, head, body) => BunState(conn));
            d.Add(NET_ID_DEFINE.ID.ReqGetBun, (conn, head, body) => Bun(d, conn));
        }

        /// <summary>Today as yyyyMMdd.</summary>
        public static uint Today()
        {
            return uint.Parse(DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Gives the items (item, count pairs) and answers the claim: the answer, then the bag entries.
        /// </summary>
        static void Give(Dispatcher d, Connection conn, int ackId, object ack, uint[] items, Action change)
        {
            Role role = conn.Role;
            d.Store.Change(() =>
            {
                change();
                for (int i = 0; i + 1 < items.Length; i += 2)
                {
                    ShopHandlers.AddToBag(role, items[i], (int)items[i + 1]);
                }
            });
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
            for (int i = 0; i + 1 < items.Length; i += 2)
            {
                ShopHandlers.SendBagChange(conn, role, items[i]);
            }
        }

        static void VipGift(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetVipGift req = Dispatcher.Read<NGReqGetVipGift>(body);
            Role role = conn.Role;
            int level = (int)req.level;
            int ackId = (int)NET_ID_DEFINE.ID.AckGetVipGift;
            if (level >= VipFree.Length || level > RoleVipLevel || role.VipGiftsTaken.Contains(level))
            {
                conn.Send(ackId, ErrTaken, null);
                return;
            }
            Give(d, conn, ackId, null, VipFree[level], () => role.VipGiftsTaken.Add(level));
        }

        static void VipDayGift(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckGetVipDayGift;
            uint today = Today();
            Log.Line(conn.Name, "   VIP day gift, last taken " + role.VipDayGiftDay);
            if (role.VipDayGiftDay == today)
            {
                conn.Send(ackId, ErrTaken, null);
                return;
            }
            Give(d, conn, ackId, null, VipDaily[RoleVipLevel], () => role.VipDayGiftDay = today);
        }

        /// <summary>
        /// A level's state in the gift list: 0 nothing taken, 1 its free gift taken, 3 its pack bought, 2 both.
        /// </summary>
        public static int VipGiftStatus(Role role, int level)
        {
            bool free = role.VipGiftsTaken.Contains(level), pack = role.VipPacksBought.Contains(level);
            return free ? (pack ? 2 : 1) : (pack ? 3 : 0);
        }

        /// <summary>
        /// A VIP level's pack bought from the VIP page (a purchase in shop 1 of the pack): its diamonds taken and
        /// its items given. False for a purchase of anything else.
        /// </summary>
        public static bool BuyVipPack(Dispatcher d, Connection conn, NGReqShoping req)
        {
            int level = Array.FindIndex(VipPacks, p => p[0] == req.unItemID);
            if (req.nShopType != 1 || level < 0)
            {
                return false;
            }
            Role role = conn.Role;
            uint[] pack = VipPacks[level];
            int ackId = (int)NET_ID_DEFINE.ID.AckShopDataGet;
            bool taken = level > RoleVipLevel || role.VipPacksBought.Contains(level);
            if (taken || role.Diamond < pack[1])
            {
                conn.Send(ackId, taken ? ErrTaken : ErrNoDiamond, null);
                return true;
            }
            NGAckShoping ack = new NGAckShoping { nShopType = 1, unItemID = pack[0], nBuyCount = 1 };
            Give(d, conn, ackId, ack, pack[2..], () => { role.Diamond -= pack[1]; role.VipPacksBought.Add(level); });
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
            return true;
        }

        /// <summary>Whether the role took today's VIP gift (the gift list's daygift: 1 while it is to take).</summary>
        public static bool VipDayGiftTaken(Role role)
        {
            return role.VipDayGiftDay == Today();
        }

        /// <summary>The days since the role was made, from 1.</summary>
        static uint LoginDays(Role role)
        {
            return (PlayerStore.Now() - role.CreateTime) / 86400 + 1;
        }

        /// <summary>The calendar's signs the role may make: its days signed on, today's unless signed, its pre-signs.</summary>
        static int SignChances(Role role)
        {
            return role.SignDays + (role.SignedOn == Today() ? 0 : 1) + (int)role.PreSigns;
        }

        static void GiftRecord(Connection conn, byte[] body)
        {
            NGReqActGiftRecord req = Dispatcher.Read<NGReqActGiftRecord>(body);
            Role role = conn.Role;
            DateTime now = DateTime.Now;
            bool monthly = req.type == 0;
            NGAckActGiftRecord ack = new NGAckActGiftRecord
            {
                type = req.type,
                sign_times = monthly ? (uint)SignChances(role) : LoginDays(role),
                Day = (uint)now.Day,
                Mon = (uint)now.Month,
                Days = (uint)DateTime.DaysInMonth(now.Year, now.Month),
                qian = role.PreSigns,
            };
            if (monthly)
            {
                role.SignedDays.ForEach(s => ack.sign.Add(new TRewardRecord { day = s.Day, status = s.Status }));
            }
            else
            {
                role.LoginGiftsTaken.ForEach(day => ack.sign.Add(new TRewardRecord { day = day, status = 1 }));
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckActGiftRecord, PkgHelper.RESULT_OK, ack);
        }

        static void SignGift(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqActGetGift req = Dispatcher.Read<NGReqActGetGift>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckActGetGift;
            int day = req.day;
            List<int> login = role.LoginGiftsTaken;
            bool monthly = req.type == 0;
            bool taken = monthly ? role.SignedDays.Exists(s => s.Day == day) || role.SignedDays.Count >= SignChances(role) : login.Contains(day);
            int reached = monthly ? SignChances(role) : (int)LoginDays(role);
            if (taken || day < 1 || day > reached)
            {
                conn.Send(ackId, ErrTaken, null);
                return;
            }
            Give(d, conn, ackId, null, new[] { SignItem, 1u }, () =>
            {
                if (!monthly)
                {
                    login.Add(day);
                    return;
                }
                role.SignedDays.Add(new SignedDay { Day = day, Status = 1 });
                if (role.SignedOn != Today())
                {
                    role.SignedOn = Today();
                    role.SignDays++;
                }
            });
        }

        static void PreSign(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckActPreSign;
            if (role.PreSigns >= PreSignCost.Length || role.Diamond < PreSignCost[role.PreSigns])
            {
                conn.Send(ackId, ErrNoDiamond, null);
                return;
            }
            d.Store.Change(() => { role.Diamond -= PreSignCost[role.PreSigns]; role.PreSigns++; });
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
        }

        /// <summary>The role's making day plus the days, as yyyyMMdd.</summary>
        static uint MadePlus(Role role, int days)
        {
            return uint.Parse(DateTimeOffset.FromUnixTimeSeconds(role.CreateTime).LocalDateTime.AddDays(days).ToString("yyyyMMdd"));
        }

        static void LevelGiftRecord(Connection conn)
        {
            Role role = conn.Role;
            NGAckActLevelGiftRecord ack = new NGAckActLevelGiftRecord { nowday = LoginDays(role), endtoday = MadePlus(role, LevelGiftDays), endtoday1 = MadePlus(role, PayGiftDays) };
            foreach (uint[] gift in LevelGifts)
            {
                ack.lgrecord.Add(new levelgift { level = gift[0], status = role.LevelGiftsTaken.Contains((int)gift[0]) ? 2u : role.Level >= gift[0] ? 1u : 0u });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckLevelGiftRecord, PkgHelper.RESULT_OK, ack);
        }

        static void LevelGift(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqActGetLevelGift req = Dispatcher.Read<NGReqActGetLevelGift>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckGetLevelGift;
            uint[] gift = Array.Find(LevelGifts, g => g[0] == req.Index);
            if (req.type != 3 || gift == null || role.Level < gift[0] || role.LevelGiftsTaken.Contains((int)gift[0]))
            {
                conn.Send(ackId, ErrTaken, null);
                return;
            }
            Give(d, conn, ackId, null, new[] { gift[1], gift[2] }, () => role.LevelGiftsTaken.Add((int)gift[0]));
        }

        static void FundStatus(Connection conn)
        {
            Role role = conn.Role;
            NGAckFundStatus ack = new NGAckFundStatus { status = role.FundBought ? 1u : 0u };
            foreach (uint[] level in FundLevels)
            {
                STFundReward reward = new STFundReward { level = (int)level[0], status = role.FundTaken.Contains((int)level[0]) ? 2 : role.Level >= level[0] ? 1 : 0 };
                reward.rewards.Add(new IdCount { id = ShopHandlers.CoinDiamond, count = level[1] });
                ack.rewards.Add(reward);
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckFundStatus, PkgHelper.RESULT_OK, ack);
        }

        static void BuyFund(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckBuyFund;
            if (role.FundBought || role.Diamond < FundPrice)
            {
                conn.Send(ackId, role.FundBought ? ErrTaken : ErrNoDiamond, null);
                return;
            }
            d.Store.Change(() => { role.Diamond -= FundPrice; role.FundBought = true; });
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
        }

        static void FundReward(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetFundReward req = Dispatcher.Read<NGReqGetFundReward>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckGetFundReward;
            uint[] level = Array.Find(FundLevels, l => l[0] == req.level);
            if (!role.FundBought || level == null || role.Level < level[0] || role.FundTaken.Contains((int)level[0]))
            {
                conn.Send(ackId, ErrTaken, null);
                return;
            }
            d.Store.Change(() => { role.Diamond += level[1]; role.FundTaken.Add((int)level[0]); });
            conn.Send(ackId, PkgHelper.RESULT_OK, null);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
        }

        /// <summary>The days the pay gifts still run (PayGiftDays from the role's making), today counted.</summary>
        static int PayGiftDaysLeft(Role role)
        {
            return Math.Max(0, PayGiftDays + 1 - (int)LoginDays(role));
        }

        static void WareFareStatus(Connection conn)
        {
            Role role = conn.Role;
            NGAckWareFareStatus ack = new NGAckWareFareStatus
            {
                status = role.WareFarePaid >= WareFareNeed ? 1u : 0u,
                rewardStatus = role.WareFareDay == Today() ? 1u : 0u,
                current = (int)role.WareFarePaid,
                need = (int)WareFareNeed,
                leftDays = PayGiftDaysLeft(role),
            };
            ack.items.Add(new IdCount { id = ShopHandlers.CoinDiamond, count = WareFareDiamonds });
            conn.Send((int)NET_ID_DEFINE.ID.AckWareFareStatus, PkgHelper.RESULT_OK, ack);
        }

        static void WareFareReward(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckWareFareReward;
            uint today = Today();
            if (role.WareFarePaid < WareFareNeed || role.WareFareDay == today || PayGiftDaysLeft(role) == 0)
            {
                conn.Send(ackId, ErrTaken, null);
                return;
            }
            NGAckWareFareReward ack = new NGAckWareFareReward();
            ack.items.Add(new IdCount { id = ShopHandlers.CoinDiamond, count = WareFareDiamonds });
            d.Store.Change(() => { role.Diamond += WareFareDiamonds; role.WareFareDay = today; });
            conn.Send(ackId, PkgHelper.RESULT_OK, ack);
            Dispatcher.SendRoleAttr(conn, PlayerProxy.RoleAttrType.RA_DIAMOND, role.Diamond);
        }

        /// <summary>When the role last took an online reward, or was made.</summary>
        static uint OnlineLast(Role role)
        {
            return role.OnlineLast != 0 ? role.OnlineLast : role.CreateTime;
        }

        /// <summary>The states the main window shows its gift buttons from, pushed once the role is in.</summary>
        public static void SendAtLogin(Connection conn)
        {
            LevelGiftRecord(conn);
            FundStatus(conn);
            OnlineInfo(conn);
        }

        static void OnlineInfo(Connection conn)
        {
            Role role = conn.Role;
            NGAckOnlineRewardBaseInfo ack = new NGAckOnlineRewardBaseInfo { unRemianTimeOutSec = sOnlineEnds, unGetLastTime = OnlineLast(role) };
            foreach (uint gear in role.OnlineGearsTaken)
            {
                ack.RecordList.Add(new TOnlineRewardRecord { unTimeSecondsGear = gear, unStatus = 2 });
            }
            conn.Send((int)NET_ID_DEFINE.ID.AckOnlineRewardBaseInfo, PkgHelper.RESULT_OK, ack);
        }

        static void OnlineReward(Dispatcher d, Connection conn, byte[] body)
        {
            NGReqGetOnlineReward req = Dispatcher.Read<NGReqGetOnlineReward>(body);
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckGetOnlineReward;
            // The gear the client asks for is the ActiveReward row's ID, from 1.
            uint[] gear = req.unGearID >= 1 && req.unGearID <= OnlineGears.Length ? OnlineGears[req.unGearID - 1] : null;
            uint now = PlayerStore.Now();
            if (gear == null || role.OnlineGearsTaken.Contains(gear[0]) || now < OnlineLast(role) + gear[0])
            {
                conn.Send(ackId, ErrTaken, null);
                return;
            }
            Give(d, conn, ackId, null, new[] { gear[1], gear[2] }, () => { role.OnlineGearsTaken.Add(gear[0]); role.OnlineLast = now; });
        }

        /// <summary>The bun of this hour (0 noon, 1 evening), or -1 outside their hours.</summary>
        static int BunNow()
        {
            int hour = DateTime.UtcNow.AddHours(GameTimeZone).Hour;
            return Array.FindIndex(BunTimes, t =>
            {
                string[] span = t.Split(',');
                return hour >= int.Parse(span[0].Split(':')[0]) && hour < int.Parse(span[1].Split(':')[0]);
            });
        }

        static void BunState(Connection conn)
        {
            Role role = conn.Role;
            uint today = Today();
            NGAckGetBunState ack = new NGAckGetBunState { bunStateAM = role.BunNoonDay == today ? 1u : 0u, bunStatePM = role.BunEveningDay == today ? 1u : 0u };
            conn.Send((int)NET_ID_DEFINE.ID.AckGetBunState, PkgHelper.RESULT_OK, ack);
        }

        static void Bun(Dispatcher d, Connection conn)
        {
            Role role = conn.Role;
            int ackId = (int)NET_ID_DEFINE.ID.AckGetBun;
            int bun = BunNow();
            uint today = Today();
            if (bun < 0 || (bun == 0 ? role.BunNoonDay : role.BunEveningDay) == today)
            {
                conn.Send(ackId, ErrTaken, null);
                return;
            }
            d.Store.Change(() =>
            {
                role.Power += BunPower;
                if (bun == 0)
                {
                    role.BunNoonDay = today;
                }
                else
                {
                    role.BunEveningDay = today;
                }
            });
            conn.Send(ackId, PkgHelper.RESULT_OK, new NGAckGetBun { power = (int)role.Power });
        }
    }
}
