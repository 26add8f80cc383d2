/*
 * Ids of the peak arena and of the top-arena end screen. NOTIFY_COMMON_MSGBOX carries a tip text
 * for ErrorCodeWnd. PEAKEDNESS_FROM_INIT and NOTIFY_RACE1_RANK_INIT are also the session ids of
 * formation-list requests, so the answer tells which request it belongs to; the notifications
 * are raised by the client itself and take ids from 0x7E0001 up. The AUDIO_UI_ members are UI
 * sound ids (AudioConst).
 */
public static class GameConst
{
    public const int NOTIFY_COMMON_MSGBOX = 1114117;
    public const int PEAKEDNESS_FROM_INIT = 0x7E013C;
    public const int NOTIFY_RACE1_RANK_INIT = 0x7E013D;
    public const int PEAKEDNESS_ALTAR_PLAYERINFO = 0x7E013E;
    public const int AUDIO_UI_WIN = AudioConst.Audio_UI_700003;
    public const int AUDIO_UI_LOSE = AudioConst.Audio_UI_700006;
}
