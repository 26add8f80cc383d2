/*
 * Notification ids under the names these files use: HeroArtifactWnd, HeroAwakeWnd, HeroFragConvertWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class CEvent
{
    public const int Open_Artifact = 0x7E000D;
    public const int ARTIFACT_CONSTRENGTH_NTY = (int)NET_ID_DEFINE.ID.AckEquipStrength; // ArtifactProxy passes the strengthen answer on under its id
    public const int ARTIFACT_STARUP_NTY = (int)NET_ID_DEFINE.ID.AckEquipStar; // the star answer, passed on under its id
    public const int ARTIFACT_WASH_RSP_SUCC = (int)NET_ID_DEFINE.ID.AckEquipSaveWashProperty; // the wash's save answer, passed on under its id
    public const int ARTIFACT_RETIER_NTY = 0x7E0011;
    public const int ARTIFACT_SETWASH_RSP = 0x7E0012;
    public const int ARTIFACT_CHANGELOOK_NTY = 0x7E0013;
    public const int Refresh_Battle_Point = 0x7E0014;
    public const int ARTIFACT_INITATTR_RSP = 0x7E0015;
    public const int ARTIFACT_ACTIVATE_X_NTY = 0x7E0016;
    public const int Artifact_CONSTRENGTH_CRIT_INTENSIFY_NTY = 0x7E0017;
    public const int RefreshHeroViewInfo = 0x7E0018;
    public const int Refresh_Team_Member = 0x7E0019;
}
