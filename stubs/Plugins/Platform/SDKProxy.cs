// Stand-in for the native platform SDK bridge the client calls through SDKProxy: channel id,
// splash screen, sign-in, billing, store prices, share, user centre and analytics (TJ*). There is
// no platform SDK here: sign-in answers with the account the client has put in userID/password,
// billing answers unpaid, a share is taken as posted, analytics calls are logged and dropped, and no
// server proxy is given. Results go out through SDKEvent on the next frame, as the native side's
// callbacks would.
using System.Collections.Generic;
using UnityEngine;

public class SDKProxy : MonoBehaviour
{
	/// <summary>Address a platform may put in front of a game server; none here.</summary>
	public class SerProxyInfo
	{
		public string proxyIP;
		public string proxyPort;
	}

	/// <summary>Event names raised on SDKEvent.</summary>
	public const string EVENT_INIT = "SDKLogin";
	public const string EVENT_LOGIN = "LoginCallBack";
	public const string EVENT_LOGOUT = "SDKLogout";
	public const string EVENT_PAY_FAILED = "PayFailed";

	/// <summary>Raised with one of the EVENT_* names when the SDK answers.</summary>
	public static event System.Action<string> SDKEvent;

	readonly Queue<string> mPending = new Queue<string>();

	/// <summary>Channel id reported by the platform; "Test" without one.</summary>
	public static string channel = "Test";

	/// <summary>The account the client signs in with.</summary>
	public string userID = string.Empty;
	public string password = string.Empty;
	public string nickName = string.Empty;
	/// <summary>Whether a platform SDK finished its init; never here, so the client uses its own account window.</summary>
	public bool sdkInit = false;
	/// <summary>Whether sign-in goes through a third-party SDK; false here.</summary>
	public bool useThirdSDK = false;
	public bool showSplashFinsh = false;
	/// <summary>Store prices by pay item id; the platform store reports none here.</summary>
	public Dictionary<string, string> payItemInfoDic = new Dictionary<string, string>();

	/// <summary>Answers arrive on the frame after the call, as native callbacks do.</summary>
	void Raise(string evt) { mPending.Enqueue(evt); }

	void Update()
	{
		while (mPending.Count > 0)
		{
			string evt = mPending.Dequeue();
			if (SDKEvent != null) SDKEvent(evt);
		}
	}

	public static string GetSDKChannel() { return channel; }

	/// <summary>The native splash screen; there is none to show.</summary>
	public static void ShowSplashScreen() { }

	public static void SetSplashProgress(float progress) { }

	public static void HideSplashScreen() { }

	/// <summary>Analytics: advertising-tracking init.</summary>
	public static void TJAD_Init() { Track("TJAD_Init"); }

	/// <summary>Analytics: device activation.</summary>
	public static void TJDevice_Active() { Track("TJDevice_Active"); }

	static void Track(string what) { Debug.Log("[SDK] " + what); }

	public void InitProxy()
	{
		sdkInit = false;
		payItemInfoDic.Clear();
	}

	/// <summary>Starts the platform SDK; without one, init reports that no SDK is there.</summary>
	public void Init()
	{
		sdkInit = false;
		Raise(EVENT_INIT);
	}

	/// <summary>Sign-in: answers with the account the client has set.</summary>
	public void Login()
	{
		if (string.IsNullOrEmpty(userID)) return;
		Raise(EVENT_LOGIN);
	}

	/// <summary>Sign-in by a chosen login type (guest, platform account …); same answer as Login.</summary>
	public void LoginEx(int loginType) { Login(); }

	public void SwitchUser() { Logout(true); }

	public void Logout(bool notify)
	{
		userID = string.Empty;
		password = string.Empty;
		nickName = string.Empty;
		if (notify) Raise(EVENT_LOGOUT);
	}

	/// <summary>Billing: no store is here, so the payment stays unpaid and fails.</summary>
	public void PayWithAmount(string amount, string orderId, string productName, string roleId, string serverId, string productId, string extra)
	{
		Debug.Log("[SDK] pay " + amount + " order " + orderId + ": unpaid");
		Raise(EVENT_PAY_FAILED);
	}

	/// <summary>Asks the store for the prices of the pay items; it reports none.</summary>
	public void GameSDKPayItemInfo() { }

	/// <summary>Share to a social platform: the share sheet is taken as posted, so it reports success.</summary>
	public void ShowThridShare(string name, string title, string description, System.Action<bool> callback)
	{
		Debug.Log("[SDK] share " + title + " by " + name);
		if (callback != null) callback(true);
	}

	/// <summary>A platform proxy in front of the server; none, so the client connects directly.</summary>
	public SerProxyInfo getSerProxyInfo(string ip, string port) { return null; }

	public void SendMsgToSdk(string json) { Debug.Log("[SDK] message " + json); }

	public void OpenCenter() { }

	public void EnterFeedback() { }

	public void TJUserInfo_Registuser() { Track("TJUserInfo_Registuser " + userID); }

	public void TJUserInfo_Logout() { Track("TJUserInfo_Logout " + userID); }

	public void TJUserInfo_Pay(string amount, string orderId, string itemId) { Track("TJUserInfo_Pay " + orderId); }

	public void UserInfo_EnterGame() { Track("UserInfo_EnterGame " + userID); }
}
