// Stand-in for the game engine: PlayerPrefs, kept in a file (PlayerPrefs.txt under persistentDataPath,
// one "kind<TAB>key<TAB>value" line per entry with escaped text), written on Save and on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class PlayerPrefsException : Exception
	{
		public PlayerPrefsException(string error) : base(error) { }
	}

	public static class PlayerPrefs
	{
		static readonly object sLock = new object();
		static Dictionary<string, object> sValues;

		static string FilePath { get { return Path.Combine(EngineLoop.PersistentDataPath, "PlayerPrefs.txt"); } }

		internal static void Unload() { lock (sLock) sValues = null; }

		static Dictionary<string, object> Values
		{
			get
			{
				if (sValues != null) return sValues;
				sValues = new Dictionary<string, object>();
				string path = FilePath;
				if (!File.Exists(path)) return sValues;
				foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
				{
					string[] parts = line.Split('\t');
					if (parts.Length != 3) continue;
					string key = Unescape(parts[1]);
					string raw = Unescape(parts[2]);
					switch (parts[0])
					{
						case "i": int i; if (int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) sValues[key] = i; break;
						case "f": float f; if (float.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) sValues[key] = f; break;
						default: sValues[key] = raw; break;
					}
				}
				return sValues;
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					char n = s[++i];
					sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
				}
				else sb.Append(c);
			}
			return sb.ToString();
		}

		static void Write()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> kv in Values)
			{
				string kind = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string raw = kv.Value is float fv ? fv.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, CultureInfo.InvariantCulture);
				sb.Append(kind).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(raw)).Append('\n');
			}
			string path = FilePath;
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, sb.ToString(), Encoding.UTF8);
		}

		static void Set(string key, object value)
		{
			lock (sLock)
			{
				Values[key] = value;
				// The whole file is rewritten on every change here, while Unity keeps changes in
				// memory until Save or quit.
				Write();
			}
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? string.Empty); }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			lock (sLock) return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue)
		{
			lock (sLock) return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue)
		{
			lock (sLock) return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static bool HasKey(string key) { lock (sLock) return Values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			lock (sLock)
			{
				if (Values.Remove(key)) Write();
			}
		}

		public static void DeleteAll()
		{
			lock (sLock)
			{
				Values.Clear();
				Write();
			}
		}

		public static void Save() { lock (sLock) Write(); }
	}
}
