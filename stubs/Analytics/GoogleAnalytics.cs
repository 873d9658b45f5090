// Stand-in for the Google Analytics plug-in: prints each event as sent.
using UnityEngine;

/// <summary>
/// The first instance to wake stays in instance; each LogEvent joins its arguments with slashes,
/// such as "Menu/Play", and passes that line to Device.Show.
/// </summary>
public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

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
		Device.Show("Analytics: " + e);
	}
}
