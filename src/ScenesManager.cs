/*
 * Owns the client's scene objects and switches between them. ChangeScene leaves the current
 * scene, loads the engine level of the next one (the main city's once the role's data is in) and,
 * once the level is in, marks that scene loaded and calls its OnEnterScene with the given parameter.
 * Scene objects are created on first use as children of the manager, so they live as long as the
 * game object does. While a full-screen window background is shown, the scene camera draws nothing
 * (SetCullingMask / ResetCullingMask, counted so stacked windows restore it only when the last one
 * closes).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenesManager : MonoBehaviour
{
	public const string LOADING_LEVEL = "Loading";

	private GameObject mRoot;
	private Dictionary<string, SceneBase> mScenes = new Dictionary<string, SceneBase>();
	private SceneBase mCurScene;
	private string mCurLevelName = string.Empty;
	private int mCullingCount = 0;
	private int mSavedCullingMask = -1;
	private Camera mCulledCamera;

	public SceneBase CurrentScene
	{
		get { return mCurScene; }
	}

	/// <summary>The engine level now loaded.</summary>
	public string CurrentSceneName
	{
		get { return mCurLevelName; }
	}

	public void Init(GameObject root)
	{
		mRoot = root != null ? root : gameObject;
	}

	void Start()
	{
		// The battle scene hears the fights' answers from the start, whichever feature fights first.
		GetBattleScene();
	}

	private T GetOrCreate<T>(string sceneName) where T : Component
	{
		if (mRoot == null)
		{
			mRoot = gameObject;
		}
		Transform child = mRoot.transform.Find(typeof(T).Name);
		T scene = child != null ? child.GetComponent<T>() : null;
		if (scene == null)
		{
			GameObject sceneObject = new GameObject(typeof(T).Name);
			sceneObject.transform.parent = mRoot.transform;
			scene = sceneObject.AddComponent<T>();
		}
		SceneBase sb = scene as SceneBase;
		if (sb != null)
		{
			if (string.IsNullOrEmpty(sb.SceneName))
			{
				sb.SceneName = sceneName;
			}
			if (string.IsNullOrEmpty(sb.LevelName))
			{
				sb.LevelName = sceneName;
			}
			mScenes[sb.SceneName] = sb;
		}
		return scene;
	}

	private SceneBase GetScene(string sceneName)
	{
		SceneBase scene;
		if (mScenes.TryGetValue(sceneName, out scene) && scene != null)
		{
			return scene;
		}
		if (sceneName == LoginScene.NAME) return GetLoginScene();
		if (sceneName == MainScene.NAME) return GetMainScene();
		if (sceneName == TravelScene.NAME) return GetTravelScene();
		if (sceneName == CampResScene.NAME) return GetCampResScene();
		if (sceneName == CampGrainScene.NAME) return GetCampGrainScene();
		if (sceneName == CampThroughScene.NAME) return GetCampThroughScene();
		if (sceneName == MagicalBoxScene.NAME) return GetMagicalBoxScene();
		if (sceneName == TalentChooseCardScene.NAME) return GetTalentChooseCardScene();
		if (sceneName == LegionWarScene.NAME) return GetLegionWarScene();
		if (sceneName == GuildWarMainScene.NAME) return GetGuildWarMainScene();
		if (sceneName == HeroTrialScene.NAME) return GetHeroTrialScene();
		if (sceneName == GetStarScene.NAME) return GetGetStarScene();
		GetBattleScene();
		if (mScenes.TryGetValue(sceneName, out scene))
		{
			return scene;
		}
		return null;
	}

	public LoginScene GetLoginScene() { return GetOrCreate<LoginScene>(LoginScene.NAME); }
	public MainScene GetMainScene() { return GetOrCreate<MainScene>(MainScene.NAME); }
	public BattleScene GetBattleScene() { return GetOrCreate<BattleScene>("BattleScene"); }
	public TravelScene GetTravelScene() { return GetOrCreate<TravelScene>(TravelScene.NAME); }
	public CampResScene GetCampResScene() { return GetOrCreate<CampResScene>(CampResScene.NAME); }
	public CampGrainScene GetCampGrainScene() { return GetOrCreate<CampGrainScene>(CampGrainScene.NAME); }
	public CampThroughScene GetCampThroughScene() { return GetOrCreate<CampThroughScene>(CampThroughScene.NAME); }
	public MagicalBoxScene GetMagicalBoxScene() { return GetOrCreate<MagicalBoxScene>(MagicalBoxScene.NAME); }
	public TalentChooseCardScene GetTalentChooseCardScene() { return GetOrCreate<TalentChooseCardScene>(TalentChooseCardScene.NAME); }
	public LegionWarScene GetLegionWarScene() { return GetOrCreate<LegionWarScene>(LegionWarScene.NAME); }
	public GuildWarMainScene GetGuildWarMainScene() { return GetOrCreate<GuildWarMainScene>(GuildWarMainScene.NAME); }
	public HeroTrialScene GetHeroTrialScene() { return GetOrCreate<HeroTrialScene>(HeroTrialScene.NAME); }
	public GetStarScene GetGetStarScene() { return GetOrCreate<GetStarScene>(GetStarScene.NAME); }

	/// <summary>True when the named scene is the current one and its level has finished loading.</summary>
	public bool IsSceneLoaded(string sceneName)
	{
		return mCurScene != null && mCurScene.SceneName == sceneName && mCurScene.IsLoaded;
	}

	/// <summary>Loads the loading level shown while the game starts.</summary>
	public void EnterLoadingScene(bool loadLevel)
	{
		if (mCurScene != null)
		{
			mCurScene.OnLeaveScene();
			mCurScene.IsLoaded = false;
			mCurScene = null;
		}
		mCurLevelName = LOADING_LEVEL;
		if (loadLevel)
		{
			SceneManager.LoadScene(LOADING_LEVEL);
		}
	}

	/// <summary>Makes a scene current for a level that is already loaded.</summary>
	public void SetCurScene(string levelName, SceneBase scene)
	{
		if (mCurScene != null && mCurScene != scene)
		{
			mCurScene.OnLeaveScene();
			mCurScene.IsLoaded = false;
		}
		mCurScene = scene;
		mCurLevelName = levelName;
		if (scene != null)
		{
			scene.IsLoaded = true;
		}
	}

	public void ChangeScene(string sceneName)
	{
		ChangeScene(sceneName, null);
	}

	public void ChangeScene(string sceneName, object param)
	{
		SceneBase scene = GetScene(sceneName);
		if (scene == null)
		{
			Debug.LogError("ChangeScene: no scene named " + sceneName);
			return;
		}
		if (mCurScene != null)
		{
			mCurScene.OnLeaveScene();
			mCurScene.IsLoaded = false;
		}
		mCurScene = scene;
		scene.IsLoaded = false;
		mCullingCount = 0;
		mCulledCamera = null;
		StartCoroutine(LoadLevel(scene, param));
	}

	private IEnumerator LoadLevel(SceneBase scene, object param)
	{
		// The main city's level comes in once the role's data is in: its objects read the role's base
		// info when they start, and the login starts this load before the role's init info arrives.
		if (scene is MainScene)
		{
			PlayerProxy player = CALNEREN.Patterns.Facade.Instance.RetrieveProxy(PlayerProxy.NAME) as PlayerProxy;
			while (player.playerBaseInfo == null)
			{
				yield return null;
			}
			if (mCurScene != scene)
			{
				yield break;
			}
		}
		string levelName = string.IsNullOrEmpty(scene.LevelName) ? scene.SceneName : scene.LevelName;
		HashSet<GameObject> before = new HashSet<GameObject>(SceneManager.GetActiveScene().GetRootGameObjects());
		AsyncOperation op = SceneManager.LoadSceneAsync(levelName);
		while (op != null && !op.isDone)
		{
			yield return null;
		}
		if (mCurScene != scene)
		{
			yield break;
		}
		mCurLevelName = levelName;
		scene.LevelRoots.Clear();
		foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
		{
			if (!before.Contains(root))
			{
				scene.LevelRoots.Add(root);
			}
		}
		scene.IsLoaded = true;
		scene.OnEnterScene(param);
	}

	public void SetCullingMask()
	{
		if (mCullingCount == 0)
		{
			mCulledCamera = Camera.main;
			if (mCulledCamera != null)
			{
				mSavedCullingMask = mCulledCamera.cullingMask;
				mCulledCamera.cullingMask = 0;
			}
		}
		mCullingCount++;
	}

	public void ResetCullingMask()
	{
		if (mCullingCount == 0)
		{
			return;
		}
		mCullingCount--;
		if (mCullingCount == 0 && mCulledCamera != null)
		{
			mCulledCamera.cullingMask = mSavedCullingMask;
			mCulledCamera = null;
		}
	}
}
