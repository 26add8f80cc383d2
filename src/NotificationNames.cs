/*
 * Notification ids under the names these files use: CampGrainWnd, PreResLoadWnd, PrepareRoomWnd, PromotionsWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class NotificationNames
{
    public const int SCENE_LOADING_FADE_OUT_START = 1245186;
    public const int CAMP_GRAIN_PLAYER_LEGION = 50688; // the number CampGrainProxy raises the own cart's legion under
    public const int CAMP_GRAIN_TRANS = 0x7E005B;
    public const int CAMP_GRAIN_ALL_PROP = (int)NET_ID_DEFINE.ID.AckCampGrainInfo;
    public const int CAMP_GRAIN_SELF_PROP = (int)NET_ID_DEFINE.ID.AckCampGrainSelfCar;
    public const int CAMP_GRAIN_START_ROB_FIGHT = (int)NET_ID_DEFINE.ID.AckCampGrainRob;
    public const int CAMP_RANKING = (int)NET_ID_DEFINE.ID.AckCampActCampRank;
    public const int CAMP_PLAYER_RANKING = (int)NET_ID_DEFINE.ID.AckCampActRoleRank;
    public const int CAMP_GRAIN_SELF_SCORE = (int)NET_ID_DEFINE.ID.AckCampActSelfRank;
    public const int CAMP_GRAIN_ROB_LIMITCAR = 0x7E0062;
    public const int SYSTEM_FLOAT_TIP = 1114117;
    public const int CAMP_GRAIN_SYNCPROPSTATUS = 0x7E0063;
    public const int NTF_RES_UPDATE_BEGIN = 0x7E0064;
    public const int NTF_ATLAS_UPDATE_BEGIN = 0x7E0065;
    public const int NTF_GET_PRE_LOAD_RES_UPDATE_META_FILE = 0x7E0066;
    public const int NTF_UPDATE_PREPRARE_ROOM_DATA = 0x7E0067;
    public const int NTF_RERFESH_PREPARE_WNS = 0x7E0068;
    public const int NTF_PUBLIC_CHAT_INFO = 0x7E0069;
    public const int NTF_PUBLIC_RPG_INFO = 0x7E006A;
    public const int NTF_PREPARE_RPG_INFO = 0x7E006B;
    public const int NTF_PUBLIC_SYS_INFO = 0x7E006C;
    public const int NTF_ACK_ROLES_SHOW_INFO = (int)NET_ID_DEFINE.ID.AckRolesShowInfo;
    public const int NTF_ACK_PROMOTIONSWND_INFO = 0x7E006D;
    public const int NTF_PROMOTIONS_NGACKPROMOTIONINFO = 2097220; // as PromotionsProxy sends it after promotion data
}
