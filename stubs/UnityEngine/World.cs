// Stand-in for the game engine: the scene registry and the lifecycle of behaviours (Awake, OnEnable, Start,
// Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy), called by reflection as the engine calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Keeps the lists of scene game objects and behaviours and drives their engine messages:
	/// adding a component, changing the enabled or active state, and destroying all route through
	/// here, while Messages finds each message by reflection once per type and calls it, logging
	/// the exception if one is thrown. RunStarts gives Start to behaviours whose OnEnable has run,
	/// and Run gives the other phases only to started ones. Destroy requests wait in a queue until
	/// ProcessDestroyQueue finds their time has come, and that call also drops destroyed entries
	/// from both lists.
	/// </summary>
	internal static class World
	{
		static readonly List<GameObject> sObjects = new List<GameObject>();
		static readonly List<Behaviour> sBehaviours = new List<Behaviour>();
		static readonly List<KeyValuePair<Object, float>> sDestroyQueue = new List<KeyValuePair<Object, float>>();

		internal static void Register(GameObject go) { sObjects.Add(go); }

		internal static List<GameObject> SceneObjects()
		{
			List<GameObject> r = new List<GameObject>(sObjects.Count);
			foreach (GameObject go in sObjects)
				if (!go.m_Destroyed && go.m_InScene) r.Add(go);
			return r;
		}

		internal static List<GameObject> Roots()
		{
			List<GameObject> r = new List<GameObject>();
			foreach (GameObject go in sObjects)
				if (!go.m_Destroyed && go.m_InScene && go.m_Transform.m_Parent == null) r.Add(go);
			return r;
		}

		internal static int RootIndex(Transform t) { return Roots().IndexOf(t.m_GameObject); }

		// An asset tree put under a scene object (or the reverse) joins (leaves) the scene.
		internal static void SetInScene(GameObject root, bool inScene)
		{
			foreach (Transform t in root.m_Transform.GetSelfAndDescendants(true))
			{
				GameObject go = t.m_GameObject;
				if (go.m_InScene == inScene) continue;
				go.m_InScene = inScene;
				if (inScene)
				{
					sObjects.Add(go);
					foreach (Component c in go.m_Components)
						if (c is Behaviour b) sBehaviours.Add(b);
				}
			}
		}

		// ---- lifecycle ----

		internal static void OnComponentAdded(Component c)
		{
			GameObject go = c.m_GameObject;
			if (!go.m_InScene || !(c is Behaviour b)) return;
			sBehaviours.Add(b);
			if (go.activeInHierarchy) AwakeAndEnable(b);
		}

		static void AwakeAndEnable(Behaviour b)
		{
			if (b.m_Destroyed) return;
			if (!b.m_Awoken)
			{
				b.m_Awoken = true;
				Messages.Call(b, Messages.Of(b).Awake);
			}
			if (b.m_Destroyed || !b.m_GameObject.activeInHierarchy) return;
			if (b.m_Enabled && !b.m_OnEnableCalled)
			{
				b.m_OnEnableCalled = true;
				Messages.Call(b, Messages.Of(b).OnEnable);
			}
		}

		static void Disable(Behaviour b)
		{
			if (!b.m_OnEnableCalled) return;
			b.m_OnEnableCalled = false;
			Messages.Call(b, Messages.Of(b).OnDisable);
		}

		internal static void OnBehaviourEnabledChanged(Behaviour b)
		{
			if (b.m_Destroyed || b.m_GameObject == null || !b.m_GameObject.activeInHierarchy) return;
			if (b.m_Enabled) AwakeAndEnable(b);
			else Disable(b);
		}

		internal static void OnActiveInHierarchyChanged(GameObject go, bool active)
		{
			if (active)
			{
				List<Transform> nodes = new List<Transform>(go.m_Transform.GetSelfAndDescendants(false));
				foreach (Transform t in nodes)
				{
					if (t.m_Destroyed || !t.m_GameObject.activeInHierarchy) continue;
					foreach (Component c in t.m_GameObject.m_Components.ToArray())
						if (c is Behaviour b && t.m_GameObject.activeInHierarchy) AwakeAndEnable(b);
				}
			}
			else
			{
				foreach (Transform t in WasActiveNodes(go))
				{
					foreach (Component c in t.m_GameObject.m_Components.ToArray())
					{
						if (!(c is Behaviour b)) continue;
						Disable(b);
						if (b is MonoBehaviour mb) Coroutines.StopAll(mb);
					}
				}
			}
		}

		// The nodes of go's tree that were active while go itself was.
		static List<Transform> WasActiveNodes(GameObject go)
		{
			List<Transform> r = new List<Transform>();
			Stack<Transform> stack = new Stack<Transform>();
			stack.Push(go.m_Transform);
			while (stack.Count > 0)
			{
				Transform t = stack.Pop();
				r.Add(t);
				for (int i = t.m_Children.Count - 1; i >= 0; i--)
				{
					Transform c = t.m_Children[i];
					if (c.m_GameObject.m_ActiveSelf && !c.m_Destroyed) stack.Push(c);
				}
			}
			return r;
		}

		// ---- frame phases ----

		internal static void RunStarts()
		{
			for (int pass = 0; pass < 8; pass++)
			{
				bool any = false;
				foreach (Behaviour b in sBehaviours.ToArray())
				{
					if (b.m_Started || b.m_Destroyed || !b.m_OnEnableCalled || !b.isActiveAndEnabled) continue;
					b.m_Started = true;
					any = true;
					Messages.Call(b, Messages.Of(b).Start);
				}
				if (!any) break;
			}
		}

		internal enum Phase { Update, LateUpdate, FixedUpdate }

		internal static void Run(Phase phase)
		{
			foreach (Behaviour b in sBehaviours.ToArray())
			{
				if (!(b is MonoBehaviour))
				{
					if (phase == Phase.Update && !b.m_Destroyed && b.isActiveAndEnabled) b.EngineUpdate();
					continue;
				}
				if (!b.m_Started || b.m_Destroyed || !b.m_OnEnableCalled || !b.isActiveAndEnabled) continue;
				Messages.TypeMessages m = Messages.Of(b);
				MethodInfo mi = phase == Phase.Update ? m.Update : phase == Phase.LateUpdate ? m.LateUpdate : m.FixedUpdate;
				if (mi != null) Messages.Call(b, mi);
			}
		}

		internal static void Broadcast(string message, object arg)
		{
			foreach (Behaviour b in sBehaviours.ToArray())
			{
				if (b.m_Destroyed || !(b is MonoBehaviour) || !b.isActiveAndEnabled) continue;
				MethodInfo mi = Messages.Find(b.GetType(), message, arg == null ? 0 : 1);
				if (mi == null && arg != null) mi = Messages.Find(b.GetType(), message, 0);
				if (mi != null) Messages.Call(b, mi, mi.GetParameters().Length == 1 ? new[] { arg } : null);
			}
		}

		// ---- destroy ----

		internal static void QueueDestroy(Object obj, float t)
		{
			sDestroyQueue.Add(new KeyValuePair<Object, float>(obj, t > 0f ? Time.time + t : float.NegativeInfinity));
		}

		internal static void ProcessDestroyQueue()
		{
			if (sDestroyQueue.Count > 0)
			{
				KeyValuePair<Object, float>[] due = sDestroyQueue.ToArray();
				sDestroyQueue.Clear();
				foreach (KeyValuePair<Object, float> e in due)
				{
					if (e.Value <= Time.time) DestroyNow(e.Key);
					else sDestroyQueue.Add(e);
				}
			}
			sObjects.RemoveAll(go => go.m_Destroyed);
			sBehaviours.RemoveAll(b => b.m_Destroyed);
		}

		internal static void DestroyNow(Object obj)
		{
			if ((object)obj == null || obj.m_Destroyed) return;
			if (obj is GameObject go) DestroyGameObject(go);
			else if (obj is Transform)
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (obj is Component c) DestroyComponent(c);
			else obj.m_Destroyed = true;
		}

		static void DestroyGameObject(GameObject go)
		{
			if (go.activeInHierarchy) OnActiveInHierarchyChanged(go, false);
			List<Transform> nodes = new List<Transform>(go.m_Transform.GetSelfAndDescendants(true));
			foreach (Transform t in nodes)
			{
				foreach (Component c in t.m_GameObject.m_Components.ToArray())
				{
					if (c is Behaviour b && b.m_Awoken && !b.m_Destroyed)
					{
						b.m_Awoken = false;
						Messages.Call(b, Messages.Of(b).OnDestroy);
					}
				}
			}
			if (go.m_Transform.m_Parent != null)
			{
				go.m_Transform.m_Parent.m_Children.Remove(go.m_Transform);
				go.m_Transform.m_Parent = null;
			}
			foreach (Transform t in nodes)
			{
				foreach (Component c in t.m_GameObject.m_Components)
				{
					if (c is MonoBehaviour mb) { Coroutines.StopAll(mb); Invokes.Cancel(mb, null); }
					c.m_Destroyed = true;
				}
				t.m_GameObject.m_Destroyed = true;
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is Behaviour b)
			{
				Disable(b);
				if (b.m_Awoken)
				{
					b.m_Awoken = false;
					Messages.Call(b, Messages.Of(b).OnDestroy);
				}
				if (b is MonoBehaviour mb) { Coroutines.StopAll(mb); Invokes.Cancel(mb, null); }
			}
			c.m_Destroyed = true;
			if (c.m_GameObject != null) c.m_GameObject.m_Components.Remove(c);
		}

		// ---- find ----

		internal static GameObject FindGameObject(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			if (name.IndexOf('/') < 0)
			{
				foreach (GameObject go in sObjects)
					if (!go.m_Destroyed && go.m_InScene && go.name == name && go.activeInHierarchy) return go;
				return null;
			}
			bool rooted = name.StartsWith("/");
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			string rest = slash < 0 ? string.Empty : path.Substring(slash + 1);
			foreach (GameObject go in sObjects)
			{
				if (go.m_Destroyed || !go.m_InScene || go.name != first) continue;
				if (rooted && go.m_Transform.m_Parent != null) continue;
				Transform t = rest.Length == 0 ? go.m_Transform : go.m_Transform.Find(rest);
				if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
			}
			return null;
		}

		internal static List<Object> FindObjects(Type type, bool activeOnly)
		{
			List<Object> r = new List<Object>();
			foreach (GameObject go in sObjects)
			{
				if (go.m_Destroyed || !go.m_InScene || (activeOnly && !go.activeInHierarchy)) continue;
				if (type.IsInstanceOfType(go)) r.Add(go);
				foreach (Component c in go.m_Components)
				{
					if (c.m_Destroyed || !type.IsInstanceOfType(c)) continue;
					if (activeOnly && c is Behaviour b && !b.m_Enabled) continue;
					r.Add(c);
				}
			}
			return r;
		}

		// ---- scenes and reset ----

		/// <summary>A single-mode scene load: every root that is not kept across loads goes.</summary>
		internal static void UnloadSceneObjects()
		{
			foreach (GameObject go in Roots())
				if (!go.m_DontDestroyOnLoad) DestroyNow(go);
			ProcessDestroyQueue();
		}

		internal static void Reset()
		{
			foreach (GameObject go in Roots())
			{
				try { DestroyNow(go); }
				catch (Exception e) { Debug.LogException(e); }
			}
			foreach (GameObject go in sObjects) go.m_Destroyed = true;
			sObjects.Clear();
			sBehaviours.Clear();
			sDestroyQueue.Clear();
		}
	}

	/// <summary>Finds and calls the engine's messages on behaviours by name, public or private.</summary>
	internal static class Messages
	{
		internal sealed class TypeMessages
		{
			public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, FixedUpdate, OnDisable, OnDestroy;
		}

		static readonly Dictionary<Type, TypeMessages> sCache = new Dictionary<Type, TypeMessages>();
		static readonly Dictionary<string, MethodInfo> sFindCache = new Dictionary<string, MethodInfo>();
		static readonly TypeMessages sNone = new TypeMessages();

		internal static TypeMessages Of(Behaviour b)
		{
			if (!(b is MonoBehaviour)) return sNone;
			Type t = b.GetType();
			TypeMessages m;
			lock (sCache)
			{
				if (sCache.TryGetValue(t, out m)) return m;
			}
			m = new TypeMessages
			{
				Awake = Find(t, "Awake", 0),
				OnEnable = Find(t, "OnEnable", 0),
				Start = Find(t, "Start", 0),
				Update = Find(t, "Update", 0),
				LateUpdate = Find(t, "LateUpdate", 0),
				FixedUpdate = Find(t, "FixedUpdate", 0),
				OnDisable = Find(t, "OnDisable", 0),
				OnDestroy = Find(t, "OnDestroy", 0),
			};
			lock (sCache) sCache[t] = m;
			return m;
		}

		/// <summary>The most derived instance method of that name taking that many parameters.</summary>
		internal static MethodInfo Find(Type type, string name, int paramCount)
		{
			string key = type.AssemblyQualifiedName + "|" + name + "|" + paramCount;
			lock (sFindCache)
			{
				if (sFindCache.TryGetValue(key, out MethodInfo cached)) return cached;
			}
			MethodInfo found = null;
			for (Type t = type; t != null && t != typeof(object) && found == null; t = t.BaseType)
			{
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (mi.Name != name || mi.IsGenericMethodDefinition || mi.GetParameters().Length != paramCount) continue;
					found = mi;
					break;
				}
			}
			lock (sFindCache) sFindCache[key] = found;
			return found;
		}

		internal static object Call(Behaviour b, MethodInfo mi, object[] args = null)
		{
			if (mi == null || b.m_Destroyed) return null;
			object result = null;
			try
			{
				result = mi.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e, b);
				return null;
			}
			if (result is IEnumerator routine && b is MonoBehaviour mb && mi.Name == "Start")
				Coroutines.Start(mb, routine, null);
			return result;
		}

		/// <summary>SendMessage on one game object: every behaviour with the method, enabled or not.</summary>
		internal static bool Send(GameObject go, string methodName, object value)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour mb) || c.m_Destroyed) continue;
				MethodInfo mi = null;
				if (value != null)
				{
					mi = Find(c.GetType(), methodName, 1);
					if (mi != null && !mi.GetParameters()[0].ParameterType.IsInstanceOfType(value)) mi = null;
				}
				else
				{
					mi = Find(c.GetType(), methodName, 1);
					if (mi != null && mi.GetParameters()[0].ParameterType.IsValueType) mi = null;
				}
				object[] args = mi != null ? new[] { value } : null;
				if (mi == null) mi = Find(c.GetType(), methodName, 0);
				if (mi == null) continue;
				received = true;
				Call(mb, mi, args);
			}
			return received;
		}

		internal static IEnumerator CallForEnumerator(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo mi = value != null ? Find(mb.GetType(), methodName, 1) : null;
			object[] args = mi != null ? new[] { value } : null;
			if (mi == null) mi = Find(mb.GetType(), methodName, 0);
			if (mi == null || !typeof(IEnumerator).IsAssignableFrom(mi.ReturnType)) return null;
			try
			{
				return (IEnumerator)mi.Invoke(mb, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e, mb);
				return null;
			}
		}

		static readonly Dictionary<string, Type> sTypeCache = new Dictionary<string, Type>();

		internal static Type FindType(string className)
		{
			lock (sTypeCache)
			{
				if (sTypeCache.TryGetValue(className, out Type known)) return known;
			}
			Type found = SearchType(className);
			if (found == null)
			{
				LoadReferencedAssemblies();
				found = SearchType(className);
			}
			if (found != null) lock (sTypeCache) sTypeCache[className] = found;
			return found;
		}

		static void LoadReferencedAssemblies()
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				foreach (AssemblyName n in a.GetReferencedAssemblies())
				{
					try { Assembly.Load(n); }
					catch (Exception) { }
				}
			}
		}

		static Type SearchType(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types; }
				foreach (Type t in types)
					if (t != null && (t.Name == className || t.FullName == className) && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}
	}
}
