/*
 * Attaches to the game root object. It starts AppsFlyer tracking only for channels whose name
 * starts with "lyandhtgp", and when the app quits it clears the asset cache and saves PlayerPrefs
 * to disk.
 */
using UnityEngine;

public class GameAppComponent : MonoBehaviour
{
	private string CHANNEL_ID = "Test";

	void Start()
	{
		CHANNEL_ID = SDKProxy.GetSDKChannel();
		AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
		if (CHANNEL_ID.StartsWith("lyandhtgp"))
		{
			AppsFlyer.setAppID("YOUR_APP_ID");
			AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
		}
	}

	void Update()
	{
	}

	void OnApplicationQuit()
	{
		Caching.CleanCache();
		PlayerPrefs.Save();
	}

	void OnDestory()
	{
	}
}
