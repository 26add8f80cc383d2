/*
 * Plays the background music and the UI sounds by the ID of their Sound table row (Key names the
 * clip under Resources, Volume is a percentage). The player's switches (music, effects, UI sounds,
 * hiding other players, weather) are kept in PlayerPrefs; turning music off stops the music at
 * once. UI sounds play on a pool of sources, one per sound ID, so StopUIAudio can stop one of them.
 */
using System.Collections;
using System.Collections.Generic;
using SanGuo.DB;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	/// <summary>
	/// These PlayerPrefs keys hold the five switches, stored as 1 or 0.
	/// </summary>
	private const string KEY_MUSIC = "AudioPlayMusic";
	private const string KEY_EFFECT = "AudioPlayEffect";
	private const string KEY_UI = "AudioPlayUI";
	private const string KEY_MASK_PLAYER = "AudioMaskPlayer";
	private const string KEY_WEATHER = "AudioWeather";

	private AudioSource mMusicSource;
	private AudioListener mListener;
	/// <summary>
	/// There is one source per sound id, created on first play and then reused. Replaying an id
	/// restarts its source instead of overlapping it, while different ids can sound together.
	/// </summary>
	private Dictionary<int, AudioSource> mUISources = new Dictionary<int, AudioSource>();
	/// <summary>
	/// -1 means no current music; after SetMusicStop, any id loads again.
	/// </summary>
	private int mCurMusicId = -1;
	private float mMusicVolume = 1f;
	private float mEffectVolume = 1f;
	private bool mInited = false;

	private bool mPlayMusic = true;
	private bool mPlayEffectAudio = true;
	private bool mPlayUIAudio = true;
	private bool mMaskPlayer = false;
	private bool mWeather = true;

	public bool isPlayMusic
	{
		get { return mPlayMusic; }
		set
		{
			mPlayMusic = value;
			SaveSwitch(KEY_MUSIC, value);
			if (mMusicSource != null)
			{
				mMusicSource.mute = !value;
				// Turning music off both mutes and stops the source. Turning it back on then
				// replays the current clip from its start, and only if a clip is loaded.
				if (value && mMusicSource.clip != null && !mMusicSource.isPlaying)
				{
					mMusicSource.Play();
				}
				else if (!value)
				{
					mMusicSource.Stop();
				}
			}
		}
	}

	public bool isPlayEffectAudio
	{
		get { return mPlayEffectAudio; }
		set { mPlayEffectAudio = value; SaveSwitch(KEY_EFFECT, value); }
	}

	public bool isPlayUIAudio
	{
		get { return mPlayUIAudio; }
		set
		{
			mPlayUIAudio = value;
			SaveSwitch(KEY_UI, value);
			if (!value)
			{
				// This also cancels pending delayed plays, since SetUIAudioStop stops this
				// component's coroutines.
				SetUIAudioStop();
			}
		}
	}

	public bool isMaskPlayer
	{
		get { return mMaskPlayer; }
		set { mMaskPlayer = value; SaveSwitch(KEY_MASK_PLAYER, value); }
	}

	public bool isWeather
	{
		get { return mWeather; }
		set { mWeather = value; SaveSwitch(KEY_WEATHER, value); }
	}

	private static void SaveSwitch(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
		PlayerPrefs.Save();
	}

	private static bool LoadSwitch(string key, bool defaultValue)
	{
		// Any stored value other than 0 counts as on, and a missing key gives the default.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
	}

	public void Init()
	{
		mPlayMusic = LoadSwitch(KEY_MUSIC, true);
		mPlayEffectAudio = LoadSwitch(KEY_EFFECT, true);
		mPlayUIAudio = LoadSwitch(KEY_UI, true);
		mMaskPlayer = LoadSwitch(KEY_MASK_PLAYER, false);
		mWeather = LoadSwitch(KEY_WEATHER, true);

		// Sources are created only once, so a repeated Init just reloads the switches and the mute
		// state.
		if (mMusicSource == null)
		{
			mMusicSource = gameObject.AddComponent<AudioSource>();
			mMusicSource.playOnAwake = false;
			mMusicSource.loop = true;
		}
		mMusicSource.mute = !mPlayMusic;
		if (mListener == null)
		{
			mListener = gameObject.GetComponent<AudioListener>();
			if (mListener == null)
			{
				mListener = gameObject.AddComponent<AudioListener>();
			}
		}
		mInited = true;
	}

	public float GetMusicVolume()
	{
		return mMusicVolume;
	}

	public float GetEffectAudioVolume()
	{
		return mEffectVolume;
	}

	public void EnableAudioListener(bool enable)
	{
		if (mListener != null)
		{
			mListener.enabled = enable;
		}
	}

	private static Sound GetSoundRow(int soundId)
	{
		if (DBStore.instance == null)
		{
			return null;
		}
		return DBStore.instance.getSound(soundId);
	}

	private static AudioClip LoadClip(Sound sound)
	{
		if (sound == null || string.IsNullOrEmpty(sound.Key))
		{
			return null;
		}
		return Resources.Load(sound.Key, typeof(AudioClip)) as AudioClip;
	}

	public void PlayBackgroundMusic(int musicId)
	{
		if (!mInited)
		{
			Init();
		}
		// The same id already playing returns early, so the track does not restart. If that id was
		// stopped, it is reloaded and played from the start.
		if (mCurMusicId == musicId && mMusicSource.clip != null && mMusicSource.isPlaying)
		{
			return;
		}
		Sound sound = GetSoundRow(musicId);
		AudioClip clip = LoadClip(sound);
		// An id with no row or no clip leaves the current music untouched.
		if (clip == null)
		{
			return;
		}
		mCurMusicId = musicId;
		mMusicSource.Stop();
		mMusicSource.clip = clip;
		mMusicSource.loop = true;
		// The row's Volume is a percentage: Volume 80 with mMusicVolume 1 gives 1 × 80 / 100 =
		// 0.8.
		mMusicSource.volume = mMusicVolume * sound.Volume / 100f;
		// With music off, the clip is still loaded and mCurMusicId still set, so switching music
		// on later plays it through isPlayMusic.
		if (mPlayMusic)
		{
			mMusicSource.Play();
		}
	}

	public void SetMusicStop()
	{
		if (mMusicSource != null)
		{
			mMusicSource.Stop();
		}
		mCurMusicId = -1;
	}

	public void PlayUIAudio(int soundId)
	{
		PlayUIAudio(soundId, 0f);
	}

	public void PlayUIAudio(int soundId, float delay)
	{
		if (!mPlayUIAudio || soundId == 0)
		{
			return;
		}
		Sound sound = GetSoundRow(soundId);
		AudioClip clip = LoadClip(sound);
		if (clip == null)
		{
			return;
		}
		AudioSource source;
		// A stored source that has since been destroyed compares equal to null and is replaced.
		if (!mUISources.TryGetValue(soundId, out source) || source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
			source.playOnAwake = false;
			source.loop = false;
			mUISources[soundId] = source;
		}
		source.clip = clip;
		source.volume = mEffectVolume * sound.Volume / 100f;
		if (delay > 0f)
		{
			StartCoroutine(PlayDelayed(source, delay));
		}
		else
		{
			source.Play();
		}
	}

	private IEnumerator PlayDelayed(AudioSource source, float delay)
	{
		yield return new WaitForSeconds(delay);
		// The UI switch is checked again after the wait, so a switch-off during the delay cancels
		// the sound.
		if (source != null && mPlayUIAudio)
		{
			source.Play();
		}
	}

	public void StopUIAudio(int soundId)
	{
		AudioSource source;
		if (mUISources.TryGetValue(soundId, out source) && source != null)
		{
			source.Stop();
		}
	}

	public void SetUIAudioStop()
	{
		StopAllCoroutines();
		foreach (AudioSource source in mUISources.Values)
		{
			if (source != null)
			{
				source.Stop();
			}
		}
	}
}
