/*
 * Stores each loaded sheet pair in ObscuredPlayerPrefs and saves once after all rows. It then
 * raises its own parameterless success event, so listeners read values that are already stored.
 */
using LitJson;
using UnityEngine;

public class GSFUObscuredPrefs : GSFUConfig
{
	public delegate void OnLoadDataFailedHandler(string error);
	public static event OnLoadDataFailedHandler onLoadDataFailed;

	public delegate void OnLoadDataSucceededHandler();
	public static event OnLoadDataSucceededHandler onLoadDataSucceeded;

	public override void OnLoadDataSucceeded (LitJson.JsonData[] data)
	{
		base.OnLoadDataSucceeded (data);
		ObscuredPlayerPrefs.Save();
		if(onLoadDataSucceeded != null)
		{
			onLoadDataSucceeded();
		}
	}
	
	public override void OnLoadDataSucceeded(string key, string value)
	{
		// A pair with an empty key or value is skipped, which leaves any earlier stored value in
		// place.
		if(key != string.Empty && value != string.Empty)
		{
			if(Debug.isDebugBuild)
				Debug.Log("Setting Variable: " + key + " " + value);
			ObscuredPlayerPrefs.SetString(key, value, true);
		}
	}
}
