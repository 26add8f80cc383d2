/*
 * Reads and writes audio and display settings through Unity PlayerPrefs. Booleans are stored as
 * ints 1 or 0. Setters write at once; GameAppComponent saves PlayerPrefs to disk when the app
 * quits.
 */
using UnityEngine;

public static class DjPlayerPrefs
{
	public static bool isPlayMusic
	{
		get
		{
			if (PlayerPrefs.HasKey("PlayMusic"))
			{
				// Only a stored value of exactly 1 reads as true; any other stored int reads as
				// false. A key that was never set reads as true, so music is on by default.
				return PlayerPrefs.GetInt("PlayMusic") == 1;
			}
			return true;
		}
		set { PlayerPrefs.SetInt("PlayMusic", value ? 1 : 0); }
	}

	public static bool isPlayEffectAudio
	{
		get
		{
			if (PlayerPrefs.HasKey("PlayEffectAudio"))
			{
				return PlayerPrefs.GetInt("PlayEffectAudio") == 1;
			}
			return true;
		}
		set { PlayerPrefs.SetInt("PlayEffectAudio", value ? 1 : 0); }
	}

	public static bool isPlayUIAudio
	{
		get
		{
			if (PlayerPrefs.HasKey("PlayUIAudio"))
			{
				return PlayerPrefs.GetInt("PlayUIAudio") == 1;
			}
			return true;
		}
		set { PlayerPrefs.SetInt("PlayUIAudio", value ? 1 : 0); }
	}

	/// <summary>
	/// Volume getters return 0.5 until a value is stored. Setters store any float unchanged, with
	/// no clamping to a range.
	/// </summary>
	public static float fMusicVolume
	{
		get
		{
			if (PlayerPrefs.HasKey("MusicVolume"))
			{
				return PlayerPrefs.GetFloat("MusicVolume");
			}
			return 0.5f;
		}
		set { PlayerPrefs.SetFloat("MusicVolume", value); }
	}

	public static float fUIAudioVolume
	{
		get
		{
			if (PlayerPrefs.HasKey("UIAudioVolume"))
			{
				return PlayerPrefs.GetFloat("UIAudioVolume");
			}
			return 0.5f;
		}
		set { PlayerPrefs.SetFloat("UIAudioVolume", value); }
	}

	public static float fEffectAudioVolume
	{
		get
		{
			if (PlayerPrefs.HasKey("EffectAudioVolume"))
			{
				return PlayerPrefs.GetFloat("EffectAudioVolume");
			}
			return 0.5f;
		}
		set { PlayerPrefs.SetFloat("EffectAudioVolume", value); }
	}

	/// <summary>
	/// Unlike the audio toggles, this flag and Weather default to false when the key is absent.
	/// </summary>
	public static bool isMaskPlayer
	{
		get
		{
			if (PlayerPrefs.HasKey("MaskPlayer"))
			{
				return PlayerPrefs.GetInt("MaskPlayer") == 1;
			}
			return false;
		}
		set { PlayerPrefs.SetInt("MaskPlayer", value ? 1 : 0); }
	}

	public static bool isWeather
	{
		get
		{
			if (PlayerPrefs.HasKey("Weather"))
			{
				return PlayerPrefs.GetInt("Weather") == 1;
			}
			return false;
		}
		set { PlayerPrefs.SetInt("Weather", value ? 1 : 0); }
	}
}
