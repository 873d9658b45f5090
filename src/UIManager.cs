/*
 * Controls which menu panel is visible: ShowUI tweens the chosen panel in and every other
 * registered panel out through UITweenGameObject, keeps a short back-history, and counts how often
 * some screens are shown in PlayerPrefs. GameManager events and the Escape key feed ShowUI. ShowUI
 * starts a half-second lockout that Update clears, and calls arriving during it are dropped. Only
 * the first instance to run Start becomes the singleton and registers panels, and it may open the
 * rate prompt at launch.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : IgnoreTimeScale {

	public static UIManager instance;
	
	public enum UI {
		MainMenu = 0,
		Shop = 1,
		Rate = 2,
		Scores = 3,
		SignIn = 4,
		Options = 5,
		Welcome = 6,
		Previous = 7,
		MoreCoins = 8,
		YouHaveCoins = 9,
		NoConnection = 10,
		PurchaseFailed = 11,
		PurchaseSuccessful = 12,
		GameOver = 13, GameMenu = 14, GameMain = 15, GameMain2 = 16, GamePause = 17, GameCannon = 18, GameTutorial = 19, GameScoreMarkers1 = 20, GameScoreMarkers2 = 21, 
		Leaderboards = 22,
		Achievements = 23,
		GameModes = 24,
		Upgrade = 25,
		SignIn2 = 26,
		Rate2 = 27,
		Quit = 28
	}

	/// <summary>
	/// When true, the lockout is timed with IgnoreTimeScale's real-time delta instead of the scaled
	/// Time.deltaTime.
	/// </summary>
	private bool ignoreTimeScale = true;
	/// <summary>
	/// Back-history with the newest entry at index 0, capped at five entries; UI.Previous takes
	/// from the front.
	/// </summary>
	private List<UI> uiHistory = new List<UI>();
	private Dictionary<UI, GameObject> uiDict = new Dictionary<UI, GameObject>();
	/// <summary>
	/// Only screens listed here are pushed onto the history when shown.
	/// </summary>
	private List<UI> uiHistoryValid = new List<UI>();
	/// <summary>
	/// Screens whose shows are counted, mapped to the suffix of their PlayerPrefs key.
	/// </summary>
	private Dictionary<UI, string> uiImpressionsValid = new Dictionary<UI, string>();
	
	/// <summary>
	/// Set by ShowUI and cleared by Update after invokeDuration seconds; while it is set, ShowUI
	/// ignores every call.
	/// </summary>
	private bool invokeEnabled = false;
	private float invokeTime = 0f;
	private float invokeDuration = 0.5f;

	public GameObject uiMenu;
	public GameObject uiQuit;
	public GameObject uiShop;
	public GameObject uiRate;
	public GameObject uiRate2;
	public GameObject uiHelp;
	public GameObject uiUpgade;
	public GameObject uiScores;
	public GameObject uiSignIn;
	public GameObject uiSignIn2;
	public GameObject uiOptions;
	public GameObject uiWelcome;
	public GameObject uiMoreCoins;
	public GameObject uiYouHaveCoins;
	public GameObject uiNoConnection;
	public GameObject uiPurchaseFailed;
	public GameObject uiPurchaseSuccessful;
	public GameObject uiGameOver;
	public GameObject uiGameMain;
	public GameObject uiGameMain2;
	public GameObject uiGameMenu;
	public GameObject uiGameModes;
	public GameObject uiGamePause;
	public GameObject uiGameCannon;
	public GameObject uiGameTutorial;

	/// <summary>
	/// Last screen ShowUI resolved to; Escape handling uses it to choose between Quit and MainMenu.
	/// </summary>
	private UI currentUI;

	void Start () {
		// Later UIManager instances skip all registration and leave their maps empty.
		if (UIManager.instance == null) {
			UIManager.instance = this;

			// Seeding MainMenu lets the first UI.Previous return to it.
			uiHistory.Add(UI.MainMenu);
			
			uiImpressionsValid.Add(UI.Rate, "RateMenu");
			uiImpressionsValid.Add(UI.SignIn, "SignInMenu");

			uiHistoryValid.Add(UI.MainMenu);
			uiHistoryValid.Add(UI.GameModes);
			uiHistoryValid.Add(UI.GameOver);
			
			// Only panels added here are shown or hidden by ShowUI; requesting a screen that is
			// absent from this map hides every registered panel.
			uiDict.Add (UI.MainMenu, uiMenu);
			uiDict.Add (UI.Upgrade, uiUpgade);
			uiDict.Add (UI.Rate, uiRate);
			uiDict.Add (UI.Rate2, uiRate2);
			uiDict.Add (UI.Quit, uiQuit);
			uiDict.Add (UI.GameModes, uiGameModes);
			uiDict.Add (UI.SignIn, uiSignIn);
			uiDict.Add (UI.SignIn2, uiSignIn2);
			uiDict.Add (UI.Options, uiOptions);
			uiDict.Add (UI.GameTutorial, uiHelp);
			uiDict.Add (UI.NoConnection, uiNoConnection);
			uiDict.Add (UI.GameOver, uiGameOver);
			uiDict.Add (UI.GameMain, uiGameMain);
			uiDict.Add (UI.GameMenu, uiGameMenu);
			uiDict.Add (UI.GamePause, uiGamePause);


			// The launch-time rate prompt needs a network, at least 28 games played, no rating yet
			// and at most three earlier impressions; showing it adds one more impression and
			// starts the lockout.
			if (GameManager.NetworkReachable() && GameManager.TotalGamesPlayed() >= 28 && !GameManager.IsRated()) {
				int cnt = Impressions(UI.Rate);
				if (cnt <= 3) {
					ShowUI(UI.Rate);
				}
			}

		}


	}

	void OnEnable () {
		GameManager.onGamePlay += OnGamePlay;
		GameManager.onGameOver += OnGameOver;
		GameManager.onGameQuit += OnGameQuit;
		GameManager.onGamePause += OnGamePause;
		GameManager.onGameResume += OnGameResume;
	}
	void OnDisable () {
		GameManager.onGamePlay -= OnGamePlay;
		GameManager.onGameOver -= OnGameOver;
		GameManager.onGameQuit -= OnGameQuit;
		GameManager.onGamePause -= OnGamePause;
		GameManager.onGameResume -= OnGameResume;
	}

	void OnGamePlay () {
		ShowUI(UI.GameMain);

	}
	void OnGameQuit () {
		ShowUI(UI.MainMenu);
	}
	void OnGamePause () {
		ShowUI(UI.GamePause);
	}
	void OnGameResume () {
		ShowUI(UI.GameMain);
	}
	
	void ShowYouHaveCoins () {
		ShowUI(UI.YouHaveCoins);
	}
	public int Impressions (UI ui) {
		if (uiImpressionsValid.ContainsKey(ui)) {
			// The key is the fixed prefix plus the mapped name; an unset key reads as 0, and
			// screens that are not mapped report 0.
			return PlayerPrefs.GetInt("UIManager.Impressions" + uiImpressionsValid[ui],0);
		} else {
			return 0;
		}
	}
	public void AddImpression (UI ui) {
		int c = Impressions(ui);
		c++;
		// Unlike Impressions, this indexes the map directly, so the screen must be in
		// uiImpressionsValid or Dictionary throws KeyNotFoundException.
		PlayerPrefs.SetInt("UIManager.Impressions" + uiImpressionsValid[ui], c);
	}
	void OnGameOver () {
		int cnt = GameManager.TotalGamesPlayed();
		// On the third finished game while signed out, the sign-in prompt replaces the game-over
		// panel; GameOver is pushed first so that UI.Previous returns to it.
		if (!PlayGameServicesX.isSignedIn() && cnt == 3) {
			uiHistory.Insert(0, UI.GameOver);
			ShowUI(UI.SignIn2);
		} else if (!GameManager.IsRated() && GameManager.NetworkReachable() && (cnt == 23 || cnt == 39)) {
			uiHistory.Insert(0, UI.GameOver);
			ShowUI(UI.Rate);
		} else {
			ShowUI(UI.GameOver);	
		}
	}

	public void ShowSignIn () {
		ShowUI(UI.SignIn);
	}

	public void ShowUI (UI ui) {

		// Calls during the lockout, UI.Previous included, are dropped rather than queued.
		if (invokeEnabled) {
			return;
		}
		// The lockout starts even when the call returns early below, for an empty history or a
		// signed-in leaderboard or achievements request.
		StartInvoke();

		// The popped screen is in uiHistoryValid, so it is pushed back below; history [GameOver,
		// MainMenu] is unchanged after returning to GameOver.
		if (ui == UI.Previous) {
			if (uiHistory.Count > 0) {
				ui = uiHistory[0];
				uiHistory.RemoveAt(0);
			} else {
				return;
			}
		}

		// When signed out, the leaderboard request is handed to PlayGameServicesX to run after
		// authentication, and the sign-in panel is shown instead.
		if (ui == UI.Leaderboards) {
			if (PlayGameServicesX.isSignedIn()) {
				PlayGameServicesX.ShowLeaderboards();
				return;
			} else {
				PlayGameServicesX.instance.ShowLeaderboardsOnAuthentication();
				ui = UI.SignIn;
			}
		}

		if (ui == UI.Achievements) {
			if (PlayGameServicesX.isSignedIn()) {
				PlayGameServicesX.ShowAcheievements();
				return;
			} else {
				PlayGameServicesX.instance.ShowAchievementsOnAuthentication();
				ui = UI.SignIn;
			}
		}

		// Exempting SignIn keeps this call from running right after a leaderboard or achievements
		// request has been redirected to it.
		if (ui != UI.GameOver && ui != UI.MainMenu && ui != UI.SignIn && ui != UI.SignIn2) {
			PlayGameServicesX.ClearOnAuthentication();
		}

		// Every registered panel is visited: the target tweens in and the rest tween out, except
		// that GameMenu stays shown alongside GameMain.
		foreach (KeyValuePair<UI, GameObject> kvp in uiDict) {
			if (kvp.Key == ui) {
				UITweenGameObject.instance.ShowGameObject(kvp.Value);
			} else if (kvp.Key == UI.GameMenu && ui == UI.GameMain) {
				UITweenGameObject.instance.ShowGameObject(kvp.Value);
			} else {
				UITweenGameObject.instance.HideGameObject(kvp.Value);
			}
		}

		// Each show of Rate or SignIn, including the launch-time one, adds one to its stored
		// count.
		if (uiImpressionsValid.ContainsKey(ui)) {
			AddImpression(ui);
		}
		
		if (uiHistoryValid.Contains(ui)) {
			uiHistory.Insert(0, ui);
			// Index 5 is the sixth entry, so the history never holds more than five items.
			if (uiHistory.Count > 5) {
				uiHistory.RemoveAt(5);
			}
		}

		currentUI = ui;
	}

	private void StopInvoke () {

		invokeEnabled = false;
		invokeTime = 0f;
		
	}
	
	private void StartInvoke () {
		
		invokeEnabled = true;
		invokeTime = 0f;
		
	}

	void Update () {

		if (invokeEnabled) {
			float dt = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
			invokeTime += dt;
			if (invokeTime > invokeDuration) {
				StopInvoke();
			}
		}

		// Escape, which Unity also raises for the Android back button, does nothing here during
		// active play; otherwise it opens Quit from the main menu and returns to the main menu
		// from any other screen, subject to the lockout.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (!GameManager.IsGameActive()) {
				if (currentUI == UI.MainMenu) {
					ShowUI(UI.Quit);
				} else {
					ShowUI(UI.MainMenu);
				}
			}


		}
	}


}
