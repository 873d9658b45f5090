// Stand-in for the Google Analytics plug-in: records each event and prints it as sent.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	/// <summary>
	/// Every event logged, e.g. "GameOver.Classic/12".
	/// </summary>
	public List<string> events = new List<string>();

	void Awake()
	{
		if(instance == null)
			instance = this;
	}

	public void LogEvent(string category)
	{
		Send(category);
	}

	public void LogEvent(string category, string action)
	{
		Send(category + "/" + action);
	}

	public void LogEvent(string category, string action, string label, long value)
	{
		Send(category + "/" + action + "/" + label + "/" + value);
	}

	void Send(string e)
	{
		events.Add(e);
		Device.Show("Analytics: " + e);
	}
}
