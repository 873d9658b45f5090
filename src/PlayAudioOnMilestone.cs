/*
 * Plays the inherited audio when a positive score lands exactly on the level's best, last or
 * average score.
 */
using UnityEngine;

public class PlayAudioOnMilestone : PlayAudioClip
{
	
	private void OnEnable()
	{
		Level.onScoreChanged += OnScoreChanged;
	}
	
	private void OnDisable()
	{
		Level.onScoreChanged -= OnScoreChanged;
	}
	
	private void OnScoreChanged(Level level)
	{
		if (level.Score() > 0){
			// The checks are chained, so at most one sound plays per change. The average is
			// truncated, so an average of 7.9 matches a score of 7.
			if (level.BestScore() == level.Score())
				PlayAudio();
			else if (level.LastScore() == level.Score())
				PlayAudio();
			else if ((int)level.AverageScore() == level.Score())
				PlayAudio();
		}
	}
}
