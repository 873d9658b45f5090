/*
 * Plays the inherited audio each time AchievementManager reports a successful unlock, subscribing
 * while the component is enabled and unsubscribing when it is disabled.
 */
using UnityEngine;
using Achievement = PlayGameAchievements.Achievement;

public class PlayAudioOnAchievementUnlocked : PlayAudioClip
{

	protected override void OnEnable()
	{
		AchievementManager.onUnlockAchievementSucceeded += OnUnlockAchievementSucceeded;
	}
	
	protected override void OnDisable()
	{
		AchievementManager.onUnlockAchievementSucceeded -= OnUnlockAchievementSucceeded;
	}
	
	/// <summary>
	/// The achievement passed in is ignored, so every unlock plays the same sound.
	/// </summary>
	private void OnUnlockAchievementSucceeded(Achievement achievement)
	{
		PlayAudio();
	}
}
