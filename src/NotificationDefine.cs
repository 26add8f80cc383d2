/*
 * Notification ids under the names these files use: MainSceneWnd, ModuleJumpManager, PlayerRPGWnd, PrizeMailItemComponent.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * PlayerRPGWnd's update takes the id ChatProxy raises once the shown player's role info is in (PlayerProxy
 * raises it after the role's own values change too). GSOtherInfoSync is the id MallProxy raises once a city module's persons
 * are in (AckPullModulePersons). A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotificationDefine
{
    public const int GSNtyLoginInitInfo = (int)NET_ID_DEFINE.ID.GSNtyLoginInitInfo;
    public const int GSOtherInfoSync = (int)NET_ID_DEFINE.ID.AckPullModulePersons;
    public const int CLIENT_ERROR_CODE = 1114117;
    public const int SHOW_SHOPPING_MAIN_WND = 0x7E0057;
    public const int SHOW_ERRORCODE_UI = 1114117;
    public const int NOTE_MESSAGE_LOGIN_ROLEATTRUPDATE = SanGuo.Protocol.SendMsgID.LGTELLCHATUC_OP_GET_CHATUC_ROLEINFO;
    public const int PLAY_ADD_ITEM_COIN_ANIM = 1114119;
    public const int NOTE_UI_SHOW_ERRER_CODE_MSG = 1114117;
}
