/*
 * Declares a leaderboard Manager subclass that adds no members of its own.
 */
using UnityEngine;

public class LeaderboardManager : Manager<LeaderboardManager>
{
}
