/*
 * Notifications the magical box screen raises: a tip text for ErrorCodeWnd (1114117), the scene-loading fade of TopLoadingWnd (1245186), and the resource purchase window (raised by the client, id from 0x7E0001 up).
 */
public static class ViewID
{
    public const int ID_WND_BUY_RESOURCE = 0x7E013F;
    public const int ID_LOADING_TOP_WND = 1245186;
    public const int ID_WND_GENERAL_BUTTON_WND = 1114117;
}
