// Stand-in for the game engine: Debug (console and log callbacks), Application, Screen, SystemInfo and the
// other fixed device readings.
using System;
using System.IO;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		OSXDashboardPlayer = 4,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		LinuxEditor = 16,
		WebGLPlayer = 17
	}

	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown,
		Hungarian = 18
	}

	public static class Debug
	{
		static readonly object sLock = new object();
		static int sLevel = -1;

		public static bool isDebugBuild { get { return true; } }
		public static bool developerConsoleVisible { get; set; }

		// Console level: 0 none, 1 errors, 2 warnings, 3 all (ENGINE_LOG: none, error, warning, log).
		static int Level
		{
			get
			{
				if (sLevel < 0)
				{
					string s = (Environment.GetEnvironmentVariable("ENGINE_LOG") ?? "log").Trim().ToLowerInvariant();
					sLevel = s == "none" ? 0 : s == "error" ? 1 : s == "warning" ? 2 : 3;
				}
				return sLevel;
			}
		}

		internal static void Write(LogType type, object message, Exception exception)
		{
			string text = message != null ? message.ToString() : "Null";
			string stack = exception != null ? exception.StackTrace ?? string.Empty : string.Empty;
			int need = type == LogType.Log ? 3 : type == LogType.Warning ? 2 : 1;
			if (Level >= need)
			{
				lock (sLock)
				{
					if (type == LogType.Log) Console.Out.WriteLine(text);
					else Console.Error.WriteLine("[" + type + "] " + text + (stack.Length > 0 ? "\n" + stack : string.Empty));
				}
			}
			Application.Dispatch(text, stack, type);
		}

		public static void Log(object message) { Write(LogType.Log, message, null); }
		/// <summary>
		/// The context object is dropped in each overload that takes one; Unity uses it to point at
		/// the object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Write(LogType.Log, message, null); }
		public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
		public static void LogFormat(Object context, string format, params object[] args) { Write(LogType.Log, string.Format(format, args), null); }
		public static void LogWarning(object message) { Write(LogType.Warning, message, null); }
		public static void LogWarning(object message, Object context) { Write(LogType.Warning, message, null); }
		public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
		public static void LogWarningFormat(Object context, string format, params object[] args) { Write(LogType.Warning, string.Format(format, args), null); }
		public static void LogError(object message) { Write(LogType.Error, message, null); }
		public static void LogError(object message, Object context) { Write(LogType.Error, message, null); }
		public static void LogErrorFormat(string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
		public static void LogErrorFormat(Object context, string format, params object[] args) { Write(LogType.Error, string.Format(format, args), null); }
		public static void LogException(Exception exception) { Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void Assert(bool condition) { if (!condition) Write(LogType.Assert, "Assertion failed", null); }
		public static void Assert(bool condition, object message) { if (!condition) Write(LogType.Assert, message, null); }
		/// <summary>
		/// Does nothing here; Unity pauses the editor.
		/// </summary>
		public static void Break() { }
		public static void ClearDeveloperConsole() { }
		/// <summary>
		/// Debug lines and rays are not drawn.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		static readonly object sLock = new object();
		static LogCallback sRegistered;
		static int sTargetFrameRate = -1;

		public static event LogCallback logMessageReceived;
		public static event LogCallback logMessageReceivedThreaded;

		/// <summary>The older single-callback form: replaces the callback set before.</summary>
		public static void RegisterLogCallback(LogCallback handler) { lock (sLock) sRegistered = handler; }
		public static void RegisterLogCallbackThreaded(LogCallback handler) { lock (sLock) sRegistered = handler; }

		internal static void Dispatch(string condition, string stackTrace, LogType type)
		{
			LogCallback a, b, c;
			lock (sLock) { a = sRegistered; b = logMessageReceived; c = logMessageReceivedThreaded; }
			try
			{
				if (a != null) a(condition, stackTrace, type);
				if (b != null) b(condition, stackTrace, type);
				if (c != null) c(condition, stackTrace, type);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("[Exception in log callback] " + e);
			}
		}

		public static string dataPath { get { return EngineLoop.DataPath; } }
		public static string streamingAssetsPath { get { return EngineLoop.StreamingAssetsPath; } }
		public static string persistentDataPath
		{
			get
			{
				string p = EngineLoop.PersistentDataPath;
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static string temporaryCachePath
		{
			get
			{
				string p = Path.Combine(EngineLoop.PersistentDataPath, "Temp").Replace('\\', '/');
				Directory.CreateDirectory(p);
				return p;
			}
		}

		public static RuntimePlatform platform { get { return EngineLoop.Platform; } }
		public static bool isEditor { get { return platform == RuntimePlatform.WindowsEditor || platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.LinuxEditor; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		/// <summary>
		/// isPlaying and isFocused are fixed at true; Unity reports the real play and focus state.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static bool isFocused { get { return true; } }
		public static bool runInBackground { get; set; } = true;

		/// <summary>Fixed reading: the network is reachable by local area network.</summary>
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static int targetFrameRate { get { return sTargetFrameRate; } set { sTargetFrameRate = value; } }
		/// <summary>
		/// Fixed readings: the language, version strings and names below never come from the device
		/// or player settings, as they do in Unity.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.ChineseSimplified; } }
		public static string version { get { return "1.0"; } }
		public static string unityVersion { get { return "5.6.0f1"; } }
		public static string productName { get { return "Game"; } }
		public static string companyName { get { return "Company"; } }
		public static string identifier { get { return "com.company.game"; } }
		public static string bundleIdentifier { get { return identifier; } }
		public static bool isLoadingLevel { get { return false; } }
		/// <summary>
		/// isLoadingLevel and loadedLevel are fixed at false and 0 whatever scene was loaded; Unity
		/// reports the loading state and the loaded index.
		/// </summary>
		public static int loadedLevel { get { return 0; } }
		public static string loadedLevelName { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

		/// <summary>Asks the host loop to stop; behaviours get OnApplicationQuit.</summary>
		public static void Quit()
		{
			if (EngineLoop.QuitRequested) return;
			EngineLoop.QuitRequested = true;
			EngineLoop.Shutdown();
		}

		/// <summary>
		/// Only logs the address; Unity opens it in the system browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }

		public static void LoadLevel(string name) { UnityEngine.SceneManagement.SceneManager.LoadScene(name); }
		public static void LoadLevel(int index) { UnityEngine.SceneManagement.SceneManager.LoadScene(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name); }
		public static AsyncOperation LoadLevelAdditiveAsync(string name) { return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name, UnityEngine.SceneManagement.LoadSceneMode.Additive); }
		public static void LoadLevelAdditive(string name) { UnityEngine.SceneManagement.SceneManager.LoadScene(name, UnityEngine.SceneManagement.LoadSceneMode.Additive); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public enum ScreenOrientation
	{
		Unknown = 0,
		Portrait = 1,
		PortraitUpsideDown = 2,
		LandscapeLeft = 3,
		LandscapeRight = 4,
		AutoRotation = 5,
		Landscape = 3
	}

	/// <summary>Fixed readings of a 1280x720 landscape screen.</summary>
	public static class Screen
	{
		static int sWidth = 1280, sHeight = 720;

		public static int width { get { return sWidth; } }
		public static int height { get { return sHeight; } }
		public static float dpi { get { return 160f; } }
		public static bool fullScreen { get; set; }
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;
		public static bool autorotateToPortrait { get; set; }
		public static bool autorotateToPortraitUpsideDown { get; set; }
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static Resolution currentResolution { get { return new Resolution { width = sWidth, height = sHeight, refreshRate = 60 }; } }

		public static void SetResolution(int width, int height, bool fullscreen) { sWidth = width; sHeight = height; fullScreen = fullscreen; }
		/// <summary>
		/// The preferred refresh rate is dropped and currentResolution still reports 60.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate) { SetResolution(width, height, fullscreen); }
	}

	public struct Resolution
	{
		public int width;
		public int height;
		public int refreshRate;
	}

	/// <summary>Fixed readings of a desktop device.</summary>
	public static class SystemInfo
	{
		public static string deviceModel { get { return "PC"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string deviceUniqueIdentifier { get { return "0000000000000000000000000000000000000000"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return "x86_64"; } }
		public static int systemMemorySize { get { return 4096; } }
		public static int graphicsMemorySize { get { return 1024; } }
		public static int graphicsShaderLevel { get { return 30; } }
		public static string graphicsDeviceName { get { return "None"; } }
		public static bool supportsImageEffects { get { return false; } }
	}

	public static class Caching
	{
		/// <summary>
		/// Nothing is cleared; both calls report success.
		/// </summary>
		public static bool CleanCache() { return true; }
		public static bool ClearCache() { return true; }
		public static bool ready { get { return true; } }
	}

	public static class QualitySettings
	{
		static int sLevel = 3;
		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return sLevel; }
		public static void SetQualityLevel(int index) { sLevel = Mathf.Clamp(index, 0, 5); }
		/// <summary>
		/// applyExpensiveChanges is ignored here and in the level steps below.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { SetQualityLevel(index); }
		public static void IncreaseLevel() { SetQualityLevel(sLevel + 1); }
		public static void IncreaseLevel(bool applyExpensiveChanges) { IncreaseLevel(); }
		public static void DecreaseLevel() { SetQualityLevel(sLevel - 1); }
		public static void DecreaseLevel(bool applyExpensiveChanges) { DecreaseLevel(); }
		public static int vSyncCount { get; set; }
		public static int antiAliasing { get; set; }
	}
}
