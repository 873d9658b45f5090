// Stand-in for the Google Play Games plug-in: one score of a leaderboard.
public class GPGScore
{
	public string playerId;
	public string displayName;
	public string leaderboardId;
	public long value;
}
