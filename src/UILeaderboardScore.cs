/*
 * Holds a public leaderboard reference, but OnEnable and Update have empty bodies and never read
 * it.
 */
using UnityEngine;

public class UILeaderboardScore : MonoBehaviour 
{
	public GameServicesLeaderboard leaderboard;

	void OnEnable()
	{
	}

	void Update()
	{
	}
}
