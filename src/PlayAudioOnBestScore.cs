/*
 * Plays the inherited audio whenever Leaderboard raises its best-score update, listening only
 * while the component is enabled.
 */
using UnityEngine;

public class PlayAudioOnBestScore : PlayAudioClip
{
	
	protected override void OnEnable()
	{
		Leaderboard.onBestScoreUpdate += OnBestScoreUpdate;
	}
	
	protected override void OnDisable()
	{
		Leaderboard.onBestScoreUpdate -= OnBestScoreUpdate;
	}
	
	private void OnBestScoreUpdate(Leaderboard leaderboard)
	{
			PlayAudio();
	}
}
