using UnityEngine;
using Achievement = PlayGameAchievements.Achievement;

/// <summary>
/// Tells of each achievement unlock that PlayGameAchievements reports, and refreshes its data.
/// </summary>
public class AchievementManager : Manager<AchievementManager>
{
	public delegate void OnUnlockAchievementSucceededHandler(Achievement achievement);
	public static event OnUnlockAchievementSucceededHandler onUnlockAchievementSucceeded;

	void OnEnable()
	{
		PlayGameAchievements.onAchievement += OnAchievement;
	}

	void OnDisable()
	{
		PlayGameAchievements.onAchievement -= OnAchievement;
	}

	void OnAchievement(string id, bool newly)
	{
		if (onUnlockAchievementSucceeded != null)
		{
			onUnlockAchievementSucceeded(PlayGameAchievements.instance.AchievementFromId(id));
		}
	}

	/// <summary>
	/// Reloads the achievements' states from the service.
	/// </summary>
	public void LoadAchievements()
	{
		PlayGameAchievements.instance.SendMessage("UpdateAchievements");
	}
}
