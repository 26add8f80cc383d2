/*
 * Notification ids that the proxies raise under the CALNEREN namespace. A tip text goes to
 * ErrorCodeWnd under its command id.
 */
namespace CALNEREN
{

public static class NotifierID
{
	public const int SHOW_DISCONNECT_TIPS = ErrorCodeWnd.ErrorCodeWndCmd;
}

}
