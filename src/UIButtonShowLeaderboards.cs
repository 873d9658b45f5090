/*
 * Clicking this object asks the GameServicesManager instance to show the leaderboards.
 */
using UnityEngine;

public class UIButtonShowLeaderboards : MonoBehaviour 
{
	void OnClick()
	{
		Manager<GameServicesManager>.instance.ShowLeaderboards();
	}
}
