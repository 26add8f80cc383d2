/*
 * The error number of a message head (uMsgErrno) for success.
 */
public enum ProtocolErrno
{
    eNgNoErr = 0,
}
