// Stand-in for the AppsFlyer attribution SDK bridge: no attribution service is here, so the keys
// it is given are dropped and nothing is tracked.
public static class AppsFlyer
{
	public static void setAppsFlyerKey(string key) { }

	public static void setAppID(string appId) { }

	public static void init(string devKey, string callbackObject) { }
}
