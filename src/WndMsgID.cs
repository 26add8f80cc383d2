/*
 * Notification ids under the names these files use: EqSkillComponent, EqSkillDragMove, SceneLoadWnd, SelectTreasureWnd ….
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class WndMsgID
{
    public const int ALERT_SYSTEM_MSG = 1114117;
    public const int WND_MSG_SCENELOADING_PROCCES = 0x7E00DE;
    public const int WND_MSG_HIDE_EQUIPUP_COMPLETE = 0x7E00DF;
    public const int WND_MSG_HIDE_TREASUREUP_COMPLETE = 0x7E00E0;
    public const int WND_MSG_SEVENTASK_REFRESH = 0x7E00E1;
    public const int WND_MSG_SEVENTASK_REFRESH_TROPHY = 0x7E00E2;
    public const int WND_MSG_SEVENTASK_REFRESHTASK = 0x7E00E3;
    public const int WND_MSG_SEVENTASK_REFRESHBAG = 0x7E00E4;
    public const int WND_MSG_GET_CURSKILL_COMPLETE = 0x7E00E5;
    public const int WND_MSG_GET_EQSKILL_COMPLETE = 0x7E00E6;
    public const int WND_MSG_EXCHANGE_SKILL_COMPLETE = 0x7E00E7;
    public const int WND_MSG_CLIENT_POP_TEXT = 1114117;
}
