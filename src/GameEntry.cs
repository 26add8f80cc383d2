/*
 * Runs startup. Awake swaps in the database store, sets up config, the facade, log callbacks and
 * screen settings, then has Game build its root object and starts reading the build version.
 * Update waits for that read to finish, then calls Game.Init and GameStart once. The inspector
 * fields here are the flags Game copies during both steps.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using CALNEREN.Custom;
using CALNEREN.Interfaces;
using IniParser;
using IniParser.Model;
using UnityEngine;

public class GameEntry : MonoBehaviour
{
	public bool showFPS;
	public bool useDebugLabel;
	public bool isOpenCollectError;
	public bool playLocal;
	public bool alwaysPrologue;
	public bool skipPVE;
	public bool battleSpecialCamera;
	public bool forceCloseBattleBodyEffect;
	public bool sceneFirstFight;
	private bool gameStart;
	private bool isVersionRead;
	private float _time;
	public List<SystemLanguage> languages;
	public List<UIFont> languageFonts;
	public UIFont commonFonts;
	private DebugLogType debugLogType;
	public bool propertyDebug;
	public int DebugHeroID;
	public bool saveBattleReport;
	public bool guide = true;
	public int openMuCount = 6;
	public int timeZone = 8;

	public DebugLogType LogType
	{
		get { return debugLogType; }
		set { debugLogType = value; }
	}

	void Awake()
	{
		// Replaces the shared store with a DBStoreEx and hands it the inspector's language lists
		// and fonts before any lookup can use the store.
		SanGuo.DB.DBStore.instance = new SanGuo.DB.DBStoreEx();
		CommonFunc.cacheSelfTypeInfo.Clear();
		SanGuo.DB.DBStore.instance.languages = languages;
		SanGuo.DB.DBStore.instance.languageFonts = languageFonts;
		SanGuo.DB.DBStore.instance.commonFont = commonFonts;
		// On Android and iPhone the store is told not to load from XML.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			((SanGuo.DB.DBStore)SanGuo.DB.DBStore.instance).loadFromXML = false;
		}
		Caching.CleanCache();
		SDKProxy.ShowSplashScreen();
		SDKProxy.SetSplashProgress(0.2f);
		GameConfig.Instance.Init();
		// Reading the property creates the CustomFacade and places it in Facade.m_instance before
		// the Game code below sends notifications.
		IFacade facade = CustomFacade.Instance;
		string deviceModel = SystemInfo.deviceModel;
		if (deviceModel.ToLower().StartsWith("ipad"))
		{
			Screen.SetResolution(1024, 768, true);
		}
		// debugLabel is null in both branches, so DebugCallBack skips its label part until
		// something assigns a label. The log callback is registered here or in the
		// error-collection block below, never twice.
		if (useDebugLabel)
		{
			Game.Instance().debugLabel = null;
			Application.RegisterLogCallback(Game.Instance().DebugCallBack);
		}
		else
		{
			Game.Instance().debugLabel = null;
		}
		Game.Instance().isUseDebugLabel = useDebugLabel;
		Game.Instance().gameTimeZone = timeZone;
		if (isOpenCollectError)
		{
			CollectError.isOpenCollectError = true;
			if (!useDebugLabel)
			{
				Application.RegisterLogCallback(Game.Instance().DebugCallBack);
			}
		}
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 30;
		Debug.Log("Application.targetFrameRate = " + Application.targetFrameRate.ToString());
		// Caps openMuCount at 6 before Game copies it; smaller values pass through.
		if (openMuCount > 6)
		{
			openMuCount = 6;
		}
		// Must come before the last line, which reads the SDK proxy that this call creates.
		Game.Instance().InitAndPlayLogoVideo(this);
		StartCoroutine(_readVersion());
		SDKProxy.TJAD_Init();
		SDKProxy.TJDevice_Active();
		Game.GetSDKProxy().showSplashFinsh = false;
	}

	/// <summary>
	/// Paths containing "://" are read with WWW, and plain paths with File.ReadAllText. The ini
	/// uses "#" for comments, and build.version becomes Game.appVersion. isVersionRead is set even
	/// when the text is empty, so startup continues with the default version.
	/// </summary>
	public IEnumerator _readVersion()
	{
		yield return new WaitForSeconds(0.05f);
		string iniStr = string.Empty;
		string buildConfigPath = Application.streamingAssetsPath + "/Config/config_build.ini.txt";
		if (buildConfigPath.Contains("://"))
		{
			WWW www = new WWW(buildConfigPath);
			yield return www;
			iniStr = www.text;
		}
		else
		{
			iniStr = File.ReadAllText(buildConfigPath);
		}
		if (!string.IsNullOrEmpty(iniStr))
		{
			StringIniParser parser = new StringIniParser();
			parser.Parser.Configuration.CommentString = "#";
			IniData data = parser.ParseString(iniStr);
			Game.Instance().appVersion = data["build"]["version"];
		}
		isVersionRead = true;
		SDKProxy.SetSplashProgress(0.3f);
	}

	void Update()
	{
		// gameStart makes Init and GameStart run exactly once, on the first frame after the
		// version read finishes.
		if (isVersionRead && !gameStart)
		{
			gameStart = true;
			Game.Instance().Init(this);
			Game.Instance().GameStart();
		}
	}

	public enum DebugLogType : int
	{
		Close = 0,
		OpenLocal = 1,
	}
}
