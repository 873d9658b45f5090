/*
 * Stores each loaded pair as a process environment variable, printing the pair before setting it.
 */
using LitJson;
using UnityEngine;

public class GSFUEnvironment : GSFUConfig
{
	public override void OnLoadDataSucceeded (string key, string value)
	{
		print("Setting Environment: " + key + " " + value);
		System.Environment.SetEnvironmentVariable(key, value);
	}
}
