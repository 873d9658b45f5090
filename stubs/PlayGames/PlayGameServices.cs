// Stand-in for the Google Play Games plug-in: a sign-in service kept in memory. A local player
// signs in and out; while signed in, each leaderboard keeps its best score and each achievement
// its state (hidden, revealed, unlocked) and steps. The service's own screens print one line.
using System.Collections.Generic;
using UnityEngine;

public static class PlayGameServices
{
	const string LocalPlayerId = "local-player";
	const string LocalPlayerName = "Player";
	/// <summary>
	/// Steps after which an incremental achievement unlocks; the same for every achievement.
	/// </summary>
	const int StepsToUnlock = 5;
	const int Unlocked = 0;
	const int Revealed = 1;
	const int Hidden = 2;

	static bool _isSignedIn = false;
	static GPGToastPlacement _toastPlacement = GPGToastPlacement.TopCenter;
	static int _toastOffset = 0;
	static List<string> _leaderboardIds = new List<string>();
	static Dictionary<string, long> _bestScores = new Dictionary<string, long>();
	static List<GPGAchievementMetadata> _achievements = new List<GPGAchievementMetadata>();

	public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews)
	{
		Debug.Log("PlayGameServices: init " + (clientId == null ? "(no client id)" : clientId));
	}

	/// <summary>
	/// For tests only: signs out without a word and forgets scores and achievements.
	/// </summary>
	public static void ResetForTest()
	{
		_isSignedIn = false;
		_leaderboardIds.Clear();
		_bestScores.Clear();
		_achievements.Clear();
	}

	/// <summary>
	/// For tests only: the achievement is unlocked on the service without this device hearing of
	/// it, as when the player unlocked it on another device.
	/// </summary>
	public static void UnlockElsewhereForTest(string achievementId)
	{
		Achievement(achievementId).state = Unlocked;
	}

	public static void authenticate()
	{
		_isSignedIn = true;
		Device.Show("Play Games: signed in as " + LocalPlayerName);
		GPGManager.RaiseAuthenticationSucceeded(LocalPlayerName);
	}

	/// <summary>
	/// Raises userSignedOutEvent only when a player was signed in.
	/// </summary>
	public static void signOut()
	{
		if(!_isSignedIn)
		{
			Debug.Log("PlayGameServices: signOut while signed out");
			return;
		}
		_isSignedIn = false;
		GPGManager.RaiseUserSignedOut();
	}

	public static bool isSignedIn()
	{
		return _isSignedIn;
	}

	/// <summary>
	/// The signed-in player; a player with empty id and name while signed out.
	/// </summary>
	public static GPGPlayerInfo getLocalPlayerInfo()
	{
		GPGPlayerInfo info = new GPGPlayerInfo();
		info.playerId = _isSignedIn ? LocalPlayerId : string.Empty;
		info.name = _isSignedIn ? LocalPlayerName : string.Empty;
		return info;
	}

	public static void setAchievementToastSettings(GPGToastPlacement placement, int offset)
	{
		_toastPlacement = placement;
		_toastOffset = offset;
	}

	/// <summary>
	/// Keeps the leaderboard's best (only a higher score replaces it) and reports the score, the
	/// best and whether it is a new best.
	/// </summary>
	public static void submitScore(string leaderboardId, long score)
	{
		if(!_isSignedIn)
		{
			GPGManager.RaiseSubmitScoreFailed(leaderboardId, "not signed in");
			return;
		}

		bool isNewBest = false;
		if(!_bestScores.ContainsKey(leaderboardId))
		{
			_leaderboardIds.Add(leaderboardId);
			_bestScores[leaderboardId] = score;
			isNewBest = true;
		}
		else if(score > _bestScores[leaderboardId])
		{
			_bestScores[leaderboardId] = score;
			isNewBest = true;
		}

		Dictionary<string, object> scoreReport = new Dictionary<string, object>();
		scoreReport["leaderboardId"] = leaderboardId;
		scoreReport["score"] = score;
		scoreReport["bestScore"] = _bestScores[leaderboardId];
		scoreReport["isNewBest"] = isNewBest;
		GPGManager.RaiseSubmitScoreSucceeded(leaderboardId, scoreReport);
	}

	public static void unlockAchievement(string achievementId, bool showsCompletionNotification)
	{
		if(!_isSignedIn)
		{
			Debug.Log("PlayGameServices: unlockAchievement " + achievementId + " while signed out");
			return;
		}
		Unlock(Achievement(achievementId), showsCompletionNotification);
	}

	/// <summary>
	/// Adds steps, reveals a hidden achievement, and unlocks it once it has StepsToUnlock steps.
	/// </summary>
	public static void incrementAchievement(string achievementId, int numSteps)
	{
		if(!_isSignedIn)
		{
			Debug.Log("PlayGameServices: incrementAchievement " + achievementId + " while signed out");
			return;
		}
		GPGAchievementMetadata achievement = Achievement(achievementId);
		if(achievement.state == Unlocked)
			return;

		achievement.completedSteps = System.Math.Min(StepsToUnlock, achievement.completedSteps + System.Math.Max(0, numSteps));
		if(achievement.state == Hidden)
			achievement.state = Revealed;
		if(achievement.completedSteps >= StepsToUnlock)
			Unlock(achievement, true);
	}

	public static void revealAchievement(string achievementId)
	{
		if(!_isSignedIn)
		{
			Debug.Log("PlayGameServices: revealAchievement " + achievementId + " while signed out");
			return;
		}
		GPGAchievementMetadata achievement = Achievement(achievementId);
		if(achievement.state == Hidden)
			achievement.state = Revealed;
	}

	/// <summary>
	/// A copy of every achievement touched so far.
	/// </summary>
	public static List<GPGAchievementMetadata> getAllAchievementMetadata()
	{
		List<GPGAchievementMetadata> all = new List<GPGAchievementMetadata>();
		foreach(GPGAchievementMetadata achievement in _achievements)
		{
			GPGAchievementMetadata copy = new GPGAchievementMetadata();
			copy.achievementId = achievement.achievementId;
			copy.state = achievement.state;
			copy.completedSteps = achievement.completedSteps;
			all.Add(copy);
		}
		return all;
	}

	public static void showLeaderboards()
	{
		if(!_isSignedIn)
		{
			Device.Show("Play Games: sign-in needed to show leaderboards");
			return;
		}
		List<string> lines = new List<string>();
		foreach(string leaderboardId in _leaderboardIds)
			lines.Add(leaderboardId + " " + _bestScores[leaderboardId]);
		Device.Show("Play Games: leaderboards: " + (lines.Count == 0 ? "no scores" : string.Join(", ", lines)));
	}

	public static void showAchievements()
	{
		if(!_isSignedIn)
		{
			Device.Show("Play Games: sign-in needed to show achievements");
			return;
		}
		List<string> unlocked = new List<string>();
		foreach(GPGAchievementMetadata achievement in _achievements)
		{
			if(achievement.state == Unlocked)
				unlocked.Add(achievement.achievementId);
		}
		Device.Show("Play Games: achievements: " + (unlocked.Count == 0 ? "none unlocked" : string.Join(", ", unlocked)));
	}

	static GPGAchievementMetadata Achievement(string achievementId)
	{
		foreach(GPGAchievementMetadata achievement in _achievements)
		{
			if(achievement.achievementId == achievementId)
				return achievement;
		}
		GPGAchievementMetadata created = new GPGAchievementMetadata();
		created.achievementId = achievementId;
		created.state = Hidden;
		_achievements.Add(created);
		return created;
	}

	static void Unlock(GPGAchievementMetadata achievement, bool showsCompletionNotification)
	{
		bool newlyUnlocked = achievement.state != Unlocked;
		achievement.state = Unlocked;
		if(newlyUnlocked && showsCompletionNotification)
			Device.Show("Play Games: achievement unlocked: " + achievement.achievementId + " (" + _toastPlacement + ", offset " + _toastOffset + ")");
		GPGManager.RaiseUnlockAchievementSucceeded(achievement.achievementId, newlyUnlocked);
	}
}
