/*
 * Notification ids under the names these files use: GuideWnd.ClickGuide, MagicalBoxTenComp, UI_HeroFragmentData, UI_HeroRebirthWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotificationName
{
    public const int MSG_SCENE_LOADING_FADE_IN = 0x7E0059;
    public const int DIALOG_NEW = 1114117;
    public const int MSG_NOTITE_NOTIFICAION = 1114117;
}
