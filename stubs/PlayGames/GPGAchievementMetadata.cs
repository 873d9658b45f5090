// Stand-in for the Google Play Games plug-in: what the service tells of one achievement.
public class GPGAchievementMetadata
{
	public string achievementId;
	/// <summary>
	/// 0 unlocked, 1 revealed, 2 hidden.
	/// </summary>
	public int state;
	/// <summary>
	/// Steps so far of an incremental achievement.
	/// </summary>
	public int completedSteps;
}
