// A stand-in for the Unity engine with just what the game calls; it renders nothing, it records
// what each GUI pass draws so the player and the tests can read and click it.
// This file: PlayerPrefs, kept in a text file so progress, chips and settings outlive a restart.
// Use(path) picks the file and reads it; every change rewrites it. One line per key:
//   type<TAB>key<TAB>value      (type is int, float or string; \ tab and newline are escaped)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		class Entry
		{
			public string type;
			public string value;
		}

		static string path;
		static SortedDictionary<string, Entry> entries = new SortedDictionary<string, Entry>(StringComparer.Ordinal);

		// For the player and the tests: keeps the prefs in this file (null keeps them in memory
		// only) and reads what it holds.
		public static void Use(string file)
		{
			path = file;
			entries.Clear();
			if (path == null || !File.Exists(path))
				return;
			string[] lines = File.ReadAllLines(path);
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].Length == 0 || lines[i].StartsWith("#"))
					continue;
				string[] parts = lines[i].Split('\t');
				if (parts.Length != 3)
					continue;
				Entry e = new Entry();
				e.type = parts[0];
				e.value = Unescape(parts[2]);
				entries[Unescape(parts[1])] = e;
			}
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			Entry e;
			if (!entries.TryGetValue(key, out e) || e.type != "int")
				return defaultValue;
			return int.Parse(e.value, CultureInfo.InvariantCulture);
		}

		public static void SetInt(string key, int value)
		{
			Set(key, "int", value.ToString(CultureInfo.InvariantCulture));
		}

		public static float GetFloat(string key)
		{
			Entry e;
			if (!entries.TryGetValue(key, out e) || e.type != "float")
				return 0f;
			return float.Parse(e.value, CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture));
		}

		public static string GetString(string key)
		{
			Entry e;
			if (!entries.TryGetValue(key, out e) || e.type != "string")
				return "";
			return e.value;
		}

		public static void SetString(string key, string value)
		{
			Set(key, "string", value == null ? "" : value);
		}

		public static void DeleteKey(string key)
		{
			if (entries.Remove(key))
				Write();
		}

		static void Set(string key, string type, string value)
		{
			Entry e;
			if (entries.TryGetValue(key, out e) && e.type == type && e.value == value)
				return;
			e = new Entry();
			e.type = type;
			e.value = value;
			entries[key] = e;
			Write();
		}

		static void Write()
		{
			if (path == null)
				return;
			StringBuilder sb = new StringBuilder();
			sb.Append("# PlayerPrefs: type<TAB>key<TAB>value\n");
			foreach (KeyValuePair<string, Entry> kv in entries)
			{
				sb.Append(kv.Value.type).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.value)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\r", "\\r").Replace("\n", "\\n");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					i++;
					char n = s[i];
					if (n == 't')
						sb.Append('\t');
					else if (n == 'n')
						sb.Append('\n');
					else if (n == 'r')
						sb.Append('\r');
					else
						sb.Append(n);
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
	}
}
