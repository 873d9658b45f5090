/*
 * Tests menu flow: pausing freezes time and movement, then resume, retry and quit from pause, the
 * back key, and the screen history that back buttons return to. It also covers which prompt
 * (sign-in, rate or none) follows a game over or the start, decided by saved games played, the
 * rated flag, sign-in and connectivity. Most tests set PlayerPrefs or GameManager state before
 * their typed lines, so a rule is just met or just missed.
 */
using UnityEngine;
using Xunit;

public class MenusTest : GameTest
{
	/// <summary>
	/// Starts a freestyle game that ends at once on a half-turn landing.
	/// </summary>
	static readonly string[] wrongLanding = { "click PlayFreestyle", "press FlipFront", "wait 0.3", "release FlipFront", "wait 1.5" };

	[Fact]
	public void AGameIsPausedResumedRetriedAndQuit()
	{
		Do("click CloseAd");
		Assert.False(Shown("HovelAdWindow"));
		Do("click Modes", "click SelectTimed");
		Assert.StartsWith("[GameModes] LevelName: Timed", Screen());

		Do("click PlaySelected", "click Pause");
		Assert.StartsWith("[GamePause] Paused: Paused", Screen());
		// A time scale of 0 stops the simulation, so two seconds of waiting leave the player's
		// height unchanged.
		Assert.Equal(0f, Time.timeScale);
		float y = Player.instance.transform.localPosition.y;
		Do("wait 2");
		Assert.Equal(y, Player.instance.transform.localPosition.y);

		Do("click Resume");
		Assert.StartsWith("[GameMain] LevelName: Timed | GameMode: Timed", Screen());
		Assert.Equal(1f, Time.timeScale);
		Assert.NotEqual(y, Player.instance.transform.localPosition.y);

		// Retrying a timed game restarts its clock at 60 and leaves it active and unpaused.
		Do("wait 5", "click Pause", "click PauseRetry");
		Assert.Contains("GameTime: 60", Screen());
		Assert.True(GameManager.IsGameModeTimed() && GameManager.IsGameActive() && !GameManager.IsPaused());
		// A show right after a hide must leave the hint visible once the tweens have run.
		UITweenGameObject.instance.HideGameObject(Find("Hint"));
		UITweenGameObject.instance.ShowGameObject(Find("Hint"));
		Do("wait 0.5");
		Assert.True(Shown("Hint"));

		Do("click Pause", "click PauseQuit");
		Assert.StartsWith("[MainMenu]", Screen());
		Assert.False(GameManager.IsGameActive());
		// A game quit from pause is not counted as played.
		Assert.Equal(0, GameManager.TotalGamesPlayed());

		// On the main menu, the back key asks whether to quit, and Yes sets the engine's quit
		// flag.
		Do("key escape");
		Assert.StartsWith("[Quit] QuitMessage: Quit the game?", Screen());
		Do("click QuitYes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TheBackKeyGoesToTheMainMenuButDoesNothingDuringPlay()
	{
		// From Options the back key returns to the main menu, while in play and in pause it leaves
		// the screen as it is.
		Do("click CloseAd", "click Options", "key escape");
		Assert.StartsWith("[MainMenu]", Screen());
		Do("click PlayFreestyle", "key escape");
		Assert.StartsWith("[GameMain]", Screen());
		Do("click Pause", "key escape");
		Assert.StartsWith("[GamePause]", Screen());
	}

	[Fact]
	public void PreviousGoesBackToTheLastScreenOfTheHistory()
	{
		// With one game saved, the first game here ends on the game-over screen and the second
		// brings the sign-in prompt, whose back button returns to that game-over screen.
		PlayerPrefs.SetInt("GameManager.TotalGamesPlayed", 1);
		Do("click CloseAd", "click Options", "click OptionsBack");
		Assert.StartsWith("[MainMenu]", Screen());
		Do(wrongLanding);
		Do("click Menu");
		Do(wrongLanding);
		Assert.StartsWith("[SignIn2]", Screen());
		Do("click SignIn2Back");
		Assert.StartsWith("[GameOver] GameOverMessage: Wrong landing!", Screen());
	}

	/// <summary>
	/// After 2 saved games a signed-out player gets the sign-in prompt, and after 22 an online,
	/// unrated player gets the rate prompt. Signing in at 2, going offline or being rated at 22, or
	/// reaching 23 games gives the plain game-over screen.
	/// </summary>
	[Theory]
	[InlineData(2, false, true, false, "SignIn2")]
	[InlineData(2, true, true, false, "GameOver")]
	[InlineData(22, false, true, false, "Rate")]
	[InlineData(22, true, false, false, "GameOver")]
	[InlineData(22, true, true, true, "GameOver")]
	[InlineData(23, true, true, false, "GameOver")]
	public void APromptShowsAfterSomeGames(int played, bool signedIn, bool online, bool rated, string screen)
	{
		PlayerPrefs.SetInt("GameManager.TotalGamesPlayed", played);
		GameManager.SetRated(rated);
		if (signedIn)
			PlayGameServices.authenticate();
		Do("click CloseAd", "click PlayFreestyle", online ? "online" : "offline");
		// GameOver is called directly, so the prompt rule is checked without playing a landing.
		GameManager.GameOver();
		Do("wait 0.6");
		Assert.StartsWith("[" + screen + "]", Screen());
	}

	[Theory]
	[InlineData(28, 3, true)]
	[InlineData(28, 4, false)]
	[InlineData(27, 0, false)]
	public void TheRatePromptShowsAtStartAfter28GamesAtMostFourTimes(int played, int impressions, bool shown)
	{
		// The scene is unloaded before the prefs are set and then rebuilt, so the start-up check
		// reads the new values.
		Engine.Unload();
		PlayerPrefs.SetInt("GameManager.TotalGamesPlayed", played);
		PlayerPrefs.SetInt("UIManager.ImpressionsRateMenu", impressions);
		Scene.Build();
		Engine.Run(1.2f);
		Assert.Equal(shown, Screen().Contains("[Rate]"));
	}

	[Fact]
	public void TheSpecialButtonIsSignInThenUpgradeThenRateAfter23GamesThenHelp()
	{
		Do("click CloseAd");
		Assert.True(Shown("SpecialSignIn"));
		Do("click SpecialSignIn");
		Assert.True(Shown("SpecialUpgrade"));
		GameManager.instance.SetAdsRemoved(true);
		Do("click Options", "click OptionsBack");
		Assert.True(Shown("SpecialHelp"));
		PlayerPrefs.SetInt("GameManager.TotalGamesPlayed", 23);
		Do("click Options", "click OptionsBack");
		Assert.True(Shown("SpecialRate"));
		GameManager.SetRated(true);
		Do("click Options", "click OptionsBack");
		Assert.True(Shown("SpecialHelp"));
		Assert.False(Shown("SpecialRate") || Shown("SpecialSignIn") || Shown("SpecialUpgrade"));
	}
}
