// Stand-in for the PlayerPrefsX saved-data library: bools and lists in PlayerPrefs, each under
// its own key. A bool is an int, 1 or 0. A string list is one string of its items, each written
// as its length, a colon and the item ("3:abc0:"); an int list is its items joined by commas.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool(string key, bool defaultValue = false)
	{
		if(!PlayerPrefs.HasKey(key))
			return defaultValue;
		return PlayerPrefs.GetInt(key) == 1;
	}

	public static void SetBool(string key, bool value)
	{
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	/// <summary>
	/// With nothing saved (or something unreadable), defaultSize copies of defaultValue.
	/// </summary>
	public static List<string> GetStringList(string key, string defaultValue, int defaultSize)
	{
		if(PlayerPrefs.HasKey(key))
		{
			List<string> list = ReadStrings(PlayerPrefs.GetString(key));
			if(list != null)
				return list;
		}
		return Filled(defaultValue, defaultSize);
	}

	public static void SetStringList(string key, List<string> list)
	{
		StringBuilder text = new StringBuilder();
		foreach(string item in list)
		{
			string s = item ?? string.Empty;
			text.Append(s.Length.ToString(CultureInfo.InvariantCulture)).Append(':').Append(s);
		}
		PlayerPrefs.SetString(key, text.ToString());
	}

	/// <summary>
	/// With nothing saved (or something unreadable), defaultSize copies of defaultValue.
	/// </summary>
	public static List<int> GetIntList(string key, int defaultValue, int defaultSize)
	{
		if(PlayerPrefs.HasKey(key))
		{
			List<int> list = ReadInts(PlayerPrefs.GetString(key));
			if(list != null)
				return list;
		}
		return Filled(defaultValue, defaultSize);
	}

	public static void SetIntList(string key, List<int> list)
	{
		List<string> items = new List<string>();
		foreach(int item in list)
			items.Add(item.ToString(CultureInfo.InvariantCulture));
		PlayerPrefs.SetString(key, string.Join(",", items));
	}

	static List<T> Filled<T>(T value, int size)
	{
		List<T> list = new List<T>();
		for(int i = 0; i < size; i++)
			list.Add(value);
		return list;
	}

	static List<string> ReadStrings(string text)
	{
		List<string> list = new List<string>();
		int i = 0;
		while(i < text.Length)
		{
			int colon = text.IndexOf(':', i);
			int length;
			if(colon < 0 || !int.TryParse(text.Substring(i, colon - i), NumberStyles.None, CultureInfo.InvariantCulture, out length) || colon + 1 + length > text.Length)
				return null;
			list.Add(text.Substring(colon + 1, length));
			i = colon + 1 + length;
		}
		return list;
	}

	static List<int> ReadInts(string text)
	{
		List<int> list = new List<int>();
		if(text.Length == 0)
			return list;
		foreach(string item in text.Split(','))
		{
			int value;
			if(!int.TryParse(item, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
				return null;
			list.Add(value);
		}
		return list;
	}
}
