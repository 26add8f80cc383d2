// Stand-in for NGUI's Localization: a key/value dictionary per language. A language's text is
// read through loadFunction when set, else from the resource named after the language, as lines
// "key = value". Get returns the key itself when the key is missing.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public static class Localization
{
	public delegate byte[] LoadFunction(string path);

	/// <summary>Reads the raw text of a language; when null, Resources are used.</summary>
	public static LoadFunction loadFunction;

	/// <summary>Cleared to make labels fetch their text again on the next OnLocalize.</summary>
	public static bool localizationHasBeenSet = false;

	static string[] mLanguages = null;
	static Dictionary<string, string> mDictionary = new Dictionary<string, string>();
	static string mLanguage;

	/// <summary>The languages that can be chosen.</summary>
	public static string[] knownLanguages
	{
		get { return mLanguages; }
		set { mLanguages = value; }
	}

	/// <summary>The current language; setting it loads that language and relocalizes the UI.</summary>
	public static string language
	{
		get
		{
			if (string.IsNullOrEmpty(mLanguage))
			{
				string fallback = (mLanguages != null && mLanguages.Length > 0) ? mLanguages[0] : "English";
				mLanguage = PlayerPrefs.GetString("Language", fallback);
			}
			return mLanguage;
		}
		set
		{
			if (mLanguage == value) return;
			mLanguage = value;
			PlayerPrefs.SetString("Language", value);
			localizationHasBeenSet = false;
			LoadLanguage();
			UIRoot.Broadcast("OnLocalize");
		}
	}

	/// <summary>Loads the dictionary of the current language.</summary>
	public static bool LoadLanguage()
	{
		return LoadLanguage(language);
	}

	static bool LoadLanguage(string languageName)
	{
		localizationHasBeenSet = true;
		if (string.IsNullOrEmpty(languageName)) return false;
		byte[] bytes = null;
		if (loadFunction != null) bytes = loadFunction(languageName);
		else
		{
			TextAsset asset = Resources.Load(languageName) as TextAsset;
			if (asset != null) bytes = asset.bytes;
		}
		if (bytes == null) return false;
		Set(languageName, ReadDictionary(Encoding.UTF8.GetString(bytes)));
		return true;
	}

	/// <summary>Installs a ready dictionary as the given language.</summary>
	static void Set(string languageName, Dictionary<string, string> dict)
	{
		mLanguage = languageName;
		mDictionary = dict ?? new Dictionary<string, string>();
		localizationHasBeenSet = true;
		if (mLanguages == null) mLanguages = new string[] { languageName };
		else if (System.Array.IndexOf(mLanguages, languageName) < 0)
		{
			string[] list = new string[mLanguages.Length + 1];
			mLanguages.CopyTo(list, 0);
			list[mLanguages.Length] = languageName;
			mLanguages = list;
		}
	}

	/// <summary>"key = value" lines; lines without '=' and lines starting with "//" are skipped;
	/// "\n" in a value becomes a line break.</summary>
	static Dictionary<string, string> ReadDictionary(string text)
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		string[] lines = text.Split('\n');
		for (int i = 0; i < lines.Length; ++i)
		{
			string line = lines[i].TrimEnd('\r');
			if (line.Length == 0 || line.StartsWith("//")) continue;
			int eq = line.IndexOf('=');
			if (eq <= 0) continue;
			string key = line.Substring(0, eq).Trim();
			string val = line.Substring(eq + 1).Trim().Replace("\\n", "\n");
			dict[key] = val;
		}
		return dict;
	}

	/// <summary>The text for the key in the current language, or the key when it is missing.</summary>
	public static string Get(string key)
	{
		if (string.IsNullOrEmpty(key)) return key;
		if (!localizationHasBeenSet) LoadLanguage();
		string val;
		return mDictionary.TryGetValue(key, out val) ? val : key;
	}
}
