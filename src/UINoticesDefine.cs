/*
 * Notification ids under the names these files use: PlayerRecyclingWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class UINoticesDefine
{
    // An item sale answered (RecyclingProxy passes AckSellItem on as ProtoIDs.SC_SHOP_SELL).
    public const int GoToReCyclingUI = (int)NET_ID_DEFINE.ID.AckSellItem;
    public const int BackRecyclingforNew = 0x7E00D1;
    public const int RefreshPlayerGOLDUI = 0x7E00D2;
    // A sale refused (RecyclingProxy sends NotifyID.RECYCLING_FAIL).
    public const int ReRefreshRecyclingUI = NotifyID.RECYCLING_FAIL;
}
