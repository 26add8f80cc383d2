/*
 * Notification id under the name ChatProxy uses for a popup tip text: the text goes to
 * ErrorCodeWnd (1114117), as the other tip senders do.
 */
namespace Com.Game.Module
{
    public static class UnityPopupText
    {
        public const int NAME = 1114117;
    }
}
