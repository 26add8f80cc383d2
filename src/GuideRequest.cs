/*
 * Notification a screen sends once the guide is ready to go on (GuideProxy.ReadyForGuide has
 * run); GuideWnd takes the next step on it.
 */
public static class GuideRequest
{
    public const int RESPONSE_GUIDE = 1310729;
}
