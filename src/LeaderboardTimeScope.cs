/*
 * Lists leaderboard time windows, with Unknown at -1, outside the positive values.
 */
using UnityEngine;

public enum LeaderboardTimeScope {
	Unknown = -1,
	Today = 1,
	ThisWeek = 2,
	AllTime = 3,
}
