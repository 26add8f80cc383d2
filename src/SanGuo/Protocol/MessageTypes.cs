/*
 * The type field of the message head under the names the proxies pass to NetManager's send: each is
 * the common message type (eMsgType.NETMSG_COMMON, the 4 most proxies pass as a literal). Then the
 * result codes an answer carries in uMsgErrno under the names its readers compare with: success is
 * PkgHelper.RESULT_OK (0); the other codes are distinct and nonzero.
 */
namespace SanGuo.Protocol
{
    public static class ToGameServerEnum
    {
        public const int COMMON = (int)eMsgType.NETMSG_COMMON;
    }

    public static class SendNetPackgeFrom
    {
        public const int NetPanelLoginGame = (int)eMsgType.NETMSG_COMMON;
    }

    public static class ServerManager
    {
        public static class EM_ConnectIndex
        {
            public const int cs_last = (int)eMsgType.NETMSG_COMMON;
        }
    }

    public static class GSRT
    {
        public const int CAMP_NEW_BATTLE = (int)eMsgType.NETMSG_COMMON;
    }

    public static class ENM_MIDGSEndIndex
    {
        public const int EID_HERO = (int)eMsgType.NETMSG_COMMON;
    }

    public static class GData
    {
        public const int TYPE_GS = (int)eMsgType.NETMSG_COMMON;
    }

    public static class ESERVER_TYPE
    {
        public const int ESERVER_TYPE_GATE = (int)eMsgType.NETMSG_COMMON;
    }

    public static class NetTypeDefine
    {
        public const int nty_game = (int)eMsgType.NETMSG_COMMON;
    }

    public static class NetworkProto
    {
        public const int SVR_TYPE_SVR = (int)eMsgType.NETMSG_COMMON;
    }

    public static class CommandType
    {
        public const int CMD_TYPE_SEQSVR = (int)eMsgType.NETMSG_COMMON;
    }

    public static class GmsgType
    {
        public const int GMSG = (int)eMsgType.NETMSG_COMMON;
    }

    public static class E_MsgSrc
    {
        public const int E_MsgSrc_Native = (int)eMsgType.NETMSG_COMMON;
    }

    public static class EServerIndex
    {
        public const int GS = (int)eMsgType.NETMSG_COMMON;
    }

    public static class ActId
    {
        public const int CampGrain = (int)eMsgType.NETMSG_COMMON;
    }

    public static class ClientConnector
    {
        public const int MSG_DEFAULT_ZONEID = (int)eMsgType.NETMSG_COMMON;
    }

    public static class SceneType
    {
        public const int eCampaign = (int)eMsgType.NETMSG_COMMON;
    }

    public static class ProtocolPG
    {
        public const int PG_DEFAULT = (int)eMsgType.NETMSG_COMMON;
    }

    public static class MSGTYPE
    {
        public const int MSG_TYPE_HERODATA = (int)eMsgType.NETMSG_COMMON;
    }

    /// <summary>
    /// Answers of the lobby login and register. A login answered with SUCCESS or SUCCESS_KICKOTHER
    /// goes on to the game server; USER_NOTEXIST makes LoginWnd register the account.
    /// </summary>
    public enum LobbyError
    {
        ERROR_LOGIN_RESID_SUCCESS = 0,
        ERROR_LOGIN_RESID_SUCCESS_KICKOTHER = 1,
        ERROR_LOGIN_RESID_USER_NOTEXIST = 2,
        ERROR_LOGIN_RESID_PWD_ERROR = 3,
        ERROR_LOGIN_RESID_SYSTEM = 4,
        ERROR_LOGIN_RESID_GAME_SERVER_STOP = 5,
        ERROR_LOGIN_RESID_ACCOUT_FORBID = 6,
        ERROR_LOGIN_RESID_ACCOUT_BINDIP = 7,
        ERROR_LOGIN_RESID_LOGINING = 8,
        ERROR_LOGIN_RESID_MGSERTIPS = 9,
        ERROR_REGIST_RESID_SUCCESS = 0,
        ERROR_REGIST_RESID_SYSTEM = 20,
        ERROR_REGIST_RESID_ACCOUNT_EXIST = 21,
    }

    /// <summary>
    /// Answer of the game-server login: 0 for a role that exists, 1 when the role is still to be
    /// created (GameServerProxy starts the keep-alive on either).
    /// </summary>
    public static class GameError
    {
        public const int ERROR_LOGINGAME_RESID_SUCCESS = 0;
        public const int ERROR_LOGINGAME_RESID_SUCCESS_FIRST = 1;
    }

    public static class CreateError
    {
        public const int ERROR_CREATEAVATOR_RESID_SUCCESS = 0;
    }

    public static class ERR_NO
    {
        public const int ErrSuccess = 0;
        public const int ErrArenaMatchListExpired = 48641;
        public const int ErrBattleListMiss = 48642;
    }

    public static class ERROR_ID
    {
        public const int ERROR_LF_ERROR_STATUS = 56127;
    }

    public static class ERROR_MESSAGE
    {
        public const int ERR_NONE = 0;
    }

    public static class ErrorNO
    {
        public const int SUCCESS = 0;
    }
}
