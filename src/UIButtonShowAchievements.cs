/*
 * Clicking this object asks the GameServicesManager instance to show the achievements screen.
 */
using UnityEngine;

public class UIButtonShowAchievements : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void OnClick()
	{
		Manager<GameServicesManager>.instance.ShowAcheievements();
	}
}
