/*
 * Holds the game's single instance along with the manager components and SDK hooks hung under one
 * persistent "Game" GameObject. GameEntry drives it in order: InitAndPlayLogoVideo copies the
 * entry flags and builds the root object with the SDK, time and push components. Init then copies
 * the debug settings, and GameStart registers the start-up mediator and builds the rest of the
 * managers. Static getters hand those managers to the rest of the game and return null until they
 * exist. The class also looks up localized strings in DBStore, computes the UI root size, and
 * forwards the Escape key to the SDK.
 */
using System.Collections;
using CALNEREN.Patterns;
using SanGuo.DB;
using UnityEngine;

public class Game
{
	/// <summary>
	/// Set by the constructor and by Instance(), so whichever runs first owns the singleton.
	/// </summary>
	private static Game instance;

	/// <summary>Message type of an ordinary request (eMsgType.NETMSG_COMMON).</summary>
	public enum UDPNT
	{
		DEFAULT = 4,
	}

	/// <summary>Message type the trial requests pass to SendProtocolToGS: an ordinary request.</summary>
	public const ushort MAX_MSG_BODY_LEN = (ushort)UDPNT.DEFAULT;

	public static bool isNewServerTrun;

	private GameObject mObjGameApp;
	private ScenesManager mScenesManager;
	private ResourceManager mResourceMgr;
	private UIManager mUIManager;
	private SGLocalization localization;
	private CameraManager mCameraMgr;
	private NetManager mNetMgr;
	private TimeManager mTimeMgr;
	private ModuleJumpManager mModuleJumpMgr;
	private AudioManager mAudioMgr;
	private SDKProxy mSDKProxy;
	private APNComponent mAPNComponet;
	private BattlePlayer mBattlePlayer;
	private GameStartLoad mGameStartLoad;
	/// <summary>
	/// The only component built with the object itself rather than in CreateManagers, so
	/// GetModelAssembly never returns null.
	/// </summary>
	private ModelAssembly mModelAssembly = new ModelAssembly();

	public bool saveBattleReport;
	public bool propertyDebug;
	private GameEntry.DebugLogType logType;
	public int DebugHeroID;
	public bool OpenDayCharge;
	private bool mShowFPS;
	public bool mPlayLocal;
	public UILabel debugLabel;
	private int mLogCount;
	public bool isUseDebugLabel;
	/// <summary>
	/// GameEntry caps its value at 6 before copying it here.
	/// </summary>
	public int openMuCount = 6;
	private string _appVersion = "0.0.0.1";

	protected Game()
	{
		instance = this;
		mGameStartLoad = null;
	}

	public GameEntry.DebugLogType DebugLogType
	{
		get { return logType; }
	}

	public string CameraFileName { get; set; }

	public bool showFPS
	{
		get { return mShowFPS; }
	}

	public bool playLocal
	{
		get { return mPlayLocal; }
	}

	public bool guide { get; set; }
	public bool alwaysPrologue { get; set; }
	public bool skipPVE { get; set; }
	public bool battleSpecialCamera { get; set; }
	public bool forceCloseBattleBodyEffect { get; set; }
	public bool sceneFirstFight { get; set; }
	public int gameTimeZone { get; set; }

	public string appVersion
	{
		get { return _appVersion; }
		set { _appVersion = value; }
	}

	/// <summary>
	/// Creates the instance lazily on the first call; every static getter goes through this.
	/// </summary>
	public static Game Instance()
	{
		if (instance == null)
		{
			instance = new Game();
		}
		return instance;
	}

	/// <summary>
	/// Handles only errors and exceptions. After 21 entries have built up, the next error clears
	/// the label and counts it as the first again. A pending fight report is saved once as
	/// "FightReportDataErr" and the flag is cleared, but only in the label branch. Local error
	/// collection runs whether or not the label is in use.
	/// </summary>
	public void DebugCallBack(string logString, string stackTrace, LogType type)
	{
		if (type == LogType.Error || type == LogType.Exception)
		{
			if (debugLabel != null && isUseDebugLabel)
			{
				if (mLogCount > 20)
				{
					debugLabel.text = string.Empty;
					mLogCount = 0;
				}
				debugLabel.text += logString + "\n" + stackTrace + "\n";
				mLogCount++;
				if (Battle.BattleDataTable.Instance.fightReportExist)
				{
					BattleScene battleScene = GetScenesManager().GetBattleScene();
					battleScene.SaveFightReport("FightReportDataErr");
					Battle.BattleDataTable.Instance.fightReportExist = false;
				}
			}
			if (CollectError.isOpenCollectError)
			{
				string error = string.Format("{0}\n{1}", logString, stackTrace);
				CollectError.SaveErrorToLocal(error);
			}
		}
	}

	/// <summary>
	/// Copies the inspector flags that CreateGameAppOBJ reads (mShowFPS) before building the root
	/// object; it plays nothing itself.
	/// </summary>
	public void InitAndPlayLogoVideo(GameEntry entry)
	{
		mShowFPS = entry.showFPS;
		mPlayLocal = entry.playLocal;
		guide = entry.guide;
		alwaysPrologue = entry.alwaysPrologue;
		skipPVE = entry.skipPVE;
		battleSpecialCamera = entry.battleSpecialCamera;
		forceCloseBattleBodyEffect = entry.forceCloseBattleBodyEffect;
		sceneFirstFight = entry.sceneFirstFight;
		openMuCount = entry.openMuCount;
		CreateGameAppOBJ();
	}

	public void Init(GameEntry entry)
	{
		saveBattleReport = entry.saveBattleReport;
		propertyDebug = entry.propertyDebug;
		DebugHeroID = entry.DebugHeroID;
		Battle.BattleGlobal.Init();
	}

	/// <summary>
	/// Any mediator already registered under GameStartLoad.NAME is removed first, so a repeat call
	/// swaps in the new loader instead of clashing. The managers are built before Start runs, and
	/// channels starting with "appStore" also request a version check through ServerListProxy.
	/// </summary>
	public void GameStart()
	{
		mGameStartLoad = new GameStartLoad();
		if (Facade.Instance.HasMediator(GameStartLoad.NAME))
		{
			Facade.Instance.RemoveMediator(GameStartLoad.NAME);
		}
		Facade.Instance.RegisterMediator(mGameStartLoad);
		CreateManagers();
		mGameStartLoad.Start();
		if (SDKProxy.GetSDKChannel().StartsWith("appStore"))
		{
			ServerListProxy serverListProxy = Facade.Instance.RetrieveProxy(ServerListProxy.NAME) as ServerListProxy;
			serverListProxy.ReqVersionCheck();
		}
	}

	/// <summary>
	/// Does nothing once the root exists. The SDK proxy is created and initialised first, and the
	/// rest of this method subscribes to its events.
	/// </summary>
	private void CreateGameAppOBJ()
	{
		if (mObjGameApp != null)
		{
			return;
		}
		mObjGameApp = new GameObject("Game");
		mSDKProxy = mObjGameApp.AddComponent<SDKProxy>();
		mSDKProxy.InitProxy();
		// Maps the SDK's init, login and logout events onto the SDKLogin, LoginCallBack and
		// SDKLogout notifications; any other event is ignored.
		SDKProxy.SDKEvent += delegate(string evt)
		{
			// The platform SDK's answers reach the windows as the notifications named after them.
			if (evt == SDKProxy.EVENT_INIT) Facade.Instance.SendNotification(NotifyTypes.SDKLogin);
			else if (evt == SDKProxy.EVENT_LOGIN) Facade.Instance.SendNotification(NotifyTypes.LoginCallBack);
			else if (evt == SDKProxy.EVENT_LOGOUT) Facade.Instance.SendNotification(NotifyTypes.SDKLogout);
		};
		mObjGameApp.AddComponent<GameAppComponent>();
		// The FPS display is added only when showFPS is set and the app is not on Android or
		// iPhone.
		if (mShowFPS && Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer)
		{
			mObjGameApp.AddComponent<ShowFPS>();
		}
		mTimeMgr = mObjGameApp.AddComponent<TimeManager>();
		// Keeps the root across scene loads; managers parented under it in CreateManagers survive
		// with it.
		Object.DontDestroyOnLoad(mObjGameApp.transform);
		mAPNComponet = mObjGameApp.AddComponent<APNComponent>();
	}

	/// <summary>
	/// Destroys the root and its child manager objects now, then clears the references so the next
	/// CreateGameAppOBJ and CreateManagers build fresh ones.
	/// </summary>
	public void DestoryGameObj()
	{
		Object.DestroyImmediate(mObjGameApp);
		mObjGameApp = null;
		mScenesManager = null;
		mResourceMgr = null;
		mUIManager = null;
		localization = null;
		mCameraMgr = null;
		mNetMgr = null;
		mTimeMgr = null;
		mModuleJumpMgr = null;
		mAudioMgr = null;
		mSDKProxy = null;
		mAPNComponet = null;
	}

	/// <summary>
	/// Needs the root from CreateGameAppOBJ and returns without it. Each manager is created only
	/// while its field is null, and it is parented under the root so it shares the root's lifetime.
	/// </summary>
	private void CreateManagers()
	{
		if (mObjGameApp == null)
		{
			return;
		}
		if (mScenesManager == null)
		{
			GameObject obj = new GameObject("ScenesManager");
			mScenesManager = obj.AddComponent<ScenesManager>();
			mScenesManager.transform.parent = mObjGameApp.transform;
		}
		if (mResourceMgr == null)
		{
			GameObject obj = new GameObject("ResourceManager");
			mResourceMgr = obj.AddComponent<ResourceManager>();
			mResourceMgr.transform.parent = mObjGameApp.transform;
		}
		if (mUIManager == null)
		{
			GameObject obj = new GameObject("UIManager");
			mUIManager = obj.AddComponent<UIManager>();
			mUIManager.transform.parent = mObjGameApp.transform;
			mUIManager.DBWndInit = false;
		}
		if (mNetMgr == null)
		{
			GameObject obj = new GameObject("NetManager");
			mNetMgr = obj.AddComponent<NetManager>();
			mNetMgr.transform.parent = mObjGameApp.transform;
			// The network manager registers its proxies as soon as it is created.
			mNetMgr.RegistNetProxys(true);
		}
		if (mModuleJumpMgr == null)
		{
			GameObject obj = new GameObject("ModuleJumpManager");
			mModuleJumpMgr = obj.AddComponent<ModuleJumpManager>();
			mModuleJumpMgr.transform.parent = mObjGameApp.transform;
		}
		if (mCameraMgr == null)
		{
			GameObject obj = new GameObject("CameraManager");
			mCameraMgr = obj.AddComponent<CameraManager>();
			mCameraMgr.transform.parent = mObjGameApp.transform;
		}
		if (mBattlePlayer == null)
		{
			GameObject obj = new GameObject("BattlePlayer");
			mBattlePlayer = obj.AddComponent<BattlePlayer>();
			mBattlePlayer.transform.parent = mObjGameApp.transform;
		}
		if (mAudioMgr == null)
		{
			GameObject obj = new GameObject("AudioManager");
			mAudioMgr = obj.AddComponent<AudioManager>();
			mAudioMgr.transform.parent = mObjGameApp.transform;
		}
		if (localization == null)
		{
			localization = new SGLocalization();
		}
		// Runs on every call, even when the UI manager already existed; the block above makes sure
		// mUIManager is set.
		mUIManager.Init();
		mUIManager.InitDBWnd();
	}

	/// <summary>
	/// This and the getters below return the field as it stands, so they give null before the
	/// matching creation step or after DestoryGameObj.
	/// </summary>
	public static SDKProxy GetSDKProxy()
	{
		return Instance().mSDKProxy;
	}

	public static ResourceManager GetResourceManager()
	{
		return Instance().mResourceMgr;
	}

	public static ScenesManager GetScenesManager()
	{
		return Instance().mScenesManager;
	}

	public static CameraManager GetCameraManager()
	{
		return Instance().mCameraMgr;
	}

	public static UIManager GetUIManager()
	{
		return Instance().mUIManager;
	}

	public static ModuleJumpManager GetModuleJumpManager()
	{
		return Instance().mModuleJumpMgr;
	}

	/// <summary>
	/// This and GetDBDataLoader both return the same DBStore.instance that GameEntry.Awake assigns.
	/// </summary>
	public static DBStore GetDBManager()
	{
		return DBStore.instance;
	}

	public static DBStore GetDBDataLoader()
	{
		return DBStore.instance;
	}

	public static SGLocalization GetLocalization()
	{
		return Instance().localization;
	}

	public static NetManager GetNetManager()
	{
		return Instance().mNetMgr;
	}

	public static BattlePlayer GetBattlePlayer()
	{
		return Instance().mBattlePlayer;
	}

	public static TimeManager GetTimeManager()
	{
		return Instance().mTimeMgr;
	}

	public static AudioManager GetAudioManager()
	{
		return Instance().mAudioMgr;
	}

	public static APNComponent GetAPNComponent()
	{
		return Instance().mAPNComponet;
	}

	public static ModelAssembly GetModelAssembly()
	{
		return Instance().mModelAssembly;
	}

	/// <summary>
	/// A null key returns "Key Null". A found, non-empty value has literal backslash-n pairs turned
	/// into newlines. A found but empty value logs an error and returns the key, and a missing
	/// entry returns the key silently.
	/// </summary>
	public static string GetLanguageByKey(string key)
	{
		if (key != null)
		{
			Language language = ((DBStore)DBStore.instance).getLanguage(key);
			if (language != null && !string.IsNullOrEmpty(language.Value))
			{
				return language.Value.Replace("\\n", "\n");
			}
			if (language != null && string.IsNullOrEmpty(language.Value))
			{
				Debug.LogError(string.Format("GetLanguageByKey {0} ", key));
			}
			return key;
		}
		return "Key Null";
	}

	/// <summary>
	/// Formats only when arguments are given; with none, the stored text is returned without
	/// formatting. A missing or empty entry returns the key as it is, unformatted.
	/// </summary>
	public static string GetLanguageByKeyValue(string key, params object[] objs)
	{
		Language language = ((DBStore)DBStore.instance).getLanguage(key);
		if (language != null && !string.IsNullOrEmpty(language.Value))
		{
			if (objs.Length != 0)
			{
				return string.Format(language.Value, objs).Replace("\\n", "\n");
			}
			return language.Value.Replace("\\n", "\n");
		}
		return key;
	}

	/// <summary>
	/// Unlike GetLanguageByKeyValue, a missing entry uses the key itself as the format string. For
	/// example, an unknown key "Win {0}" with argument 3 gives "Win 3". An empty key is returned as
	/// it is.
	/// </summary>
	public static string GetLanguageByKey(string key, params object[] objs)
	{
		Language language = ((DBStore)DBStore.instance).getLanguage(key);
		if (language != null && !string.IsNullOrEmpty(language.Value))
		{
			return string.Format(language.Value, objs).Replace("\\n", "\n");
		}
		if (!string.IsNullOrEmpty(key))
		{
			return string.Format(key, objs).Replace("\\n", "\n");
		}
		return key;
	}

	/// <summary>
	/// The height is fixed by aspect ratio (height/width) and the width is scaled to match. For
	/// 1024x768, the ratio is 0.75 &gt; 0.72, giving (1024, 768). For 1920x1080, the ratio is
	/// 0.5625, giving height 640 and width round(640/0.5625) = 1138.
	/// </summary>
	public static Vector2 GetUIRootSize()
	{
		Vector2 size = Vector2.zero;
		float ratio = Screen.height * 1f / (Screen.width * 1f);
		if (ratio > 0.72f)
		{
			size = new Vector2(Mathf.Round(768f / ratio), 768f);
		}
		else
		{
			size = new Vector2(Mathf.Round(640f / ratio), 640f);
		}
		return size;
	}

	/// <summary>
	/// Game is a plain class, so this runs only when something calls it. Escape sends a back-key
	/// JSON message to the SDK, which needs mSDKProxy from InitAndPlayLogoVideo. The start loader
	/// is updated only after GameStart has created it.
	/// </summary>
	public void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Hashtable table = new Hashtable();
			table.Add("msg", "keyPressed");
			table.Add("key", "back");
			string json = SanGuo.MiniJSON.jsonEncode(table);
			mSDKProxy.SendMsgToSdk(json);
		}
		if (mGameStartLoad != null)
		{
			mGameStartLoad.Update();
		}
	}
}
