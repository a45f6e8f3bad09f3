using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's text in every language, read from the text asset "Localization": tab-separated,
/// a header row "KEY" plus one column per Languages member (ENGLISH, CHINESE, ...), then one row
/// per key. "\n" in a cell is a line break.
/// </summary>
public static class Localization
{
	static string mLanguage;
	static Dictionary<string, string[]> table;
	static string[] columns;
	static HashSet<string> reported = new HashSet<string>();

	/// <summary>
	/// The language in force, by name ("English", "Chinese", ...). Until SettingScript,
	/// UiLocalize or AnalyticsManager sets it, the saved choice in Global.oldLanguageSelected
	/// is used, then English.
	/// </summary>
	public static string language
	{
		get
		{
			if (!string.IsNullOrEmpty(mLanguage))
				return mLanguage;
			return string.IsNullOrEmpty(Global.oldLanguageSelected) ? "English" : Global.oldLanguageSelected;
		}
		set { mLanguage = value; }
	}

	static void Load()
	{
		if (table != null)
			return;
		table = new Dictionary<string, string[]>();
		columns = new string[0];
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (asset == null || string.IsNullOrEmpty(asset.text))
		{
			Debug.Log("Localization: no Localization table in Resources");
			return;
		}
		string[] lines = asset.text.Replace("\r", "").Split('\n');
		columns = lines[0].Split('\t');
		for (int i = 1; i < lines.Length; i++)
		{
			string[] cells = lines[i].Split('\t');
			if (cells[0].Length == 0)
				continue;
			for (int j = 1; j < cells.Length; j++)
				cells[j] = cells[j].Replace("\\n", "\n");
			table[cells[0]] = cells;
		}
	}

	/// <summary>
	/// The text of key in the language in force (English where the row has no such column), or the
	/// key itself, reported once, where the table has no such row.
	/// </summary>
	public static string Get(string key)
	{
		if (string.IsNullOrEmpty(key))
			return key;
		Load();
		string[] row;
		if (table.TryGetValue(key, out row))
		{
			int col = Array.FindIndex(columns, c => c.Equals(language, StringComparison.OrdinalIgnoreCase));
			if (col > 0 && col < row.Length)
				return row[col];
			if (row.Length > 1)
				return row[1];
		}
		if (reported.Add(key))
			Debug.Log("Localization: no text for key " + key);
		return key;
	}

	/// <summary>The text of key with each oldValue in it replaced by newValue.</summary>
	public static string ReplaceLocalize(string key, string oldValue, string newValue)
	{
		string text = Get(key);
		return string.IsNullOrEmpty(text) ? text : text.Replace(oldValue, newValue);
	}

	/// <summary>
	/// For "key|value1|value2...": the text of key with its "XX" marks replaced by the values, in
	/// order. A plain key is just looked up.
	/// </summary>
	public static string LocalizeAndReplaceVal(string key)
	{
		if (string.IsNullOrEmpty(key))
			return key;
		string[] parts = key.Split('|');
		string text = Get(parts[0]);
		for (int i = 1; i < parts.Length; i++)
		{
			int at = text.IndexOf("XX", StringComparison.Ordinal);
			if (at < 0)
				break;
			text = text.Substring(0, at) + parts[i] + text.Substring(at + 2);
		}
		return text;
	}
}
