// Stand-in for the game engine: animation. Clips and states are kept and queried (Play answers true, the
// playing state is kept until the clip's length has passed), nothing is sampled; AnimationCurve evaluates.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Once = 1,
		Loop = 2,
		PingPong = 4,
		Default = 0,
		ClampForever = 8,
		Clamp = 1
	}

	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
	public enum AnimationBlendMode { Blend = 0, Additive = 1 }
	public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

	public struct Keyframe
	{
		public float time { get; set; }
		public float value { get; set; }
		public float inTangent { get; set; }
		public float outTangent { get; set; }
		public int tangentMode { get; set; }

		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent) : this()
		{
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		List<Keyframe> m_Keys = new List<Keyframe>();

		public AnimationCurve() { }
		public AnimationCurve(params Keyframe[] keys) { if (keys != null) { m_Keys.AddRange(keys); Sort(); } }

		public WrapMode preWrapMode { get; set; }
		public WrapMode postWrapMode { get; set; }

		public Keyframe[] keys { get { return m_Keys.ToArray(); } set { m_Keys = new List<Keyframe>(value ?? new Keyframe[0]); Sort(); } }
		public int length { get { return m_Keys.Count; } }
		public Keyframe this[int index] { get { return m_Keys[index]; } }

		void Sort() { m_Keys.Sort((a, b) => a.time.CompareTo(b.time)); }

		public int AddKey(float time, float value) { return AddKey(new Keyframe(time, value)); }

		public int AddKey(Keyframe key)
		{
			for (int i = 0; i < m_Keys.Count; i++) if (m_Keys[i].time == key.time) return -1;
			m_Keys.Add(key);
			Sort();
			return m_Keys.IndexOf(key);
		}

		public int MoveKey(int index, Keyframe key) { m_Keys[index] = key; Sort(); return m_Keys.IndexOf(key); }
		public void RemoveKey(int index) { m_Keys.RemoveAt(index); }
		/// <summary>
		/// Leaves the tangents as they are; Unity smooths the key's tangents.
		/// </summary>
		public void SmoothTangents(int index, float weight) { }

		/// <summary>Cubic Hermite between keys with their tangents; clamped outside the keys.</summary>
		public float Evaluate(float time)
		{
			// Pre- and post-wrap modes are never read, so times outside the keys hold the first or
			// last value; Unity loops or ping-pongs the curve when those modes ask for it.
			int n = m_Keys.Count;
			if (n == 0) return 0f;
			if (n == 1 || time <= m_Keys[0].time) return m_Keys[0].value;
			if (time >= m_Keys[n - 1].time) return m_Keys[n - 1].value;
			int i = 0;
			while (i < n - 2 && time > m_Keys[i + 1].time) i++;
			Keyframe a = m_Keys[i], b = m_Keys[i + 1];
			float dt = b.time - a.time;
			if (dt <= 0f) return b.value;
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent)) return a.value;
			float t = (time - a.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			float h00 = 2f * t3 - 3f * t2 + 1f, h10 = t3 - 2f * t2 + t, h01 = -2f * t3 + 3f * t2, h11 = t3 - t2;
			return h00 * a.value + h10 * dt * a.outTangent + h01 * b.value + h11 * dt * b.inTangent;
		}

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			float tangent = (valueEnd - valueStart) / (timeEnd - timeStart);
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, tangent), new Keyframe(timeEnd, valueEnd, tangent, 0f));
		}

		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			return new AnimationCurve(new Keyframe(timeStart, valueStart, 0f, 0f), new Keyframe(timeEnd, valueEnd, 0f, 0f));
		}

		public static AnimationCurve Constant(float timeStart, float timeEnd, float value)
		{
			return new AnimationCurve(new Keyframe(timeStart, value, 0f, 0f), new Keyframe(timeEnd, value, 0f, 0f));
		}
	}

	public sealed class AnimationEvent
	{
		public string functionName { get; set; }
		public float time { get; set; }
		public string stringParameter { get; set; }
		public float floatParameter { get; set; }
		public int intParameter { get; set; }
		public Object objectReferenceParameter { get; set; }
	}

	public sealed class AnimationState
	{
		internal Animation m_Owner;
		internal float m_StartedAt = -1f;

		public string name { get; set; }
		public AnimationClip clip { get; internal set; }
		public bool enabled { get; set; }
		public float speed { get; set; } = 1f;
		public float time { get; set; }
		public float normalizedTime { get { return length > 0f ? time / length : 0f; } set { time = value * length; } }
		public float weight { get; set; } = 1f;
		public int layer { get; set; }
		public float length { get { return clip != null ? clip.length : 0f; } }
		public WrapMode wrapMode { get; set; }
		public AnimationBlendMode blendMode { get; set; }
		public void AddMixingTransform(Transform mix) { }
		public void AddMixingTransform(Transform mix, bool recursive) { }
		public void RemoveMixingTransform(Transform mix) { }
	}

	public sealed class Animation : Behaviour, IEnumerable
	{
		readonly List<AnimationState> m_States = new List<AnimationState>();
		readonly Queue<string> m_Queued = new Queue<string>();
		AnimationState m_Playing;

		public AnimationClip clip { get; set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public bool animatePhysics { get; set; }
		public AnimationCullingType cullingType { get; set; }
		public Bounds localBounds { get; set; }

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s = m_States.Find(x => x.name == name);
				if (s == null && clip != null && clip.name == name) s = AddState(clip, name);
				return s;
			}
		}

		// The clips a saved component holds, by name (a text prefab's "m_Animations=Idle,Run").
		string[] m_Animations { set { foreach (string n in value) AddState(new AnimationClip { name = n }, n); } }

		AnimationState AddState(AnimationClip c, string newName)
		{
			AnimationState s = new AnimationState { m_Owner = this, name = newName, clip = c, wrapMode = c != null ? c.wrapMode : WrapMode.Default };
			m_States.RemoveAll(x => x.name == newName);
			m_States.Add(s);
			return s;
		}

		public void AddClip(AnimationClip clip, string newName) { AddState(clip, newName); }
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) { AddState(clip, newName); }
		public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) { AddState(clip, newName); }
		public void RemoveClip(AnimationClip clip) { m_States.RemoveAll(s => s.clip == clip); }
		public void RemoveClip(string clipName) { m_States.RemoveAll(s => s.name == clipName); }
		public int GetClipCount() { return m_States.Count; }

		public AnimationClip GetClip(string name)
		{
			AnimationState s = this[name];
			return s != null ? s.clip : null;
		}

		bool Start(string name)
		{
			AnimationState s = name == null ? (clip != null ? this[clip.name] : null) : this[name];
			if (s == null) return false;
			// Every other state is stopped whatever the PlayMode or layer, unlike Unity, where
			// StopSameLayer leaves other layers playing.
			foreach (AnimationState o in m_States) if (o != s) o.enabled = false;
			s.enabled = true;
			s.time = 0f;
			s.m_StartedAt = Time.time;
			m_Playing = s;
			return true;
		}

		/// <summary>
		/// Both forms answer true even when no state matched; Unity returns false when there is
		/// nothing to play.
		/// </summary>
		public bool Play() { return Start(null) || true; }
		public bool Play(string animation) { Start(animation); return true; }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation, PlayMode mode) { return Play(animation); }

		/// <summary>
		/// No fade takes place: the state starts at once, as Play would start it.
		/// </summary>
		public void CrossFade(string animation) { Start(animation); }
		public void CrossFade(string animation, float fadeLength) { Start(animation); }
		public void CrossFade(string animation, float fadeLength, PlayMode mode) { Start(animation); }

		public AnimationState PlayQueued(string animation) { return PlayQueued(animation, QueueMode.CompleteOthers, PlayMode.StopSameLayer); }
		public AnimationState PlayQueued(string animation, QueueMode queue) { return PlayQueued(animation, queue, PlayMode.StopSameLayer); }

		public AnimationState PlayQueued(string animation, QueueMode queue, PlayMode mode)
		{
			if (queue == QueueMode.PlayNow || !IsPlaying()) Start(animation);
			else m_Queued.Enqueue(animation);
			return this[animation];
		}

		public AnimationState CrossFadeQueued(string animation) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength) { return PlayQueued(animation); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { return PlayQueued(animation, queue); }
		public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue, PlayMode mode) { return PlayQueued(animation, queue, mode); }

		/// <summary>
		/// Weights are never blended in this stub; Unity fades the state's weight toward the
		/// target.
		/// </summary>
		public void Blend(string animation) { }
		public void Blend(string animation, float targetWeight) { }
		public void Blend(string animation, float targetWeight, float fadeLength) { }

		public void Stop()
		{
			foreach (AnimationState s in m_States) s.enabled = false;
			m_Playing = null;
			m_Queued.Clear();
		}

		public void Stop(string name)
		{
			AnimationState s = this[name];
			if (s != null) s.enabled = false;
			if (m_Playing == s) m_Playing = null;
		}

		public void Rewind() { foreach (AnimationState s in m_States) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
		public void Sample() { }
		public void SyncLayer(int layer) { }

		bool Running(AnimationState s)
		{
			if (s == null || !s.enabled) return false;
			WrapMode w = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
			if (w == WrapMode.Loop || w == WrapMode.PingPong || w == WrapMode.ClampForever) return true;
			// The state's time is never advanced, so the end is judged from wall time since Start:
			// with speed 2 and a clip length of 1, playing stops half a second after Start; Unity
			// advances time each frame.
			float elapsed = (Time.time - s.m_StartedAt) * Mathf.Abs(s.speed);
			if (elapsed < s.length) return true;
			s.enabled = false;
			if (m_Playing == s) m_Playing = null;
			// A queued clip starts only when an IsPlaying check finds the current one over, not on
			// a frame tick as in Unity.
			if (m_Queued.Count > 0) Start(m_Queued.Dequeue());
			return false;
		}

		public bool isPlaying { get { return IsPlaying(); } }

		public bool IsPlaying()
		{
			foreach (AnimationState s in m_States.ToArray()) if (Running(s)) return true;
			return false;
		}

		public bool IsPlaying(string name) { return Running(this[name]); }

		public IEnumerator GetEnumerator() { return m_States.ToArray().GetEnumerator(); }
	}

	public class RuntimeAnimatorController : Object { }

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		readonly Dictionary<string, int> m_Ints = new Dictionary<string, int>();
		readonly Dictionary<string, bool> m_Bools = new Dictionary<string, bool>();

		public float speed { get; set; } = 1f;
		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public bool applyRootMotion { get; set; }
		/// <summary>
		/// Play, CrossFade and triggers do nothing and no state machine runs; only the parameter
		/// values set below are kept.
		/// </summary>
		public void Play(string stateName) { }
		public void Play(string stateName, int layer) { }
		public void Play(string stateName, int layer, float normalizedTime) { }
		public void CrossFade(string stateName, float transitionDuration) { }
		public void SetTrigger(string name) { }
		public void ResetTrigger(string name) { }
		public void SetFloat(string name, float value) { m_Floats[name] = value; }
		public float GetFloat(string name) { float v; return m_Floats.TryGetValue(name, out v) ? v : 0f; }
		public void SetInteger(string name, int value) { m_Ints[name] = value; }
		public int GetInteger(string name) { int v; return m_Ints.TryGetValue(name, out v) ? v : 0; }
		public void SetBool(string name, bool value) { m_Bools[name] = value; }
		public bool GetBool(string name) { bool v; return m_Bools.TryGetValue(name, out v) && v; }
	}
}
