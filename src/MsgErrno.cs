/*
 * The error number of a message head (uMsgErrno) for success.
 */
public enum MsgErrno
{
    errno_ok = 0,
}
