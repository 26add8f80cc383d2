/*
 * Fetches over HTTP what the login screen shows before any server is joined: the server list, the
 * login notice and, on the App Store channel, the latest version. NetManager's HTTP requests answer
 * with the text under the ids passed to them, which this proxy observes; it keeps what came back
 * and raises the same ids as notifications for LoginWnd. The server list is an XML root with one
 * "row" per server, its values in attributes named like the fields of DBServerData.
 */
using System.Collections.Generic;
using System.Security;
using CALNEREN.Interfaces;
using SanGuo.Protocol;
using UnityEngine;

public class ServerListProxy : NetProxy
{
	public static new string NAME = "ServerListProxy";

	/// <summary>Answer ids of the version check request (client-side, observed here only).</summary>
	private const int VERSION_CHECK_BACK = 0x7F0F01;
	private const int VERSION_CHECK_FAILD = 0x7F0F02;

	private Dictionary<int, DBServerData> mServerDic = new Dictionary<int, DBServerData>();
	private List<int> mListMSGInterests;

	public string loginNoticeStr = string.Empty;
	public bool loginNoticeLoaded = false;
	/// <summary>Version text the version check answered with; empty until it has.</summary>
	public string latestVersion = string.Empty;

	public ServerListProxy()
		: base(NAME)
	{
	}

	public override void InitMSGInterests()
	{
		mListMSGInterests = new List<int>()
		{
			ProtocolIdentifiers.REQ_SERVERLIST,
			ProtocolIdentifiers.REQ_SERVERLIST_FAILD,
			ProtocolIdentifiers.REQ_LOGIN_NOTICE,
			VERSION_CHECK_BACK,
			VERSION_CHECK_FAILD,
		};
	}

	public override IList<int> ListMSGInterests()
	{
		return mListMSGInterests;
	}

	public Dictionary<int, DBServerData> serverDic
	{
		get { return mServerDic; }
	}

	public void ReqServerList()
	{
		Game.GetNetManager().ReqServerListFromHTTP(ClientConfig.instance.serListAddress);
	}

	public void ReqLoginNotice()
	{
		loginNoticeLoaded = false;
		if (string.IsNullOrEmpty(ClientConfig.instance.loginNoticeURL))
		{
			return;
		}
		Game.GetNetManager().ReqHttpURL(ClientConfig.instance.loginNoticeURL, ProtocolIdentifiers.REQ_LOGIN_NOTICE, 0);
	}

	public void ReqVersionCheck()
	{
		if (string.IsNullOrEmpty(ClientConfig.instance.versionCheckURL))
		{
			return;
		}
		Game.GetNetManager().ReqHttpURL(ClientConfig.instance.versionCheckURL, VERSION_CHECK_BACK, VERSION_CHECK_FAILD);
	}

	public DBServerData GetServerInfo(int serverId)
	{
		DBServerData data;
		if (mServerDic.TryGetValue(serverId, out data))
		{
			return data;
		}
		return null;
	}

	/// <summary>
	/// The server the player last logged in to when it is still listed, otherwise the newest one
	/// (highest SortID); null while the list is empty.
	/// </summary>
	public DBServerData GetLastestServer()
	{
		int lastId = PlayerPrefs.GetInt(LoginWnd.serverSaveKey, -1);
		DBServerData last = GetServerInfo(lastId);
		if (last != null)
		{
			return last;
		}
		DBServerData newest = null;
		foreach (DBServerData data in mServerDic.Values)
		{
			if (newest == null || data.SortID > newest.SortID)
			{
				newest = data;
			}
		}
		return newest;
	}

	public override void HandleMSG(INotification notification)
	{
		switch (notification.ID)
		{
		case ProtocolIdentifiers.REQ_SERVERLIST:
			if (ParseServerList(notification.Body as string))
			{
				SendNotification(ProtocolIdentifiers.REQ_SERVERLIST);
			}
			else
			{
				SendNotification(ProtocolIdentifiers.REQ_SERVERLIST_FAILD);
			}
			break;
		case ProtocolIdentifiers.REQ_SERVERLIST_FAILD:
			SendNotification(ProtocolIdentifiers.REQ_SERVERLIST_FAILD);
			break;
		case ProtocolIdentifiers.REQ_LOGIN_NOTICE:
			loginNoticeStr = notification.Body as string ?? string.Empty;
			loginNoticeLoaded = !string.IsNullOrEmpty(loginNoticeStr);
			if (loginNoticeLoaded)
			{
				SendNotification(ProtocolIdentifiers.REQ_LOGIN_NOTICE);
			}
			break;
		case VERSION_CHECK_BACK:
			latestVersion = (notification.Body as string ?? string.Empty).Trim();
			if (latestVersion != string.Empty && latestVersion != Game.Instance().appVersion)
			{
				Debug.Log("Version check: latest " + latestVersion + ", running " + Game.Instance().appVersion);
			}
			break;
		case VERSION_CHECK_FAILD:
			Debug.LogWarning("Version check failed");
			break;
		}
	}

	/// <summary>Replaces the list with the rows of the text; false when it holds no server.</summary>
	private bool ParseServerList(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return false;
		}
		SecurityElement root;
		try
		{
			root = CXmlRead.GetRootElementFromText(text.Trim());
		}
		catch (System.Xml.XmlException)
		{
			return false;
		}
		if (root == null || root.Children == null)
		{
			return false;
		}
		Dictionary<int, DBServerData> servers = new Dictionary<int, DBServerData>();
		foreach (SecurityElement row in root.Children)
		{
			if (row.Tag != "row")
			{
				continue;
			}
			DBServerData data = new DBServerData();
			data.SortID = CommonFunc.XmlGetValue<int>(row, "SortID", 0);
			data.ServerID = CommonFunc.XmlGetValue<int>(row, "ServerID", 0);
			data.ExistRole = CommonFunc.XmlGetValue<bool>(row, "ExistRole", false);
			data.ServerStatus = CommonFunc.XmlGetValue<int>(row, "ServerStatus", 0);
			data.ServerName = CommonFunc.XmlGetValue<string>(row, "ServerName", string.Empty);
			data.HostAddresses = CommonFunc.XmlGetValue<string>(row, "HostAddresses", string.Empty);
			data.IP = CommonFunc.XmlGetValue<string>(row, "IP", string.Empty);
			data.Port = CommonFunc.XmlGetValue<int>(row, "Port", 0);
			data.statusDes = CommonFunc.XmlGetValue<string>(row, "statusDes", string.Empty);
			data.ServerType = CommonFunc.XmlGetValue<string>(row, "ServerType", string.Empty);
			data.OpenDayCharge = CommonFunc.XmlGetValue<bool>(row, "OpenDayCharge", false);
			servers[data.ServerID] = data;
		}
		if (servers.Count == 0)
		{
			return false;
		}
		mServerDic = servers;
		return true;
	}
}
