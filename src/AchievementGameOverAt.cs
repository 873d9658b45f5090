/*
 * Unlocks the achievement when a submitted score equals gameOverAt exactly; the score listener is
 * attached on enable and removed on disable.
 */
using UnityEngine;

public class AchievementGameOverAt : AchievementMono 
{
	public int gameOverAt;
	
	private void OnEnable()
	{
		base.OnEnable();
		
		Level.onScoreSubmitted += OnScoreSubmitted;
	}
	
	private void OnDisable()
	{
		base.OnDisable();
		
		Level.onScoreSubmitted -= OnScoreSubmitted;
	}
	
	private void OnScoreSubmitted(Level level)
	{
		// Reads Level.current rather than the passed level; with gameOverAt 10, a score of 11
		// unlocks nothing.
		if (Level.current.Score() == gameOverAt)
		{
			UnlockAchievement();
		}
	}
}
