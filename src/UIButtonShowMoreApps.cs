/*
 * Passes a click on to the AdManager instance to show more apps.
 */
using UnityEngine;

public class UIButtonShowMoreApps : MonoBehaviour
{
	void Start()
	{
	}

	void OnClick()
	{
		Manager<AdManager>.instance.ShowMoreApps();
	}
}
