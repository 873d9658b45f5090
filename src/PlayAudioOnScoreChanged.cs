/*
 * Plays the inherited audio, passing true, on every score change unless the score is zero, so
 * negative scores also trigger it.
 */
using UnityEngine;

public class PlayAudioOnScoreChanged : PlayAudioClip
{
	
	protected override void OnEnable()
	{
		Level.onScoreChanged += OnScoreChanged;
	}
	
	protected override void OnDisable()
	{
		Level.onScoreChanged -= OnScoreChanged;
	}

	private void OnScoreChanged(Level level)
	{
		if (level.Score() != 0){
			PlayAudio(true);
		}
	}

}
