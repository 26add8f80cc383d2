/*
 * Notification ids of the bag screen. SHOW_TIPS_DIALOG carries a tip text for ErrorCodeWnd.
 */
public static class NotifyComm
{
    public static class Notifies
    {
        public const int SHOW_TIPS_DIALOG = 1114117;
    }
}
