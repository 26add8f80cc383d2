/*
 * Push settings the player switches on and off, as the proxy's pushDic keys them.
 */
public enum VIPPush
{
    HidVIP = 1,
}
