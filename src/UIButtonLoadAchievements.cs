/*
 * Clicking this object loads achievements through the AchievementManager instance that Manager
 * provides.
 */
using UnityEngine;

public class UIButtonLoadAchievements : MonoBehaviour 
{
	void Start () 
	{
	
	}
	
	void OnClick()
	{
		Manager<AchievementManager>.instance.LoadAchievements();
	}
}
