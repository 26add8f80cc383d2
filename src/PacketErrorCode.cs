/*
 * The error number of a message head (uMsgErrno) for success.
 */
public enum PacketErrorCode
{
    ERRNO_SUCCESS = 0,
}
