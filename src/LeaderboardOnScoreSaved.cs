/*
 * Runs the best-score update each time this component is enabled.
 */
using UnityEngine;

public class LeaderboardOnScoreSaved : MonoBehaviour
{
	public GameServicesLeaderboard leaderboard;
	public GameObject obj;
	public bool active = true;
	void OnEnable()
	{
		OnBestScoreUpdate();
	}

	void OnBestScoreUpdate()
	{
	}
}
