/*
 * Notification ids under the names these files use: PVESweepDropWndComponent.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class GameEvent
{
    public const int UI_CHAPTERSCENE_SET_BACK_BTN_CLICKABLE = 0x7E003C;
    public const int PVE_SWEEP_DIRECT = 0x7E003D;
    public const int PVE_SWEEP_BACK = 0x7E0040;
    public const int PVE_CHAPTERSCENE_EXP_CHANGE = 0x7E003E;
    public const int UI_OPEN_TOPLOADING = 0x7E003F;
}
