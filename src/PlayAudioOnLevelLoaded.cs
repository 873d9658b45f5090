/*
 * Plays the inherited audio when a Level reports that it has loaded, and also runs the base
 * class's own enable and disable handling.
 */
using UnityEngine;

public class PlayAudioOnLevelLoaded : PlayAudioClip
{
	
	protected override void OnEnable()
	{
		Level.onLoaded += OnLevelLoaded;
		base.OnEnable();
	}
	
	protected override void OnDisable()
	{
		Level.onLoaded -= OnLevelLoaded;
		base.OnDisable();
	}
	
	private void OnLevelLoaded(Level level)
	{
		PlayAudio();
	}
}
