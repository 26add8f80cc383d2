// Stand-in for the game engine: scene loading. Loading a scene in single mode destroys every root object not
// kept with DontDestroyOnLoad and makes the named scene the active one; then the scene's objects come from
// "<name>.prefab" in EngineLoop.ScenesPath when that text file exists (the format of PrefabText; several
// trees allowed), else the scene is empty. The asynchronous form completes at the end of the next frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single = 0,
		Additive = 1
	}

	public struct Scene
	{
		internal string m_Name;
		internal int m_BuildIndex;

		public string name { get { return m_Name ?? string.Empty; } }
		public string path { get { return "Assets/Scenes/" + name + ".unity"; } }
		public int buildIndex { get { return m_BuildIndex; } }
		/// <summary>
		/// Always true in this stub; Unity gives false for a scene that is not loaded.
		/// </summary>
		public bool isLoaded { get { return true; } }
		public bool IsValid() { return m_Name != null; }
		/// <summary>
		/// Counts every root object in the world, including those kept with DontDestroyOnLoad;
		/// Unity counts only this scene's roots.
		/// </summary>
		public int rootCount { get { return World.Roots().Count; } }
		public GameObject[] GetRootGameObjects() { return World.Roots().ToArray(); }
		public static bool operator ==(Scene a, Scene b) { return a.m_Name == b.m_Name; }
		public static bool operator !=(Scene a, Scene b) { return a.m_Name != b.m_Name; }
		public override bool Equals(object other) { return other is Scene s && s == this; }
		public override int GetHashCode() { return name.GetHashCode(); }
	}

	public static class SceneManager
	{
		sealed class PendingLoad
		{
			public string Name;
			public LoadSceneMode Mode;
			public AsyncOperation Op;
			public int Frame;
		}

		static Scene sActive = new Scene { m_Name = "Main", m_BuildIndex = 0 };
		static readonly List<PendingLoad> sPending = new List<PendingLoad>();

		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		public static event Action<Scene> sceneUnloaded;
		public static event Action<Scene, Scene> activeSceneChanged;

		public static int sceneCount { get { return 1; } }
		public static int sceneCountInBuildSettings { get { return 1; } }

		public static Scene GetActiveScene() { return sActive; }
		public static bool SetActiveScene(Scene scene) { sActive = scene; return true; }
		public static Scene GetSceneByName(string name) { return new Scene { m_Name = name }; }

		public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
		/// <summary>
		/// The index only builds the name "Scene" plus the number; Unity looks the index up in the
		/// build settings.
		/// </summary>
		public static void LoadScene(int sceneBuildIndex) { LoadScene("Scene" + sceneBuildIndex, LoadSceneMode.Single); }
		public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode) { LoadScene("Scene" + sceneBuildIndex, mode); }

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			sPending.Add(new PendingLoad { Name = sceneName, Mode = mode, Op = new AsyncOperation(), Frame = Time.frameCount - 1 });
		}

		public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync("Scene" + sceneBuildIndex, LoadSceneMode.Single); }
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode) { return LoadSceneAsync("Scene" + sceneBuildIndex, mode); }

		public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
		{
			PendingLoad p = new PendingLoad { Name = sceneName, Mode = mode, Op = new AsyncOperation(), Frame = Time.frameCount };
			sPending.Add(p);
			return p.Op;
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			// Completes at once and removes no objects; Unity destroys the scene's objects when it
			// unloads.
			AsyncOperation op = new AsyncOperation();
			op.Complete();
			sceneUnloaded?.Invoke(new Scene { m_Name = sceneName });
			return op;
		}

		public static bool UnloadScene(string sceneName) { UnloadSceneAsync(sceneName); return true; }

		internal static void ProcessPendingLoads()
		{
			if (sPending.Count == 0) return;
			PendingLoad[] due = sPending.FindAll(p => p.Frame < Time.frameCount && p.Op.allowSceneActivation).ToArray();
			foreach (PendingLoad p in due)
			{
				sPending.Remove(p);
				Scene scene = new Scene { m_Name = p.Name };
				if (p.Mode == LoadSceneMode.Single)
				{
					Scene old = sActive;
					World.UnloadSceneObjects();
					sceneUnloaded?.Invoke(old);
					sActive = scene;
					activeSceneChanged?.Invoke(old, scene);
				}
				string file = System.IO.Path.Combine(EngineLoop.ScenesPath, p.Name + ".prefab");
				if (System.IO.File.Exists(file))
				{
					foreach (GameObject root in PrefabText.ReadAll(file))
					{
						GameObject go = (GameObject)Object.Instantiate(root);
						go.name = root.name;
					}
				}
				p.Op.Complete();
				sceneLoaded?.Invoke(scene, p.Mode);
				World.Broadcast("OnLevelWasLoaded", 0);
			}
		}

		internal static void ResetLoads()
		{
			sPending.Clear();
			sActive = new Scene { m_Name = "Main", m_BuildIndex = 0 };
		}
	}
}
