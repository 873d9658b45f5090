// Stand-in for the ObscuredPlayerPrefs saved-data library: text in plain PlayerPrefs under keys
// of its own ("ObscuredPlayerPrefs." and the key), with no obscuring, read back as an int or a
// bool.
using System;
using System.Globalization;
using UnityEngine;

public static class ObscuredPlayerPrefs
{
	const string Prefix = "ObscuredPlayerPrefs.";

	/// <summary>
	/// isBool says the text may be read as a bool; it is kept as given either way, so
	/// GetStringAsInt and GetStringAsBool both read it.
	/// </summary>
	public static void SetString(string key, string value, bool isBool)
	{
		PlayerPrefs.SetString(Prefix + key, value);
	}

	/// <summary>
	/// The saved text as a whole number; defaultValue when missing or not a number.
	/// </summary>
	public static int GetStringAsInt(string key, int defaultValue)
	{
		if(!PlayerPrefs.HasKey(Prefix + key))
			return defaultValue;
		int value;
		if(int.TryParse(PlayerPrefs.GetString(Prefix + key).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
			return value;
		return defaultValue;
	}

	/// <summary>
	/// "true" or "1" is true, "false" or "0" is false, in any case; anything else is defaultValue.
	/// </summary>
	public static bool GetStringAsBool(string key, bool defaultValue)
	{
		if(!PlayerPrefs.HasKey(Prefix + key))
			return defaultValue;
		string text = PlayerPrefs.GetString(Prefix + key).Trim();
		if(text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase))
			return true;
		if(text == "0" || string.Equals(text, "false", StringComparison.OrdinalIgnoreCase))
			return false;
		return defaultValue;
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
