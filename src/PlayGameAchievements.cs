/*
 * Maps game achievements to Google Play Games ids and unlocks, increments or reveals them through
 * PlayGameServices. The first instance to run Start subscribes to the game-over, sign-in and
 * unlock events, and OnDestroy removes them only for that same instance. isAlreadyUnlocked filters
 * unlocks by checking ids recorded locally after unlock callbacks and the achievement metadata
 * that UpdateAchievements refreshes while signed in. Each unlock callback, from the services event
 * or from reportAchievementFinished, refreshes the metadata, records the id, raises onAchievement
 * and logs the achievement name to Google Analytics.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayGameAchievements : MonoBehaviour {

	public static PlayGameAchievements instance;

	/// <summary>
	/// AchievementFromId returns Null for an id that has no entry in achievements.
	/// </summary>
	public enum Achievement {
		FanBoy,
		ShowOff,
		X3BackFlipUnder10m,
		X1X2X3X4X5,
		BackFlip,
		FrontFlip,
		PerfectBackFlip,
		PerfectFrontFlip,
		X2BackFlip,
		X2FrontFlip,
		X2PerfectBackFlip,
		X2PerfectFrontFlip,
		X3BackFlip,
		X3FrontFlip,
		X3PerfectBackFlip,
		X3PerfectFrontFlip,
		X5FrontFlip,
		X10BackFlip,
		X20BackFlip,
		X1FrontFlipX1BackFlipCombo,
		X2FrontFlipX2BackFlipCombo,
		X3FrontFlipX3BackFlipCombo,
		X5FrontFlipX5BackFlipCombo,
		X10FrontFlipX10BackFlipCombo,
		X2PerfectLandings,
		X3PerfectLandings,
		X5PerfectLandings,
		X10PerfectLandings,
		EvenSteven,
		BottomBouncer,
		BottomBouncerPro,
		PracticeMakesPerfect,
		Score1,
		Score2,
		Score3,
		Score4,
		Score5,
		Score6,
		Height1,
		Height2,
		Height3,
		Height4,
		Height5,
		Height6,
		TotalFlips1,
		TotalFlips2,
		TotalGames1,
		TotalGames2,
		TotalGames3,
		TotalGames4,
		TotalGames5,
		TotalGames6,
		TotalGames7,
		TotalGames8,
		FreeFall1,
		FreeFall2,
		FreeFall3,
		AllFall,
		AllFallPro,
		Null
	}
	/// <summary>
	/// Lookups by enum use the indexer, so members without an entry here (X20BackFlip, TotalFlips1,
	/// TotalFlips2, Null) throw KeyNotFoundException in unlockAchievement, incrementAchievement and
	/// revealAchievement. Reverse lookups go through AchievementFromId.
	/// </summary>
	public Dictionary<Achievement,string> achievements = new Dictionary<Achievement, string>() 
	{ 
		{Achievement.FreeFall1, "YOUR_ACHIEVEMENT_ID_FREEFALL1"},
		{Achievement.FreeFall2, "YOUR_ACHIEVEMENT_ID_FREEFALL2"},
		{Achievement.FreeFall3, "YOUR_ACHIEVEMENT_ID_FREEFALL3"},
		{Achievement.AllFall, "YOUR_ACHIEVEMENT_ID_ALLFALL"},
		{Achievement.AllFallPro, "YOUR_ACHIEVEMENT_ID_ALLFALLPRO"},

		{Achievement.ShowOff, "YOUR_ACHIEVEMENT_ID_SHOWOFF"},
		{Achievement.X3BackFlipUnder10m, "YOUR_ACHIEVEMENT_ID_X3BACKFLIPUNDER10M"},
		{Achievement.X1X2X3X4X5, "YOUR_ACHIEVEMENT_ID_X1X2X3X4X5"},
		{Achievement.EvenSteven, "YOUR_ACHIEVEMENT_ID_EVENSTEVEN"},

		{Achievement.BottomBouncer, "YOUR_ACHIEVEMENT_ID_BOTTOMBOUNCER"},
		{Achievement.BottomBouncerPro, "YOUR_ACHIEVEMENT_ID_BOTTOMBOUNCERPRO"},

		{Achievement.BackFlip, "YOUR_ACHIEVEMENT_ID_BACKFLIP"},
		{Achievement.FrontFlip, "YOUR_ACHIEVEMENT_ID_FRONTFLIP"},
		{Achievement.PerfectBackFlip, "YOUR_ACHIEVEMENT_ID_PERFECTBACKFLIP"},
		{Achievement.PerfectFrontFlip, "YOUR_ACHIEVEMENT_ID_PERFECTFRONTFLIP"},
		
		
		{Achievement.X2BackFlip, "YOUR_ACHIEVEMENT_ID_X2BACKFLIP"},
		{Achievement.X2FrontFlip, "YOUR_ACHIEVEMENT_ID_X2FRONTFLIP"},
		{Achievement.X2PerfectBackFlip, "YOUR_ACHIEVEMENT_ID_X2PERFECTBACKFLIP"},
		{Achievement.X2PerfectFrontFlip, "YOUR_ACHIEVEMENT_ID_X2PERFECTFRONTFLIP"},
		
		
		{Achievement.X3BackFlip, "YOUR_ACHIEVEMENT_ID_X3BACKFLIP"},
		{Achievement.X3FrontFlip, "YOUR_ACHIEVEMENT_ID_X3FRONTFLIP"},
		{Achievement.X5FrontFlip, "YOUR_ACHIEVEMENT_ID_X5FRONTFLIP"},
		{Achievement.X10BackFlip, "YOUR_ACHIEVEMENT_ID_X10BACKFLIP"},
		{Achievement.X3PerfectBackFlip, "YOUR_ACHIEVEMENT_ID_X3PERFECTBACKFLIP"},
		{Achievement.X3PerfectFrontFlip, "YOUR_ACHIEVEMENT_ID_X3PERFECTFRONTFLIP"},

		{Achievement.X1FrontFlipX1BackFlipCombo, "YOUR_ACHIEVEMENT_ID_X1COMBO"},
		{Achievement.X2FrontFlipX2BackFlipCombo, "YOUR_ACHIEVEMENT_ID_X2COMBO"},
		{Achievement.X3FrontFlipX3BackFlipCombo, "YOUR_ACHIEVEMENT_ID_X3COMBO"},
		{Achievement.X5FrontFlipX5BackFlipCombo, "YOUR_ACHIEVEMENT_ID_X5COMBO"},
		{Achievement.X10FrontFlipX10BackFlipCombo, "YOUR_ACHIEVEMENT_ID_X10COMBO"},

		{Achievement.X2PerfectLandings, "YOUR_ACHIEVEMENT_ID_X2PERFECTLANDINGS"},
		{Achievement.X3PerfectLandings, "YOUR_ACHIEVEMENT_ID_X3PERFECTLANDINGS"},
		{Achievement.X5PerfectLandings, "YOUR_ACHIEVEMENT_ID_X5PERFECTLANDINGS"},
		{Achievement.X10PerfectLandings, "YOUR_ACHIEVEMENT_ID_X10PERFECTLANDINGS"},


		{Achievement.PracticeMakesPerfect, "YOUR_ACHIEVEMENT_ID_PRACTICEMAKESPERFECT"},

		{Achievement.Score1, "YOUR_ACHIEVEMENT_ID_SCORE1"},
		{Achievement.Score2, "YOUR_ACHIEVEMENT_ID_SCORE2"},
		{Achievement.Score3, "YOUR_ACHIEVEMENT_ID_SCORE3"},
		{Achievement.Score4, "YOUR_ACHIEVEMENT_ID_SCORE4"},
		{Achievement.Score5, "YOUR_ACHIEVEMENT_ID_SCORE5"},
		{Achievement.Score6, "YOUR_ACHIEVEMENT_ID_SCORE6"},

		{Achievement.Height1, "YOUR_ACHIEVEMENT_ID_HEIGHT1"},
		{Achievement.Height2, "YOUR_ACHIEVEMENT_ID_HEIGHT2"},
		{Achievement.Height3, "YOUR_ACHIEVEMENT_ID_HEIGHT3"},
		{Achievement.Height4, "YOUR_ACHIEVEMENT_ID_HEIGHT4"},
		{Achievement.Height5, "YOUR_ACHIEVEMENT_ID_HEIGHT5"},
		{Achievement.Height6, "YOUR_ACHIEVEMENT_ID_HEIGHT6"},

		{Achievement.TotalGames1, "YOUR_ACHIEVEMENT_ID_TOTALGAMES1"},
		{Achievement.TotalGames2, "YOUR_ACHIEVEMENT_ID_TOTALGAMES2"},
		{Achievement.TotalGames3, "YOUR_ACHIEVEMENT_ID_TOTALGAMES3"},
		{Achievement.TotalGames4, "YOUR_ACHIEVEMENT_ID_TOTALGAMES4"},
		{Achievement.TotalGames5, "YOUR_ACHIEVEMENT_ID_TOTALGAMES5"},
		{Achievement.TotalGames6, "YOUR_ACHIEVEMENT_ID_TOTALGAMES6"},
		{Achievement.TotalGames7, "YOUR_ACHIEVEMENT_ID_TOTALGAMES7"},
		{Achievement.TotalGames8, ""},


		{Achievement.FanBoy, "YOUR_ACHIEVEMENT_ID_FANBOY"},
		


	};


	public delegate void OnAchievementHandler(string id, bool newly);
	/// <summary>
	/// This class raises onAchievement only with newly set to false, even when the services event
	/// reports a new unlock.
	/// </summary>
	public static event OnAchievementHandler onAchievement;

	/// <summary>
	/// Holds the ids reported unlocked during this run; isAlreadyUnlocked checks it before the
	/// metadata, and nothing clears it.
	/// </summary>
	List<string> completedAchievements = new List<string>();
	/// <summary>
	/// UpdateAchievements replaces this whole list, and it stays empty until a refresh runs while
	/// signed in.
	/// </summary>
	List<GPGAchievementMetadata> achievementsMetadata = new List<GPGAchievementMetadata>();

	// Use this for initialization
	void Start ()
	{
		if(instance == null)
		{
			instance = this;
			GameManager.onGameOver += UpdateAchievements;
			PlayGameServices.setAchievementToastSettings(GPGToastPlacement.TopCenter, 10);
			GPGManager.authenticationSucceededEvent += AuthenticationSucceeded;
			GPGManager.unlockAchievementSucceededEvent += UnlockAchievementSucceededEvent;
		}
	}

	void OnDestroy ()
	{
		// Only the instance that subscribed in Start unsubscribes, so destroying a duplicate
		// leaves the singleton's handlers in place.
		if(instance == this)
		{
			GameManager.onGameOver -= UpdateAchievements;
			GPGManager.authenticationSucceededEvent -= AuthenticationSucceeded;
			GPGManager.unlockAchievementSucceededEvent -= UnlockAchievementSucceededEvent;
		}
	}
	
	/// <summary>
	/// A public path into the same unlock bookkeeping that the services unlock event uses.
	/// </summary>
	public void reportAchievementFinished(string id)
	{
		Debug.Log("reportAchievementFinished: " + id);
		UnlockAchievementSucceeded(id);
	}

	void UnlockAchievementSucceededEvent(string id, bool newly)
	{
		Debug.Log("UnlockAchievementSucceededEvent: " + id);
		UnlockAchievementSucceeded(id);
	}

	/// <summary>
	/// Refreshes the metadata first, then records the id once, so later isAlreadyUnlocked calls
	/// return true even before the metadata catches up.
	/// </summary>
	void UnlockAchievementSucceeded(string id)
	{
		UpdateAchievements();
		if(!completedAchievements.Contains(id))
			completedAchievements.Add(id);

		Debug.Log("UnlockAchievementSucceeded: " + id);
		if(onAchievement != null)
			onAchievement(id, false);

		// An id with no entry in the dictionary resolves to Null, so analytics receives "Null".
		Achievement achievement = AchievementFromId(id);
		Debug.Log("Analytics: "+achievement.ToString());
		GoogleAnalytics.instance.LogEvent("Achievement",achievement.ToString());
	}

	/// <summary>
	/// After sign-in, refreshes the metadata and reveals FanBoy, then unlocks it if the game is
	/// rated; unlockAchievement skips it when it is already unlocked.
	/// </summary>
	void AuthenticationSucceeded(string obj)
	{
		Debug.Log ("AuthenticationSucceeded");
		UpdateAchievements();
		revealAchievement(Achievement.FanBoy);
		if(GameManager.IsRated() == true)
		{
			unlockAchievement(Achievement.FanBoy);
		}
	}

	/// <summary>
	/// Scans the dictionary in order and returns the first key whose id equals the argument, or
	/// Null if none does.
	/// </summary>
	public Achievement AchievementFromId(string id)
	{
		foreach(KeyValuePair<Achievement, string> entry in achievements)
		{
			if(id == entry.Value)
			{
				return entry.Key;
			}
		}
		return Achievement.Null;
	}
	
	void UpdateAchievements()
	{
		// Skipped when not signed in, which leaves the previous metadata in place.
		if(PlayGameServicesX.isSignedIn())
		{
			Debug.Log("UpdateAchievements");
			achievementsMetadata = PlayGameServices.getAllAchievementMetadata();
		}
	}

	/// <summary>
	/// Checks the local list first, then the first metadata entry with the same id: state 0 returns
	/// true and any other state returns false. An id found in neither returns false, as does every
	/// id not yet unlocked locally before the metadata has loaded.
	/// </summary>
	public bool isAlreadyUnlocked(string id)
	{
		if(completedAchievements.Contains(id))
		{
			return true;
		}else
		{
			foreach(GPGAchievementMetadata m in achievementsMetadata)
			{
				if(m.achievementId == id)
				{
					if(m.state == 0)
					{
						return true;
					}else{
						return false;
					}
				}
			}
		}
		return false;
	}


	/// <summary>
	/// Unlocks the achievement.
	/// </summary>
	/// <param name="achievement">Achievement id to unlock.</param>
	public void unlockAchievement(Achievement achievement)
	{
		unlockAchievement (achievement, true);
	}


	/// <summary>
	/// Unlocks the achievement.
	/// </summary>
	/// <param name="achievement">Achievement to unlock.</param>
	/// <param name="showsCompletionNotification">If set to <c>true</c> shows completion notification.</param>
	public void unlockAchievement(Achievement achievement, bool showsCompletionNotification)
	{
		// Already-unlocked ids return early, so calls made after the first unlock callback send no
		// service request.
		string achievementString = achievements[achievement];
		if(isAlreadyUnlocked(achievementString))
		{
			Debug.Log("isAlreadyUnlocked:" + achievementString);
			return;
		}
		PlayGameServices.unlockAchievement(achievementString, showsCompletionNotification);
	}

	/// <summary>
	/// Incrementing achievements is how you work on achievements that have an end goal of _n_ times. Steps can only be
	///	incremented if the achievement is of type GPGAchievementType.Incremental. Incremental achievements cannot be
	///	unlocked directly; incrementing the required number of steps is the only path to unlocking them.
	/// </summary>
	/// <param name="achievement">achievement</param>
	/// <param name="numSteps">numSteps</param>
	public void incrementAchievement(Achievement achievement, int numSteps)
	{
		// Has no isAlreadyUnlocked check; every call passes its steps to the service.
		PlayGameServices.incrementAchievement(achievements[achievement], numSteps);
	}


	/// <summary>
	/// Reveals a hidden achievement. Only works on hidden achievements. Once an achievement is revealed it can no
	///	longer be hidden. If an incremental hidden achievement has steps then a call to incrementAchievement will also
	///	reveal the achievement.
	/// </summary>
	public void revealAchievement(Achievement achievement)
	{
		PlayGameServices.revealAchievement(achievements[achievement]);
	}
}
