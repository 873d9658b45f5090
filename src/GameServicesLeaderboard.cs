/// <summary>
/// The name the leaderboard fields use for PlayGameServicesLeaderboard.
/// </summary>
public class GameServicesLeaderboard : PlayGameServicesLeaderboard
{
	public GameServicesLeaderboard(string leaderboardId, LeaderboardTimeScope timeScope) : base(leaderboardId, timeScope) { }
}
