/*
 * Keeps the game's flow in static fields shared by static methods, and raises a static event at
 * each step so other components can react. PlayGame picks the mode's Level by its name, resets the
 * clock and loads the level before raising onGamePlay, onGameStart and onGameActive(true). While a
 * game is active and not paused, Update adds to the game time and, in Timed mode, sets GameTimer
 * from the level's remaining time. The level's time-limit event or a direct call ends the game
 * through GameOver. Settings are saved as PlayerPrefs ints, 1 for on and 0 for off, under
 * "GameManager." keys.
 */
using UnityEngine;

/// <summary>
/// Runs the game flow (play, pause, resume, game over, quit) and keeps the saved settings and
/// progress in PlayerPrefs. The scores live in each mode's Level and its Leaderboard.
/// </summary>
public class GameManager : MonoBehaviour {

	public enum GameMode {
		Classic,
		Arcade,
		Timed
	}

	public delegate void OnGamePlayHandler();
	public delegate void OnGameStartHandler();
	public delegate void OnGamePauseHandler();
	public delegate void OnGameResumeHandler();
	public delegate void OnGameOverHandler();
	public delegate void OnAfterGameOverHandler();
	public delegate void OnGameQuitHandler();
	public delegate void OnGameResetAfterHandler();
	public delegate void OnAdsRemovedHandler();
	public delegate void OnGameActiveHandler(bool state);
	public delegate void OnGameTimeHandler(float time);
	public delegate void OnEnableMusicHandler(bool enable);
	public delegate void OnEnableSoundHandler(bool enable);
	public delegate void OnBestscoreHandler(string level, int score);

	public static event OnGamePlayHandler onGamePlay;
	public static event OnGameStartHandler onGameStart;
	public static event OnGamePauseHandler onGamePause;
	public static event OnGameResumeHandler onGameResume;
	public static event OnGameOverHandler onGameOver;
	public static event OnAfterGameOverHandler onAfterGameOver;
	public static event OnGameQuitHandler onGameQuit;
	public static event OnGameResetAfterHandler onGameResetAfter;
	public static event OnAdsRemovedHandler onAdsRemoved;
	public static event OnGameActiveHandler onGameActive;
	public static event OnGameTimeHandler onGameTime;
	public static event OnEnableMusicHandler onEnableMusic;
	public static event OnEnableSoundHandler onEnableSound;
	public static event OnBestscoreHandler onBestscore;

	public static GameManager instance;
	public static bool testing = false;

	/// <summary>
	/// Coins given once for rating the game.
	/// </summary>
	public int freeCoins2 = 100;

	/// <summary>
	/// Static fields keep their values when a new GameManager wakes, so Awake sets them back to the
	/// menu state.
	/// </summary>
	private static GameMode gameMode = GameMode.Classic;
	private static bool gameActive = false;
	private static bool paused = false;
	private static float gameTime = 0f;

	void Awake() {
		instance = this;
		gameMode = GameMode.Classic;
		gameActive = false;
		paused = false;
		// Only fills Level.current when nothing has chosen it yet; it stays null if no Level is
		// named "Classic".
		if (Level.current == null) {
			Level.current = LevelOf(gameMode);
		}
	}

	void OnEnable() {
		Level.onTimeLimitReached += OnTimeLimitReached;
	}

	void OnDisable() {
		Level.onTimeLimitReached -= OnTimeLimitReached;
	}

	void Update() {
		if (gameActive && !paused) {
			gameTime += Time.deltaTime;
			if (IsGameModeTimed()) {
				// Shows whole seconds rounded up: a 60-second limit with 42.5 percent left gives
				// 25.5, shown as 26.
				GameTimer.gameTime = Mathf.CeilToInt(Level.current.timeLimit * Level.current.timeRemainingPercent / 100f);
			}
			if (onGameTime != null) {
				onGameTime(gameTime);
			}
		}
	}

	/// <summary>
	/// The last frame of play: the clock shows zero before the game ends.
	/// </summary>
	void OnTimeLimitReached(Level level) {
		// Forces the clock to 0 and sends one last onGameTime, so listeners see zero before
		// GameOver ends the game.
		GameTimer.gameTime = 0;
		if (onGameTime != null) {
			onGameTime(gameTime);
		}
		GameOver();
	}

	/// <summary>
	/// The level of a mode is the one named after it.
	/// </summary>
	private static Level LevelOf(GameMode mode) {
		// Matches the GameObject's name exactly against the enum name, such as "Timed", and
		// returns the first match. PlayGame calls Load on the result, so each mode needs a Level
		// of that name.
		foreach (Level level in FindObjectsOfType<Level>()) {
			if (level.name == mode.ToString()) {
				return level;
			}
		}
		return null;
	}

	// Flow

	public static void PlayGame() {
		GameMode mode;
		// Keeps the mode of the current level when its name parses as a GameMode; otherwise it
		// uses the stored mode.
		if (Level.current == null || !System.Enum.TryParse(Level.current.name, out mode)) {
			mode = gameMode;
		}
		PlayGame(1, mode);
	}

	public static void PlayGame(int level, GameMode mode) {
		gameMode = mode;
		Level.current = LevelOf(mode);
		gameActive = true;
		paused = false;
		gameTime = 0f;
		GameTimer.gameTime = GameTimer.startTime;
		// Loading comes before the events, so Level.onLoading listeners such as Player have reset
		// before onGamePlay shows the game banner.
		Level.current.Load();
		if (onGamePlay != null) {
			onGamePlay();
		}
		if (onGameStart != null) {
			onGameStart();
		}
		if (onGameActive != null) {
			onGameActive(true);
		}
	}

	public static void RetryGame() {
		PlayGame(1, gameMode);
	}

	public static void Pause() {
		// Acts only from the opposite state, so repeated calls raise no duplicate events.
		if (gameActive && !paused) {
			paused = true;
			if (onGamePause != null) {
				onGamePause();
			}
		}
	}

	public static void Resume() {
		if (gameActive && paused) {
			paused = false;
			if (onGameResume != null) {
				onGameResume();
			}
		}
	}

	/// <summary>
	/// Submits the level's score, counts the game and tells of a new best before onGameOver.
	/// </summary>
	public static void GameOver() {
		// A second call after the game has ended does nothing, so the score is submitted once per
		// game.
		if (!gameActive) {
			return;
		}
		gameActive = false;
		paused = false;
		Level level = Level.current;
		// The best is read before Finish, because Finish submits the score and may raise the best.
		// With a best of 120 and a score of 150, onBestscore then receives the level's name and
		// 150.
		int best = level.BestScore();
		level.Finish();
		PlayerPrefs.SetInt("GameManager.TotalGamesPlayed", TotalGamesPlayed() + 1);
		if (level.BestScore() > best && onBestscore != null) {
			onBestscore(level.name, level.BestScore());
		}
		if (onGameActive != null) {
			onGameActive(false);
		}
		if (onGameOver != null) {
			onGameOver();
		}
		// Comes last, after the game over listeners have run; AdManager counts game overs here.
		if (onAfterGameOver != null) {
			onAfterGameOver();
		}
	}

	/// <summary>
	/// Ends a game with no score and goes back to the menu.
	/// </summary>
	public static void Quit() {
		// Raises onGameQuit even when no game is active, and never submits a score.
		if (gameActive) {
			gameActive = false;
			paused = false;
			if (onGameActive != null) {
				onGameActive(false);
			}
		}
		if (onGameQuit != null) {
			onGameQuit();
		}
	}

	/// <summary>
	/// Deletes all saved progress; only while testing.
	/// </summary>
	public static void Reset() {
		if (!testing) {
			return;
		}
		PlayerPrefs.DeleteAll();
		if (onGameResetAfter != null) {
			onGameResetAfter();
		}
	}

	public static bool IsGameActive() { return gameActive; }
	public static bool IsPaused() { return paused; }
	public static GameMode GetGameMode() { return gameMode; }
	public static bool IsGameModeClassic() { return gameMode == GameMode.Classic; }
	public static bool IsGameModeArcade() { return gameMode == GameMode.Arcade; }
	public static bool IsGameModeTimed() { return gameMode == GameMode.Timed; }

	// Scores

	public int Score() { return Level.current.Score(); }
	public int LastScore() { return Level.current.LastScore(); }
	public int BestScore() { return Level.current.BestScore(); }
	public int BestScore(GameMode mode) { return LevelOf(mode).BestScore(); }

	/// <summary>
	/// Keeps a higher best for the mode; sendToCloud tells of it as a new best.
	/// </summary>
	public void SetBestScore(GameMode mode, int score, bool sendToCloud) {
		Level level = LevelOf(mode);
		// SetBest saves only a higher score, so a lower or equal one raises nothing; with
		// sendToCloud false a higher score is saved silently.
		if (level.leaderboard.SetBest(score) && sendToCloud && onBestscore != null) {
			onBestscore(level.name, score);
		}
	}

	// Saved

	public static int TotalGamesPlayed() {
		return PlayerPrefs.GetInt("GameManager.TotalGamesPlayed", 0);
	}

	public static bool IsRated() { return PlayerPrefs.GetInt("GameManager.Rated", 0) == 1; }
	public static void SetRated(bool state) { PlayerPrefs.SetInt("GameManager.Rated", state ? 1 : 0); }

	public static bool IsFullVersion() { return PlayerPrefs.GetInt("GameManager.FullVersion", 0) == 1; }
	public static void SetFullVersion(bool state) { PlayerPrefs.SetInt("GameManager.FullVersion", state ? 1 : 0); }

	public bool AdsRemoved() { return PlayerPrefs.GetInt("GameManager.AdsRemoved", 0) == 1; }

	public void SetAdsRemoved(bool state) {
		PlayerPrefs.SetInt("GameManager.AdsRemoved", state ? 1 : 0);
		if (onAdsRemoved != null) {
			onAdsRemoved();
		}
	}

	/// <summary>
	/// Adds the rating reward to the saved coins, the first time only.
	/// </summary>
	public void SetFreeCoins2() {
		// The flag key makes the reward one-time: with 40 coins saved, the first call leaves 140
		// and later calls change nothing.
		if (PlayerPrefs.GetInt("GameManager.FreeCoins2", 0) == 0) {
			PlayerPrefs.SetInt("GameManager.FreeCoins2", 1);
			PlayerPrefs.SetInt("GameManager.Coins", PlayerPrefs.GetInt("GameManager.Coins", 0) + freeCoins2);
		}
	}

	/// <summary>
	/// Music, sound and vibrate default to 1, so they count as on until a toggle saves 0.
	/// </summary>
	public static bool GetMusic() { return PlayerPrefs.GetInt("GameManager.Music", 1) == 1; }

	public static void ToggleMusic() {
		bool state = !GetMusic();
		PlayerPrefs.SetInt("GameManager.Music", state ? 1 : 0);
		if (onEnableMusic != null) {
			onEnableMusic(state);
		}
	}

	public static bool GetSound() { return PlayerPrefs.GetInt("GameManager.Sound", 1) == 1; }

	public static void ToggleSound() {
		bool state = !GetSound();
		PlayerPrefs.SetInt("GameManager.Sound", state ? 1 : 0);
		if (onEnableSound != null) {
			onEnableSound(state);
		}
	}

	public static bool GetVibrate() { return PlayerPrefs.GetInt("GameManager.Vibrate", 1) == 1; }

	public static void ToggleVibrate() {
		// Unlike music and sound, vibrate raises no event; Player reads it at each wrong landing.
		PlayerPrefs.SetInt("GameManager.Vibrate", GetVibrate() ? 0 : 1);
	}

	public static bool NetworkReachable() {
		// Any reachability other than NotReachable counts, whether carrier data or a local
		// network.
		return Application.internetReachability != NetworkReachability.NotReachable;
	}

	/// <summary>
	/// Shows the NoConnection screen when there is no network.
	/// </summary>
	public static bool CheckConnection() {
		if (NetworkReachable()) {
			return true;
		}
		UIManager.instance.ShowUI(UIManager.UI.NoConnection);
		return false;
	}
}
