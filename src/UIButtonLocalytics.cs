/*
 * On click, passes the configured eventName to LocalyticsX.tagEvent.
 */
using UnityEngine;

public class UIButtonLocalytics : MonoBehaviour {
	
	public string eventName = string.Empty;

	void OnClick()
	{
		LocalyticsX.tagEvent(eventName);
	}
}
