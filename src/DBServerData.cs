/// <summary>
/// Plain mutable record with public fields and no logic or validation, so callers set and read
/// every value directly.
/// </summary>
public class DBServerData
{
    public int SortID;
    public int ServerID;
    public bool ExistRole;
    public int ServerStatus;
    public string ServerName;
    public string HostAddresses;
    public string IP;
    public int Port;
    public string statusDes;
    public string ServerType;
    public bool OpenDayCharge;
}
