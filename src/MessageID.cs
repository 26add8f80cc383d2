/*
 * Message ids under the names the proxies use. A member naming a message takes that message's
 * NET_ID_DEFINE.ID value (a request, or the answer NetManager's request/answer table pairs with it),
 * so one message has one id whatever name a file uses. Members that name no message are
 * notifications the client sends itself; they take ids from 0x7F0001 up, clear of the message ids.
 */
public static class MessageID
{
    public const int IDGGetMount = (int)NET_ID_DEFINE.ID.AckGetMount;
    public const int IDGPlayerMountUPMount = (int)NET_ID_DEFINE.ID.ReqUpMount;
    public const int IDGPlayerUpMount = (int)NET_ID_DEFINE.ID.AckUpMount;
    public const int IDGPlayerMountUnMount = (int)NET_ID_DEFINE.ID.ReqUnMount;
    public const int IDGPlayerUnMount = (int)NET_ID_DEFINE.ID.AckUnMount;
    public const int IDGPlayerMountFeed = (int)NET_ID_DEFINE.ID.ReqFeedMount;
    public const int IDGPlayerFeedMount = (int)NET_ID_DEFINE.ID.AckFeedMount;
    public const int IDGPlayerMountUpMountEquip = (int)NET_ID_DEFINE.ID.ReqUpMountEquip;
    public const int IDGPlayerUpMountEquip = (int)NET_ID_DEFINE.ID.AckUpMountEquip;
    public const int IDGPlayerMountChangeSkin = (int)NET_ID_DEFINE.ID.ReqChangeSkin;
    public const int IDGPlayerChangeSkin = (int)NET_ID_DEFINE.ID.AckChangeSkin;
    public const int IDGPlayerMountUpGradeStar = (int)NET_ID_DEFINE.ID.ReqMountUpgradeStar;
    public const int IDGPlayerUpgradeStar = (int)NET_ID_DEFINE.ID.AckMountUpgradeStar;
    public const int IDGPlayerMountUpGradeGrade = (int)NET_ID_DEFINE.ID.ReqMountUpgradeGrade;
    public const int IDGPlayerUpgradeGrade = (int)NET_ID_DEFINE.ID.AckMountUpgradeGrade;
    public const int ChouWnd_OpenStarHeroListRet = 0x7F001B; // client-side notification
    public const int DELAY_LOAD_DATA_END = 0x100020; // the number ResourceManager.MergeResInfo sends
    public const int GEMOPEALLSUCCESS = (int)NET_ID_DEFINE.ID.AckBagItemCombine;
    public const int OpenGuideUI = 0x7F001E; // client-side notification
    public const int OpenQues = (int)NET_ID_DEFINE.ID.AckSnowStartQuestion;
    public const int OpenResult = (int)NET_ID_DEFINE.ID.AckSnowAwsQuestion;
    public const int OpenSnowManWnd = (int)NET_ID_DEFINE.ID.AckSnowBaseInfo;
    public const int ResetSnowMan = 0x7F0022; // client-side notification
    public const int SHOW_FLOAT_TIPS = 0x7F0023; // client-side notification
    public const int STARTGAME_LOADBATTLEDATA = 0x100021; // the number ResourceManager.AfterLoad sends
    public const int STARTGAME_LOAD_ALLATLAS = 0x100022; // the number IconManager.LoadIconBack sends once the icon template is loaded
    public const int STARTGAME_LOAD_RESOURCE = 0x7F0026; // client-side notification
    public const int STARTLOAD_VERSIONUPDATE_COM = 0x7F0027; // client-side notification
    public const int ShowFlyTips = 0x7F0028; // client-side notification
    public const int UpdateTipsUIEntryNty = 0x7F0029; // client-side notification
    public const int WND_ID_ERROR_CODE = 0x7F002A; // client-side notification
}
