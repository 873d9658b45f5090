/*
 * On click, sends the configured event to GoogleAnalytics, but only when category and action are
 * both non-null.
 */
using UnityEngine;

public class UIButtonLogEvent : MonoBehaviour
{
	public string category;
	public string action;
	public string label;
	public int value;

	private void OnClick()
	{
		if ( category != null && action != null )
		{
			Manager<GoogleAnalytics>.instance.LogEvent(category, action, label, value);
		}
	}
}
