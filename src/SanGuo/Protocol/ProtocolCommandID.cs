/*
 * Message ids under the names the proxies use. A member naming a message takes that message's
 * NET_ID_DEFINE.ID value (a request, or the answer NetManager's request/answer table pairs with it),
 * so one message has one id whatever name a file uses. Members that name no message are
 * notifications the client sends itself; they take ids from 0x7F0001 up, clear of the message ids.
 */
namespace SanGuo.Protocol
{
    /// <summary>
    /// Reached as Protocol.CommandID and Protocol.MonterStatus by files that import SanGuo.Protocol.
    /// </summary>
    public static class Protocol
    {
        public static class CommandID
        {
            public const int REQ_OFFICE_INFO = (int)NET_ID_DEFINE.ID.ReqOfficeInfo;
            public const int ACK_OFFICE_INFO = (int)NET_ID_DEFINE.ID.AckOfficeInfo;
            public const int REQ_OFFICE_OPEN = (int)NET_ID_DEFINE.ID.ReqOfficeOpen;
            public const int ACK_OFFICE_OPEN = (int)NET_ID_DEFINE.ID.AckOfficeOpen;
            public const int REQ_OFFICE_POSITION = (int)NET_ID_DEFINE.ID.ReqOfficialPosition;
            public const int ACK_OFFICE_POSITION = (int)NET_ID_DEFINE.ID.AckOfficialPosition;
        }

        public enum MonterStatus
        {
            MONSTERSTATUSDEFEATED = 2,
        }
    }
}
