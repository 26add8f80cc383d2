/*
 * Int-backed message kinds numbered 0 to 4, internal because no access modifier is given.
 */
namespace SanGuo.Protocol
{
    enum eMsgType : int
    {
        NETMSG_KEEPALIVE,
        NETMSG_CHECKTIME,
        NETMSG_NETBUSY,
        NETMSG_TOOOLD,
        NETMSG_COMMON,
    }
}
