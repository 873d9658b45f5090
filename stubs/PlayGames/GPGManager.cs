// Stand-in for the Google Play Games plug-in: its events, raised by PlayGameServices.
using System;
using System.Collections.Generic;

public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action userSignedOutEvent;
	// Nothing in the game asks for scores (LoadLeaderboardData asks the service for nothing), so nothing raises these.
#pragma warning disable 0067
	public static event Action<List<GPGScore>> loadScoresSucceededEvent;
	public static event Action<string, string> loadScoresFailedEvent;
#pragma warning restore 0067
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	public static event Action<string, string> submitScoreFailedEvent;
	public static event Action<string, bool> unlockAchievementSucceededEvent;

	/// <summary>
	/// PlayGameServices calls these at once, inside the call that caused them, so a handler runs
	/// before that call returns; the plug-in raises its events later, when the service answers.
	/// </summary>
	internal static void RaiseAuthenticationSucceeded(string playerName)
	{
		if(authenticationSucceededEvent != null)
			authenticationSucceededEvent(playerName);
	}

	internal static void RaiseUserSignedOut()
	{
		if(userSignedOutEvent != null)
			userSignedOutEvent();
	}

	internal static void RaiseSubmitScoreSucceeded(string leaderboardId, Dictionary<string, object> scoreReport)
	{
		if(submitScoreSucceededEvent != null)
			submitScoreSucceededEvent(leaderboardId, scoreReport);
	}

	internal static void RaiseSubmitScoreFailed(string leaderboardId, string error)
	{
		if(submitScoreFailedEvent != null)
			submitScoreFailedEvent(leaderboardId, error);
	}

	internal static void RaiseUnlockAchievementSucceeded(string achievementId, bool newlyUnlocked)
	{
		if(unlockAchievementSucceededEvent != null)
			unlockAchievementSucceededEvent(achievementId, newlyUnlocked);
	}
}
