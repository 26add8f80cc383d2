/*
 * Notification ids under the names these files use: EquipCompoundWnd, EquipmentWnd, LeagueCityWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotifyDef
{
    public const int EquipCompound_Click = 0x7E0076;
    public const int LF_MESSAGE_SC_MOVE = 0x7E0301; // client-side notification; nothing sends it yet
    public const int UPgradeEquipGemSuccess = 0x7E0077;
    public const int SeverSelectHeroData = 0x7E0078;
    public const int SeverUpgradeEquipSuccess = (int)NET_ID_DEFINE.ID.AckEquipUpgrade; // EquipmentProxy passes the upgrade answer on under its id
    public const int SeverSelectIntensifyLevel = 0x7E007A;
    public const int Sever_OnePressed_Quench = (int)NET_ID_DEFINE.ID.AckEquipGemInsert; // EquipmentProxy passes the gem inlay answer on under its id
    public const int SeverAutoSell_Success = 0x7E007C;
    public const int ForGuide = 0x7E007D;
    public const int NG_ACK_LF_DATA = (int)NET_ID_DEFINE.ID.LFAckCityInfo; // LeagueFightProxy passes the city info on under its id
    public const int NG_ACK_LFPLAYINFO = (int)NET_ID_DEFINE.ID.LFAckUserList; // and the user list
    public const int UPDATE_LIFE = (int)NET_ID_DEFINE.ID.LFAckUserAlive; // and the revive
    public const int UPDATE_OCCUPY_CITY = (int)NET_ID_DEFINE.ID.LFAckUserDead; // and the death, whose revive panel the war part shows
}
