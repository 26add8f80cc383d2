/*
 * Notification ids under the names these files use: MainSceneWnd.
 * A member naming a server message takes that message's NET_ID_DEFINE.ID value: NetManager hands
 * the message to the proxies under that id and they pass it on to the windows under the same one.
 * A tip text goes to ErrorCodeWnd (1114117), an item fly-in to 1114119, a scene-loading fade to
 * TopLoadingWnd (1245186). The rest are raised by the client itself and take ids from 0x7E0001 up,
 * clear of the message ids.
 */
public static class ActivityCommand
{
    public const int OpenUnder7Active = 0x7E00E9;
    public const int OpenLoginLottery = SanGuo.Protocol.MSG_ID.LoginLottery_OPEN; // LotteryProxy raises it once the login lottery is on
    public const int OpenActiveTable = 0x7E00EB;
    public const int OpenHaveAGoodSnowman = 0x7E00EC;
    public const int OpenSevenActive = 0x7E00ED;
    public const int OpenASevenDayTask = 0x7E00EE;
    public const int OpenActiveShop = 0x7E00EF;
}
