// Stand-in for the game engine: audio and particles. They keep the settings the code reads back and play
// nothing; a played sound counts as playing until its clip's length has passed.
using System;

namespace UnityEngine
{
	public sealed class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}

	public enum AudioRolloffMode { Logarithmic = 0, Linear = 1, Custom = 2 }

	public sealed class AudioSource : Behaviour
	{
		float m_StartedAt = -1f;

		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool mute { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; } = true;
		public float time { get; set; }
		public float spatialBlend { get; set; }
		public float minDistance { get; set; } = 1f;
		public float maxDistance { get; set; } = 500f;
		public int priority { get; set; } = 128;
		public bool ignoreListenerVolume { get; set; }
		public bool ignoreListenerPause { get; set; }
		public AudioRolloffMode rolloffMode { get; set; }

		/// <summary>
		/// In this stub a sound counts as playing only from Play until the clip's length has passed
		/// at full speed, so pitch and the time property never change the result; Unity's isPlaying
		/// follows actual playback.
		/// </summary>
		public bool isPlaying
		{
			get
			{
				if (m_StartedAt < 0f) return false;
				if (loop) return true;
				return clip != null && Time.time - m_StartedAt < clip.length;
			}
		}

		public void Play() { m_StartedAt = Time.time; }
		/// <summary>
		/// The delay is ignored here and playback starts at once, as it is in PlayDelayed below;
		/// Unity waits before starting.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayDelayed(float delay) { Play(); }
		/// <summary>
		/// One-shots do nothing in this stub and leave isPlaying unchanged, unlike Unity, where
		/// they sound and report playing.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { m_StartedAt = -1f; }
		/// <summary>
		/// Pause acts as Stop here and UnPause is empty, so a paused sound cannot resume as it does
		/// in Unity.
		/// </summary>
		public void Pause() { m_StartedAt = -1f; }
		public void UnPause() { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}

	public enum ParticleSystemSimulationSpace { Local = 0, World = 1 }

	public sealed class ParticleSystem : Component
	{
		bool m_Playing;

		public bool isPlaying { get { return m_Playing; } }
		public bool isStopped { get { return !m_Playing; } }
		public bool isPaused { get { return false; } }
		public bool isEmitting { get { return m_Playing; } }
		/// <summary>
		/// No particles exist in this stub, so the count stays 0, Clear, Simulate and Emit do
		/// nothing, and Pause just stops the system while isPaused stays false.
		/// </summary>
		public int particleCount { get { return 0; } }
		public float time { get; set; }
		public float duration { get; set; } = 5f;
		public bool loop { get; set; } = true;
		public bool playOnAwake { get; set; } = true;
		public float startDelay { get; set; }
		public float startLifetime { get; set; } = 5f;
		public float startSpeed { get; set; } = 5f;
		public float startSize { get; set; } = 1f;
		public Color startColor { get; set; } = Color.white;
		public float startRotation { get; set; }
		public float playbackSpeed { get; set; } = 1f;
		public float emissionRate { get; set; } = 10f;
		public bool enableEmission { get; set; } = true;
		public int maxParticles { get; set; } = 1000;
		public ParticleSystemSimulationSpace simulationSpace { get; set; }
		public float gravityModifier { get; set; }

		public void Play() { Play(true); }
		public void Play(bool withChildren)
		{
			m_Playing = true;
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = true;
		}
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren)
		{
			m_Playing = false;
			if (withChildren) foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>(true)) p.m_Playing = false;
		}
		public void Pause() { Pause(true); }
		public void Pause(bool withChildren) { Stop(withChildren); }
		public void Clear() { }
		public void Clear(bool withChildren) { }
		public void Simulate(float t) { }
		public void Simulate(float t, bool withChildren) { }
		public void Simulate(float t, bool withChildren, bool restart) { }
		public void Emit(int count) { }
		public bool IsAlive() { return m_Playing; }
		public bool IsAlive(bool withChildren) { return m_Playing; }
	}

	public sealed class ParticleAnimator : Component
	{
		public bool autodestruct { get; set; }
		public bool doesAnimateColor { get; set; }
		public Color[] colorAnimation { get; set; } = new Color[5];
	}

	public class ParticleEmitter : Component
	{
		public bool emit { get; set; } = true;
		public float minSize { get; set; }
		public float maxSize { get; set; }
		public float minEmission { get; set; }
		public float maxEmission { get; set; }
		public int particleCount { get { return 0; } }
		public void ClearParticles() { }
		public void Emit() { }
		public void Emit(int count) { }
	}
}
