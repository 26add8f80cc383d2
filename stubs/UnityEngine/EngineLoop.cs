// Stand-in for the game engine: the host loop. The engine itself pumps frames; here the start program does,
// through EngineLoop: each frame advances Time by a fixed step and runs, in the engine's order, Start,
// FixedUpdate, Invoke timers, Update, coroutines, LateUpdate, end-of-frame coroutines, then pending destroys.
//
// Settings (environment variables, each with a default under the working directory):
//   ENGINE_DATA_PATH            Application.dataPath            (default ./Data)
//   ENGINE_STREAMING_ASSETS     Application.streamingAssetsPath (default <dataPath>/StreamingAssets)
//   ENGINE_PERSISTENT_DATA_PATH Application.persistentDataPath  (default ./PersistentData)
//   ENGINE_RESOURCES_PATH       folders Resources.Load reads, separated by the path separator (default <dataPath>/Resources)
//   ENGINE_SCENES_PATH          folder of scene files for SceneManager (default <dataPath>/Scenes)
//   ENGINE_PLATFORM             Application.platform, a RuntimePlatform name (default WindowsPlayer)
//   ENGINE_LOG                  console log level: none, error, warning, log (default log)
// The same settings can be set from code through the EngineLoop properties before the first frame.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace UnityEngine
{
	public static class EngineLoop
	{
		static string sDataPath, sStreamingAssetsPath, sPersistentDataPath, sResourcesPath, sScenesPath;
		static RuntimePlatform? sPlatform;
		static float sFixedAccumulator;

		/// <summary>Length of one frame in seconds (unscaled); default 1/30.</summary>
		public static float FrameTime { get; set; } = 1f / 30f;

		/// <summary>When true, each frame waits until the wall clock has caught up with the frame's time.</summary>
		public static bool RealTime { get; set; }

		/// <summary>Set by Application.Quit; the Run methods stop when it is set.</summary>
		public static bool QuitRequested { get; internal set; }

		public static string DataPath
		{
			get { return sDataPath ?? (sDataPath = Full(Env("ENGINE_DATA_PATH") ?? "Data")); }
			set { sDataPath = Full(value); }
		}

		public static string StreamingAssetsPath
		{
			get { return sStreamingAssetsPath ?? (sStreamingAssetsPath = Full(Env("ENGINE_STREAMING_ASSETS") ?? Path.Combine(DataPath, "StreamingAssets"))); }
			set { sStreamingAssetsPath = Full(value); }
		}

		public static string PersistentDataPath
		{
			get { return sPersistentDataPath ?? (sPersistentDataPath = Full(Env("ENGINE_PERSISTENT_DATA_PATH") ?? "PersistentData")); }
			set { sPersistentDataPath = Full(value); PlayerPrefs.Unload(); }
		}

		public static string ResourcesPath
		{
			get { return sResourcesPath ?? (sResourcesPath = FullList(Env("ENGINE_RESOURCES_PATH") ?? Path.Combine(DataPath, "Resources"))); }
			set { sResourcesPath = FullList(value); }
		}

		public static string ScenesPath
		{
			get { return sScenesPath ?? (sScenesPath = Full(Env("ENGINE_SCENES_PATH") ?? Path.Combine(DataPath, "Scenes"))); }
			set { sScenesPath = Full(value); }
		}

		public static RuntimePlatform Platform
		{
			get
			{
				if (sPlatform == null)
				{
					RuntimePlatform p;
					string s = Env("ENGINE_PLATFORM");
					sPlatform = s != null && Enum.TryParse(s, true, out p) ? p : RuntimePlatform.WindowsPlayer;
				}
				return sPlatform.Value;
			}
			set { sPlatform = value; }
		}

		static string Env(string name)
		{
			string v = Environment.GetEnvironmentVariable(name);
			return string.IsNullOrEmpty(v) ? null : v;
		}

		static string Full(string path) { return Path.GetFullPath(path).Replace('\\', '/').TrimEnd('/'); }

		// Several resources folders, separated by the path separator, are searched in turn, as the engine merges its Resources folders.
		static string FullList(string paths) { return string.Join(Path.PathSeparator.ToString(), Array.ConvertAll(paths.Split(Path.PathSeparator), Full)); }

		/// <summary>Creates a root game object holding a new T whose fields the setup sets before the engine
		/// calls its Awake and OnEnable (as the engine loads a scene object's saved fields before Awake; a saved
		/// list or array left unset loads empty, not null).</summary>
		public static T Spawn<T>(string name, Action<T> setup) where T : Component
		{
			GameObject go = new GameObject(name);
			go.SetActive(false);
			T component = go.AddComponent<T>();
			Cloner.EmptySavedCollections(component);
			if (setup != null) setup(component);
			go.SetActive(true);
			return component;
		}

		/// <summary>Runs one frame of FrameTime seconds.</summary>
		public static void Step() { Step(FrameTime); }

		/// <summary>Runs one frame of the given length in seconds (unscaled).</summary>
		public static void Step(float deltaTime)
		{
			Time.BeginFrame(deltaTime);
			Input.BeginFrame();
			World.RunStarts();

			sFixedAccumulator += Time.deltaTime;
			int fixedSteps = 0;
			while (sFixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0f && fixedSteps < 8)
			{
				sFixedAccumulator -= Time.fixedDeltaTime;
				fixedSteps++;
				Time.s_InFixedTimeStep = true;
				World.Run(World.Phase.FixedUpdate);
				Coroutines.RunFixedPhase();
				Time.s_InFixedTimeStep = false;
			}
			if (fixedSteps == 8) sFixedAccumulator = 0f;

			Invokes.Run();
			World.Run(World.Phase.Update);
			Coroutines.RunUpdatePhase();
			World.Run(World.Phase.LateUpdate);
			Coroutines.RunEndOfFramePhase();
			World.ProcessDestroyQueue();
			UnityEngine.SceneManagement.SceneManager.ProcessPendingLoads();

			if (RealTime)
			{
				double ahead = Time.unscaledTime - Time.realtimeSinceStartup;
				if (ahead > 0.001) Thread.Sleep(TimeSpan.FromSeconds(ahead));
			}
		}

		/// <summary>Runs the given number of frames (stops early once Application.Quit was called).</summary>
		public static void RunFrames(int frames)
		{
			for (int i = 0; i < frames && !QuitRequested; i++) Step();
		}

		/// <summary>Runs frames until the given (unscaled) time has passed.</summary>
		public static void RunSeconds(float seconds)
		{
			float end = Time.unscaledTime + seconds;
			while (Time.unscaledTime + FrameTime * 0.5f < end && !QuitRequested) Step();
		}

		/// <summary>Runs frames until the condition holds or the time runs out; tells whether it held.</summary>
		public static bool RunUntil(Func<bool> condition, float maxSeconds)
		{
			float end = Time.unscaledTime + maxSeconds;
			while (!condition())
			{
				if (Time.unscaledTime >= end || QuitRequested) return false;
				Step();
			}
			return true;
		}

		/// <summary>Sends OnApplicationQuit to every behaviour, as the engine does when the player quits.</summary>
		public static void Shutdown()
		{
			World.Broadcast("OnApplicationQuit", null);
		}

		/// <summary>Empties the world: destroys every object, drops coroutines, timers and scene loads, and
		/// restarts Time and the quit flag. Log callbacks and settings stay.</summary>
		public static void Reset()
		{
			World.Reset();
			Coroutines.Reset();
			Invokes.Reset();
			UnityEngine.SceneManagement.SceneManager.ResetLoads();
			Time.Reset();
			sFixedAccumulator = 0f;
			QuitRequested = false;
		}
	}

	public static class Time
	{
		static readonly Stopwatch sClock = Stopwatch.StartNew();
		static float sTime, sUnscaledTime, sDeltaTime, sUnscaledDeltaTime, sFixedTime;
		static int sFrameCount;
		static float sTimeScale = 1f;
		internal static bool s_InFixedTimeStep;

		internal static void BeginFrame(float dt)
		{
			sFrameCount++;
			sUnscaledDeltaTime = dt;
			sDeltaTime = Mathf.Min(dt, maximumDeltaTime) * sTimeScale;
			sUnscaledTime += dt;
			sTime += sDeltaTime;
		}

		internal static void Reset()
		{
			sTime = sUnscaledTime = sDeltaTime = sUnscaledDeltaTime = sFixedTime = 0f;
			sFrameCount = 0;
			sTimeScale = 1f;
		}

		/// <summary>Game time in seconds: the sum of the scaled frame steps.</summary>
		public static float time { get { return sTime; } }
		public static float deltaTime { get { return s_InFixedTimeStep ? fixedDeltaTime : sDeltaTime; } }
		public static float unscaledTime { get { return sUnscaledTime; } }
		public static float unscaledDeltaTime { get { return sUnscaledDeltaTime; } }
		public static float smoothDeltaTime { get { return sDeltaTime; } }
		public static float fixedTime { get { return sTime; } }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static float timeSinceLevelLoad { get { return sTime; } }
		public static int frameCount { get { return sFrameCount; } }
		public static int captureFramerate { get; set; }

		/// <summary>Wall-clock seconds since the process started.</summary>
		public static float realtimeSinceStartup { get { return (float)sClock.Elapsed.TotalSeconds; } }

		public static float timeScale
		{
			get { return sTimeScale; }
			set
			{
				if (value < 0f) throw new UnityException("Time.timeScale is out of range. Needs to be between 0 and 100.");
				sTimeScale = value;
			}
		}
	}
}
