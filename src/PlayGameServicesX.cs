/*
 * Connects game events to the Play Games plugin. The first instance to run Start creates the
 * current leaderboard and initialises the plugin. Each new best score is stored as a pending score
 * in SecuredPlayerPrefs, one key per leaderboard. Pending scores are submitted after game over and
 * after authentication, and a key is deleted only when the plugin reports a successful submit.
 * Loaded scores fill the current leaderboard and copy the local player's entries into the per-mode
 * best scores. A static loading flag blocks leaderboard switches from LoadLeaderboardData until
 * the load succeeds or fails.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayGameServicesX : MonoBehaviour {
	public delegate void OnLoadScoresFinishedHandler();
	public delegate void OnLoadScoresStartedHandler();
	public delegate void OnLoadScoresSucceededHandler();
	public delegate void OnSetLeaderboardHandler();

	/// <summary>
	/// The three ids map to the Classic, Arcade and Timed modes in CurrentLeaderboard, BestScore,
	/// SaveBestScore and OnBestScore, so a new mode needs a branch in each.
	/// </summary>
	public static string leaderboard1 = "CgkI7Jie3f8NEAIQLQ";//Classic
	public static string leaderboard2 = "CgkI7Jie3f8NEAIQKw";//Arcade
	public static string leaderboard3 = "CgkI7Jie3f8NEAIQLA";//Timed
	/// <summary>
	/// These two hold the text "null", not a null reference. SubmitPendingScores still checks the
	/// keys built from that text.
	/// </summary>
	public static string leaderboard4 = "null";
	public static string leaderboard5 = "null";

	public static event OnLoadScoresSucceededHandler onLoadScoresSucceeded;
	public static event OnLoadScoresStartedHandler onLoadScoresStarted;
	public static event OnLoadScoresFinishedHandler onLoadScoresFinished;
	public static event OnSetLeaderboardHandler onSetLeadboardSucceeded;

	public static PlayGameServicesX instance;
	public static PlayGameServicesLeaderboard _currentLeaderboard;

	/// <summary>
	/// These are requests to open a plugin screen once authentication succeeds. The two
	/// Show…OnAuthentication methods set at most one of them.
	/// </summary>
	private static bool _showLeaderboard = false;
	private static bool _showAchievements = false;
	/// <summary>
	/// Set by LoadLeaderboardData and cleared by both load-result handlers. While it is true, both
	/// SetCurrentLeadboard overloads do nothing.
	/// </summary>
	private static bool _isLoadingLeaderboard = false;

	void Start() {
		// A later instance skips setup, so the leaderboard is created and the plugin initialised
		// only once.
		if(instance != null) {

		} else {
			instance = this;
			_currentLeaderboard = new PlayGameServicesLeaderboard(leaderboard1, LeaderboardTimeScope.AllTime);
			PlayGameServices.init(null, false, true, true);
		}
	}

	public void OnEnable() {
		GameManager.onBestscore += OnBestScore;
		GameManager.onAfterGameOver += OnGameOver;
		GameManager.onGameResetAfter += OnGameResetAfter;

		GPGManager.userSignedOutEvent += userSignedOutEvent;
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
		GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;
		GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
	}

	public void OnDisable() {
		GameManager.onBestscore -= OnBestScore;
		GameManager.onAfterGameOver -= OnGameOver;
		GameManager.onGameResetAfter -= OnGameResetAfter;

		GPGManager.userSignedOutEvent -= userSignedOutEvent;
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		GPGManager.loadScoresFailedEvent -= loadScoresFailedEvent;
		GPGManager.loadScoresSucceededEvent -= loadScoresSucceededEvent;
		GPGManager.submitScoreFailedEvent -= submitScoreFailedEvent;
		GPGManager.submitScoreSucceededEvent -= submitScoreSucceededEvent;
	}

	/// <summary>
	/// Let other code run the same handling as the plugin's sign-out and authentication events.
	/// </summary>
	public void playerLoggedOut() {
		userSignedOutEvent();
	}

	public void playerAuthenticated() {
		authenticationSucceededEvent();
	}

	public void OnGameResetAfter() {
		PlayGameServices.signOut();
	}

	public PlayGameServicesLeaderboard CurrenLeaderboard() {
		return _currentLeaderboard;
	}

	/// <summary>
	/// Changes only the time scope. The change is ignored while a load is in progress, and the
	/// succeeded event is raised even when reload is false.
	/// </summary>
	public void SetCurrentLeadboard(LeaderboardTimeScope timeScope, bool reload) {
		if(!_isLoadingLeaderboard) {
			_currentLeaderboard.setCurrentTimeScope(timeScope);
			if(reload) {
				LoadLeaderboardData();
			}
			if(onSetLeadboardSucceeded != null) {
				onSetLeadboardSucceeded.Invoke();
			}
		}
	}

	/// <summary>
	/// Replaces the current leaderboard with a new one for the given id and scope, then reloads it
	/// at once.
	/// </summary>
	public void SetCurrentLeadboard(string leadboardId, LeaderboardTimeScope timeScope) {
		if(!_isLoadingLeaderboard) {
			_currentLeaderboard = new PlayGameServicesLeaderboard(leadboardId, timeScope);
			_currentLeaderboard.reload();
			if(onSetLeadboardSucceeded != null) {
				onSetLeadboardSucceeded.Invoke();
			}
		}
	}

	public void LoadAllLocalLeaderboardData() {
	}

	/// <summary>
	/// Only marks the load as started and tells listeners. The flag stays set until
	/// loadScoresSucceededEvent or loadScoresFailedEvent clears it.
	/// </summary>
	public void LoadLeaderboardData() {
		_isLoadingLeaderboard = true;
		if(onLoadScoresStarted != null) {
			onLoadScoresStarted.Invoke();
		}
	}

	/// <summary>
	/// A failure ends the load and raises the finished event, but not the succeeded event.
	/// </summary>
	private void loadScoresFailedEvent( string leaderboardId, string error ) {
		_isLoadingLeaderboard = false;
		if(onLoadScoresFinished != null) {
			onLoadScoresFinished.Invoke();
		}
	}

	/// <summary>
	/// Falls back to the Classic leaderboard when no mode check matches.
	/// </summary>
	public static string CurrentLeaderboard() {
		if(GameManager.IsGameModeClassic()) {
			return leaderboard1;
		} else if(GameManager.IsGameModeArcade()) {
			return leaderboard2;
		} else if(GameManager.IsGameModeTimed()) {
			return leaderboard3;
		}
		return leaderboard1;
	}

	/// <summary>
	/// Returns 0 for ids that match none of the three, such as the "null" text.
	/// </summary>
	private int BestScore(string leaderboardId) {
		int bestScore = 0;
		if(leaderboard1 == leaderboardId) {
			bestScore = GameManager.instance.BestScore(GameManager.GameMode.Classic);
		} else if(leaderboard2 == leaderboardId) {
			bestScore = GameManager.instance.BestScore(GameManager.GameMode.Arcade);
		} else if(leaderboard3 == leaderboardId) {
			bestScore = GameManager.instance.BestScore(GameManager.GameMode.Timed);
		}
		return bestScore;
	}

	private void SaveBestScore(string leaderboardId, int score) {
		// Scores copied from a load are saved with sendToCloud true. Ids that match no mode are
		// ignored.
		bool sendToCloud = true;
		if(leaderboard1 == leaderboardId) {
			GameManager.instance.SetBestScore(GameManager.GameMode.Classic, score, sendToCloud);
		} else if(leaderboard2 == leaderboardId) {
			GameManager.instance.SetBestScore(GameManager.GameMode.Arcade, score, sendToCloud);
		} else if(leaderboard3 == leaderboardId) {
			GameManager.instance.SetBestScore(GameManager.GameMode.Timed, score, sendToCloud);
		}
	}

	/// <summary>
	/// Every entry goes to the current leaderboard; only the local player's are copied into the
	/// per-mode best scores. Scores beyond int range are truncated by the cast.
	/// </summary>
	private void loadScoresSucceededEvent( List<GPGScore> scores ) {
		List<int> scoreList = new List<int>();
		List<string> playerIdList = new List<string>();
		List<string> playerNameList = new List<string>();
		GPGPlayerInfo localPlayer = PlayGameServices.getLocalPlayerInfo();

		foreach( GPGScore score in scores ) {
			scoreList.Add((int)score.value);
			playerIdList.Add(score.playerId);
			playerNameList.Add(score.displayName);
			if(score.playerId == localPlayer.playerId) {
				SaveBestScore(score.leaderboardId, (int)score.value);
			}
		}

		// An empty list leaves the current leaderboard with its earlier players and scores.
		if(playerIdList.Count != 0) {
			_currentLeaderboard.setPlayerIds(playerIdList);
			_currentLeaderboard.setPlayerNames(playerNameList);
			_currentLeaderboard.setPlayerScores(scoreList);
		}

		// Succeeded is raised before finished, and the flag is cleared only after both. A
		// SetCurrentLeadboard call made inside these handlers is therefore still ignored.
		if(onLoadScoresSucceeded != null) {
			onLoadScoresSucceeded.Invoke();
		}

		if(onLoadScoresFinished != null) {
			onLoadScoresFinished.Invoke();
		}

		_isLoadingLeaderboard = false;
	}

	/// <summary>
	/// A sign-in flag stored in PlayerPrefsX so it lasts between sessions. isSignedIn asks the
	/// plugin for the live state instead.
	/// </summary>
	public static void setIsSignedIn2( bool v ) {
		PlayerPrefsX.SetBool( "PlayGameServices.isSignedIn", v );
	}

	public static bool isSignedIn2() {
		return PlayerPrefsX.GetBool( "PlayGameServices.isSignedIn" );
	}

	public static bool isSignedIn() {
		return PlayGameServices.isSignedIn();
	}

	/// <summary>
	/// Clears the stored flag, deletes the current leaderboard's data and returns to the previous
	/// UI screen.
	/// </summary>
	private void userSignedOutEvent() {
		setIsSignedIn2(false);
		_currentLeaderboard.delete();
		UIManager.instance.ShowUI(UIManager.UI.Previous);
	}

	public void ShowLeaderboardsOnAuthentication() {
		_showLeaderboard = true;
		_showAchievements = false;
	}

	public void ShowAchievementsOnAuthentication() {
		_showLeaderboard = false;
		_showAchievements = true;
	}

	public static void ClearOnAuthentication() {
		_showLeaderboard = false;
		_showAchievements = false;
	}

	/// <summary>
	/// This overload matches the plugin event's signature and forwards to the parameterless one.
	/// </summary>
	private void authenticationSucceededEvent( string param ) {
		authenticationSucceededEvent();
	}

	private void authenticationSucceededEvent() {
		// The analytics event and the return to the previous screen happen only when the stored
		// flag was false. Repeat authentications within a signed-in session skip them.
		if(!isSignedIn2()) {
			GoogleAnalytics.instance.LogEvent("AuthenticationSucceeded");
			UIManager.instance.ShowUI(UIManager.UI.Previous);
		}
		setIsSignedIn2(true);
		// Pending scores go first, then any requested screen opens. The Show methods clear the
		// request, so it opens only once.
		SubmitPendingScores();
		if(_showLeaderboard) {
			ShowLeaderboards();
		} else if(_showAchievements) {
			ShowAcheievements();
		}
		LoadAllLocalLeaderboardData();
	}

	/// <summary>
	/// Deleting the key on success stops a resubmit. After a failure the key remains, so the next
	/// SubmitPendingScores sends it again.
	/// </summary>
	private void submitScoreSucceededEvent( string leaderboardId, Dictionary<string,object> scoreReport ) {
		DeletePendingScore(leaderboardId);
	}

	private void submitScoreFailedEvent( string leaderboardId, string error ) {
	}

	public void OnGameOver() {
		SubmitPendingScores();
	}

	/// <summary>
	/// Overwrites the mode's pending score and saves the prefs at once. For example, a new Arcade
	/// best of 120 stores 120 under the Arcade key.
	/// </summary>
	public void OnBestScore(string level, int score) {
		if(GameManager.IsGameModeClassic()) {
			SavePendingScore(leaderboard1, score);
		} else if(GameManager.IsGameModeArcade()) {
			SavePendingScore(leaderboard2, score);
		} else if(GameManager.IsGameModeTimed()) {
			SavePendingScore(leaderboard3, score);
		}
		SecuredPlayerPrefs.Save();
	}

	/// <summary>
	/// An id of "abc" gives the key "PlayServices.abc.score".
	/// </summary>
	public string PendingKey(string id) {
		return "PlayServices."+id+".score";
	}

	public void DeletePendingScore(string id) {
		SecuredPlayerPrefs.DeleteKey(PendingKey(id));
	}

	public void SavePendingScore(string id, int score) {
			SecuredPlayerPrefs.SetInt(PendingKey(id), score);
	}

	public void SubmitPendingScores() {
		SubmitPendingScore(leaderboard1);
		SubmitPendingScore(leaderboard2);
		SubmitPendingScore(leaderboard3);
		SubmitPendingScore(leaderboard4);
		SubmitPendingScore(leaderboard5);
	}

	/// <summary>
	/// Reads the stored score, defaulting to 0. Nothing is sent while GameManager.testing is true,
	/// and the key is left in place either way.
	/// </summary>
	public void SubmitPendingScore(string id) {
		if(SecuredPlayerPrefs.HasKey(PendingKey(id))) {
			int score = SecuredPlayerPrefs.GetInt(PendingKey(id), 0);
			if(GameManager.testing==false) {
				PlayGameServices.submitScore(id, score);
			}
		}
	}

	public static void Authenticate() {
		PlayGameServices.authenticate();
	}

	/// <summary>
	/// Clearing the requests first keeps a later authentication from opening the screen again.
	/// </summary>
	public static void ShowAcheievements() {
		ClearOnAuthentication();
			PlayGameServices.showAchievements();
	}

	public static void ShowLeaderboards() {
		ClearOnAuthentication();
			PlayGameServices.showLeaderboards();
	}
}
