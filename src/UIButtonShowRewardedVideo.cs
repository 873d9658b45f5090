/*
 * On click, calls the Chartboost plugin to show a rewarded video, passing the string "None".
 */
using UnityEngine;

public class UIButtonShowRewardedVideo : MonoBehaviour
{
	void OnClick()
	{
		Prime31.Chartboost.showRewardedVideo("None");
	}
}
