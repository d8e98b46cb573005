using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The game's strings table. Every text on screen is written "/KEY/text": the table's text for
/// KEY when it has one, else the text itself. The table is Strings.txt beside the game, one
/// "KEY=text" a line (blank lines and lines starting with '#' are skipped, "\n" in a text is a
/// line break), read on first use.
/// </summary>
public static class StringManager
{
	static Dictionary<string, string> table = null;

	const string TableFileName = "Strings.txt";

	static void Load()
	{
		table = new Dictionary<string, string>();
		string path = Path.Combine(AppContext.BaseDirectory, TableFileName);
		if (!File.Exists(path)) {
			Debug.Log("StringManager: no strings table at " + path);
			return;
		}
		string[] lines = File.ReadAllLines(path);
		for (int i = 0; i < lines.Length; i++) {
			string line = lines[i].TrimEnd('\r');
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) {
				continue;
			}
			int eq = line.IndexOf('=');
			if (eq <= 0) {
				continue;
			}
			string key = line.Substring(0, eq).Trim();
			string text = line.Substring(eq + 1).Replace("\\n", "\n");
			table[key] = text;
		}
	}

	static void EnsureLoaded()
	{
		if (table == null) {
			Load();
		}
	}

	/// <summary>
	/// "/KEY/text" gives the table's text for KEY, else text. A string not in that form (no
	/// leading slash, no second slash, an empty key or one with spaces) comes back unchanged.
	/// </summary>
	public static string ExpandString(string inStr)
	{
		if (inStr == null || inStr.Length < 2 || inStr[0] != '/') {
			return inStr;
		}
		int end = inStr.IndexOf('/', 1);
		if (end <= 1) {
			return inStr;
		}
		string key = inStr.Substring(1, end - 1);
		for (int i = 0; i < key.Length; i++) {
			if (char.IsWhiteSpace(key[i])) {
				return inStr;
			}
		}
		EnsureLoaded();
		string text;
		if (table.TryGetValue(key, out text)) {
			return text;
		}
		return inStr.Substring(end + 1);
	}

	/// <summary>
	/// The table's texts whose keys start with prefix, in key order.
	/// </summary>
	public static string[] GetArrayOfStrings(string prefix)
	{
		EnsureLoaded();
		List<string> keys = new List<string>();
		foreach (string key in table.Keys) {
			if (key.StartsWith(prefix, StringComparison.Ordinal)) {
				keys.Add(key);
			}
		}
		keys.Sort(StringComparer.Ordinal);
		string[] texts = new string[keys.Count];
		for (int i = 0; i < keys.Count; i++) {
			texts[i] = table[keys[i]];
		}
		return texts;
	}
}
