/*
 * UI sound ids: the ID of a Sound table row, as AudioManager.PlayUIAudio takes it. 1001 is the
 * standard button click, 1002 the refusal/error sound, 700007 closing a panel, 700013 and 700014
 * the formation confirm and slot sounds, 1009/700003 and 1011/700006 the win and lose stingers;
 * the screens name them differently, and every name here stands for one of those rows.
 */
public static class AudioConst
{
    public const int Audio_UI_1001 = 1001;
    public const int Audio_UI_1009 = 1009;
    public const int Audio_UI_1011 = 1011;
    public const int Audio_UI_700003 = 700003;
    public const int Audio_UI_700006 = 700006;

    // Button click.
    public const int UI_STANDARD_CLICK = 1001;
    public const int UAT_NORMAL_CLICK = 1001;
    public const int BUTTON_CLICK = 1001;
    public const int BUTTON_CLICK_DEFAULT = 1001;
    public const int ButtonClick = 1001;
    public const int SFX_UI_button_click = 1001;
    public const int Button_Click_Below = 1001;
    public const int SOUND_TYPE_NORMAL = 1001;
    public const int UITAG_BTNCONFIRM = 1001;
    public const int UI_YES = 1001;
    public const int UI_CHOOSE = 1001;
    public const int UI_PACKAGE_SORT = 1001;
    public const int UI_MAIL_PICK_UP = 1001;
    public const int UI_TaskComplete = 1001;
    public const int SOUND_DIALOG_OPEN = 1001;
    public const int SOUND_GUILD_WAR = 1001;
    public const int kPanelPop = 1001;
    public const int SystemSoundNarrow = 1001;
    public const int UI30 = 1001;
    public const int UI_OPENING = 1001;
    public const int UI_WAITING = 1001;
    public const int UI_MAGICALBOXCHANGE = 1001;

    // Refusal or error.
    public const int UI_STANDARD_ERROR = 1002;
    public const int UAT_ERROR_WARNNING = 1002;
    public const int Error = 1002;
    public const int SFX_UI_button_null = 1002;
    public const int SOUND_DIALOG_ERROR = 1002;
    public const int UI_Equips_Compound_Unsuccess = 1002;
    public const int UI_TU_Back = 1002;

    // Level up.
    public const int Button_Lvup = 1007;
    public const int HeroGrade = 1007;
    public const int PlayerLvUp = 1007;

    // Closing or cancelling a panel.
    public const int UI_CLOSE_CLCIK = 700007;
    public const int BUTTON_CLOSE = 700007;
    public const int ButtonCanc = 700007;
    public const int kButtonCancel = 700007;
    public const int UI_GENERIC_CANCEL = 700007;
    public const int SOUND_DIALOG_CLOSE = 700007;
    public const int EUIAudioEvent_CloseWnd = 700007;

    // Formation: confirm, and a hero put in or taken from a slot.
    public const int UI_Back = 700013;
    public const int UI_TU_Over = 700013;
    public const int UI_TU_Select = 700014;
    public const int kSelectFormationLocation = 700014;

    // Battle result.
    public const int UITAG_PVP_BATTLE_WIN = 1009;
    public const int SOUND_PVPWin = 1009;
    public const int UITAG_PVP_BATTLE_LOSE = 1011;
}
