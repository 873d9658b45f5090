using UnityEngine;

/// <summary>
/// Base of the components that unlock one achievement, named in the scene.
/// </summary>
public class AchievementMono : MonoBehaviour
{
	public PlayGameAchievements.Achievement achievement;

	protected void OnEnable() { }

	protected void OnDisable() { }

	protected void UnlockAchievement()
	{
		PlayGameAchievements.instance.unlockAchievement(achievement);
	}
}
