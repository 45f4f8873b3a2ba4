// Stand-in for NGUI 3.x Localization: loads a CSV (first row "KEY" and the language names, then one key a row) and gives a key's text in the current language.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>Localization.LoadCSV reads the table (fields may be double-quoted, with commas, line breaks and "" inside;
/// a literal \n in a text becomes a line break, as NGUI's reader does). Get(key) is the text in the current language,
/// or the key itself when the key or the language is unknown. After a load, a language not in the table is replaced
/// by the table's first language; setting language afterwards to a name not in the table keeps that name (Get then gives keys).</summary>
public static class Localization
{
	static string[] mLanguages = new string[0];
	static Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();
	static string mLanguage;
	static int mLanguageIndex = -1;

	public static string[] knownLanguages { get { return mLanguages; } }

	public static string language
	{
		get { return mLanguage; }
		set
		{
			mLanguage = value;
			mLanguageIndex = System.Array.IndexOf(mLanguages, value);
		}
	}

	public static bool LoadCSV(TextAsset asset)
	{
		if (asset == null) return false;
		return LoadCSV(asset.text);
	}

	public static bool LoadCSV(byte[] bytes)
	{
		if (bytes == null) return false;
		return LoadCSV(Encoding.UTF8.GetString(bytes));
	}

	static bool LoadCSV(string text)
	{
		if (text == null) return false;
		List<List<string>> rows = ParseCSV(text);
		if (rows.Count == 0 || rows[0].Count < 2) return false;

		List<string> header = rows[0];
		string[] languages = new string[header.Count - 1];
		for (int i = 1; i < header.Count; i++) languages[i - 1] = header[i].Trim();

		Dictionary<string, string[]> dict = new Dictionary<string, string[]>();
		for (int r = 1; r < rows.Count; r++)
		{
			List<string> row = rows[r];
			if (row.Count == 0 || string.IsNullOrEmpty(row[0])) continue;
			string[] values = new string[languages.Length];
			for (int i = 0; i < languages.Length; i++)
				values[i] = (i + 1 < row.Count) ? row[i + 1].Replace("\\n", "\n") : "";
			dict[row[0]] = values;
		}

		mLanguages = languages;
		mDictionary = dict;
		int index = System.Array.IndexOf(mLanguages, mLanguage);
		if (index < 0) { index = 0; mLanguage = mLanguages[0]; }
		mLanguageIndex = index;
		return true;
	}

	public static string Get(string key)
	{
		if (key == null) return null;
		string[] values;
		if (mLanguageIndex >= 0 && mDictionary.TryGetValue(key, out values) && mLanguageIndex < values.Length)
			return values[mLanguageIndex];
		return key;
	}

	public static bool Exists(string key) { return key != null && mDictionary.ContainsKey(key); }

	/// <summary>Rows of fields. Quoted fields may hold commas, line breaks and "" (one quote); blank lines are skipped.</summary>
	static List<List<string>> ParseCSV(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool inQuotes = false;
		bool fieldStarted = false;
		int start = (text.Length > 0 && text[0] == '\uFEFF') ? 1 : 0;

		for (int i = start; i < text.Length; i++)
		{
			char c = text[i];
			if (inQuotes)
			{
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"') { field.Append('"'); i++; }
					else inQuotes = false;
				}
				else field.Append(c);
			}
			else if (c == '"' && field.Length == 0) { inQuotes = true; fieldStarted = true; }
			else if (c == ',') { row.Add(field.ToString()); field.Length = 0; fieldStarted = true; }
			else if (c == '\r' || c == '\n')
			{
				if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n') i++;
				EndRow(rows, ref row, field, fieldStarted);
				fieldStarted = false;
			}
			else { field.Append(c); fieldStarted = true; }
		}
		EndRow(rows, ref row, field, fieldStarted);
		return rows;
	}

	static void EndRow(List<List<string>> rows, ref List<string> row, StringBuilder field, bool fieldStarted)
	{
		if (fieldStarted || row.Count > 0)
		{
			row.Add(field.ToString());
			rows.Add(row);
		}
		row = new List<string>();
		field.Length = 0;
	}
}
