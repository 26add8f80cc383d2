/*
 * Notifications FriendProxy raises; TlsTop carries a tip text for ErrorCodeWnd.
 */
public static class TipLayerState
{
    public const int TlsTop = 1114117;
}
