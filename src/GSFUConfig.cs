/*
 * Turns each loaded sheet row that has both a key and a value field into a per-pair call; by
 * default that call stores the pair as a process environment variable.
 */
using LitJson;
using UnityEngine;

public class GSFUConfig : GSFUBase
{
	public override void OnLoadDataSucceeded (LitJson.JsonData[] ssObjects)
	{
		// This runs first, so listeners to the raw rows are notified before any pair is applied.
		base.OnLoadDataSucceeded (ssObjects);
		
		for (int i = 0; i < ssObjects.Length; i++)
		{
			if (ssObjects[i].Keys.Contains("key") && ssObjects[i].Keys.Contains("value"))
			{
				string key = ssObjects[i]["key"].ToString();
				string value = ssObjects[i]["value"].ToString();
				
				OnLoadDataSucceeded(key, value);
			}
		}
	}
	
	public virtual void OnLoadDataSucceeded(string key, string value)
	{
		System.Environment.SetEnvironmentVariable(key, value);
	}
}
