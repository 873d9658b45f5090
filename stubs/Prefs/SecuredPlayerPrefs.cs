// Stand-in for the SecuredPlayerPrefs saved-data library: plain PlayerPrefs under keys of its
// own ("SecuredPlayerPrefs." and the key), with no encryption.
using UnityEngine;

public static class SecuredPlayerPrefs
{
	const string Prefix = "SecuredPlayerPrefs.";

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(Prefix + key, value);
	}

	public static int GetInt(string key, int defaultValue)
	{
		return PlayerPrefs.GetInt(Prefix + key, defaultValue);
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(Prefix + key);
	}

	public static void DeleteKey(string key)
	{
		PlayerPrefs.DeleteKey(Prefix + key);
	}

	public static void Save()
	{
		PlayerPrefs.Save();
	}
}
