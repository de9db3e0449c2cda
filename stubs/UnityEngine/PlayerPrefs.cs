// Stand-in for the Unity 4 engine (UnityEngine) PlayerPrefs: kept in "PlayerPrefs.txt" under
// Application.persistentDataPath, read on first use and written on every change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		// one line a key: type (i, f or s), key and value, tab-separated, key and string escaped
		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Uri.UnescapeDataString(p[1]);
						if (p[0] == "i") prefs[key] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else if (p[0] == "f") prefs[key] = float.Parse(p[2], CultureInfo.InvariantCulture);
						else prefs[key] = Uri.UnescapeDataString(p[2]);
					}
				return prefs;
			}
		}

		static void Set(string key, object value) { Prefs[key] = value; Save(); }

		// the host's StandIn.Reset calls this: the values are read again from the file on next use
		internal static void Reload() { prefs = null; }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in Prefs)
			{
				string k = Uri.EscapeDataString(kv.Key);
				if (kv.Value is int i) lines.Add("i\t" + k + "\t" + i.ToString(CultureInfo.InvariantCulture));
				else if (kv.Value is float f) lines.Add("f\t" + k + "\t" + f.ToString("R", CultureInfo.InvariantCulture));
				else lines.Add("s\t" + k + "\t" + Uri.EscapeDataString((string)kv.Value));
			}
			File.WriteAllLines(FilePath, lines);
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return Prefs.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}
}
