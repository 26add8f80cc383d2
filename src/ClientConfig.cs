/*
 * Holds one eagerly created set of client version and address strings read from an XML config.
 * LoadClientConfig fills the fields, and the read-only properties expose them. Before a load, the
 * version is "0.0.1", three addresses are empty strings, and the remaining six are null.
 */
using System.Security;
using System.Security.Cryptography;

public class ClientConfig
{
	/// <summary>
	/// Created when the class is first used; the private constructor stops any other instance from
	/// being made.
	/// </summary>
	public static readonly ClientConfig instance = new ClientConfig();

	string mCurVersion;
	string mResAddress;
    string mSerListAddress;
	string mServerRecordURL;
	string mLoginNoticeURL;
    string mPayNoIDAddress;
    string mCheckNoIDAddress;
    string mNotifyReprotAddress;
	string mVersionCheckURL;
	string mADRecordURL;

	/// <summary>
	/// Sets defaults for only four fields; serverRecordURL, payNoIDAddress, checkNoIDAddress,
	/// notifyReprotAddress, versionCheckURL and adRecordURL stay null until LoadClientConfig finds
	/// a row.
	/// </summary>
	private ClientConfig()
    {
		mCurVersion = "0.0.1";
		mResAddress = string.Empty;
		mSerListAddress = string.Empty;
		mLoginNoticeURL = string.Empty;
	}

	/// <summary>
	/// Null or empty text returns at once and leaves every current value unchanged, including the
	/// defaults.
	/// </summary>
	public void LoadClientConfig(string xmlText)
    {
        if (string.IsNullOrEmpty(xmlText))
        {
            return;
        }
        SecurityElement root = CXmlRead.GetRootElementFromText(xmlText);
        if (root != null)
        {
            // Every child tagged "row" overwrites all ten fields, so with several rows the last
            // one wins. A row that omits a key gets the string.Empty default passed to
            // XmlGetValue, not the earlier value.
            foreach (SecurityElement sube in root.Children)
            {
                if (sube.Tag == "row")
                {
                    mCurVersion = CommonFunc.XmlGetValue<string>(sube, "CurVersion", string.Empty);
                    mResAddress = CommonFunc.XmlGetValue<string>(sube, "ResAddress", string.Empty);
					mSerListAddress = CommonFunc.XmlGetValue<string>(sube, "SerListAddress", string.Empty);
					// The XML key here is "RecordSerListURL", while the property is
					// serverRecordURL.
					mServerRecordURL = CommonFunc.XmlGetValue<string>(sube, "RecordSerListURL", string.Empty);
					mLoginNoticeURL = CommonFunc.XmlGetValue<string>(sube, "LoginNoticeURL", string.Empty);
                    mPayNoIDAddress = CommonFunc.XmlGetValue<string>(sube, "PayNoIDAddress", string.Empty);
                    mCheckNoIDAddress = CommonFunc.XmlGetValue<string>(sube, "CheckNoIDAddress", string.Empty);
                    // Read from the "NotifyURL" key into the notifyReprotAddress property.
                    mNotifyReprotAddress = CommonFunc.XmlGetValue<string>(sube, "NotifyURL", string.Empty);
                    mVersionCheckURL = CommonFunc.XmlGetValue<string>(sube, "VersionCheckURL", string.Empty);
                    mADRecordURL = CommonFunc.XmlGetValue<string>(sube, "ADRecordURL", string.Empty);
                }
            }
        }
    }

    public enum Layer : int
    {
        UILayer = 8
    };

    public string curResVersion
    {
		get{return mCurVersion;}
    }
    public string resAddress
    {
		get{return mResAddress;}
    }
	public string serListAddress
	{
		get{return mSerListAddress;}
	}
	public string serverRecordURL
	{
		get{return mServerRecordURL;}
	}
	public string loginNoticeURL
	{
		get{return mLoginNoticeURL;}
	}
    public string payNoIDAddress
    {
        get { return mPayNoIDAddress; }
    }
    public string checkNoIDAddress
    {
        get { return mCheckNoIDAddress; }
    }
    public string notifyReprotAddress
    {
        get { return mNotifyReprotAddress; }
    }
	public string versionCheckURL
	{
		get { return mVersionCheckURL; }
	}
	public string adRecordURL
	{
		get { return mADRecordURL; }
	}
}
