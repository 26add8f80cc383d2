/*
 * Notification ids under the names these files use: GuildPreDonateWnd, HRSceneWorldBossWndComponent, PlayerFirstWnd, VIPProxy.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotifyDefine
{
    public const int Tooltip = 1114117;
    public const int MSG_ROLL_ITEMSCOINS_GOT = 1114119;
    public const int MSG_WARN_INFO_SHOW = 1114117;
    public const int NG_ACK_ACT_LevelGiftRecord = (int)NET_ID_DEFINE.ID.AckLevelGiftRecord;
    public const int GET_VIP_GIT = (int)NET_ID_DEFINE.ID.AckGetVipGift;
    public const int GET_VIP_DAYGIT = (int)NET_ID_DEFINE.ID.AckGetVipDayGift;
    public const int GET_VIP_DATA_LIST = (int)NET_ID_DEFINE.ID.AckGetVipGiftList;
    public const int VIP_SHOP_ITEM_BUY = (int)NET_ID_DEFINE.ID.AckShopDataGet;
    public const int NG_ACK_ACT_GETGIFT = (int)NET_ID_DEFINE.ID.AckActGetGift;
    public const int NG_ACK_ACT_GIFTRECORD = (int)NET_ID_DEFINE.ID.AckActGiftRecord;
    public const int NG_ACK_PAY_OPEN = (int)NET_ID_DEFINE.ID.AckPayOpen;
    public const int NG_ACK_PAY_STATUS = (int)NET_ID_DEFINE.ID.AckPayStatus;
    public const int NG_ACK_ACT_PRESIGN = (int)NET_ID_DEFINE.ID.AckActPreSign;
    public const int SDK_CONCLUSIONPROCESSORDER_SUCCESS = 2097159; // the pay order answer as HRSceneVIPWndComponent posts it
    public const int SDK_CONCLUSIONPROCESSORDER_FAIL = 2097160;
    public const int NG_ACK_ACT_GET_LEVEL_GIF = (int)NET_ID_DEFINE.ID.AckGetLevelGift;
    public const int NG_ACK_ACT_LOGIN_PAY_SUM = (int)NET_ID_DEFINE.ID.AckLoginPaySum;
    public const int NG_ACK_GET_LOGIN_PAY_SUM_REWARD = (int)NET_ID_DEFINE.ID.AckGetLoginPaySumReward;
    public const int NG_ACK_ACT_FUND_STATUS = (int)NET_ID_DEFINE.ID.AckFundStatus;
    public const int NG_ACK_ACT_BUY_FUND = (int)NET_ID_DEFINE.ID.AckBuyFund;
    public const int NG_ACK_ACT_FUND_REWARD = (int)NET_ID_DEFINE.ID.AckGetFundReward;
    public const int NG_ACK_ACT_ONLINE_REWARD_BASE_INFO = (int)NET_ID_DEFINE.ID.AckOnlineRewardBaseInfo;
    public const int NG_ACK_GET_ONLINE_REWARD = (int)NET_ID_DEFINE.ID.AckGetOnlineReward;
    public const int NG_ACK_WARFAREBUYITEM = 0x7E008F;
    public const int SET_FLY_GIFT = 1114119; // the item fly-in ErrorCodeWnd plays
    public const int NG_ACK_ACT_LevelGiftRecordAll = 0x7E0091;
}
