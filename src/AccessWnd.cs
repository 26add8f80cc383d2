/*
 * The ways to get more of a resource that the main screen's resource buttons ask for
 * (AccessCommand.OpenFunc carries one of them).
 */
public class AccessWnd
{
    public enum AccessWay
    {
        AccessWay_Power,
        AccessWay_Stamina,
        AccessWay_Money,
    }
}
