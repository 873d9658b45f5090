/*
 * Tests the Play Games leaderboard flow. A best score made while signed out waits under a pending
 * key in SecuredPlayerPrefs and is posted on sign-in. A pending timed score is held back while
 * GameManager.testing is set and sent on the next game over after it is cleared. The file also
 * checks that a repeated sign-in is not counted and that reset signs out. SignIns counts the
 * analytics lines that a successful authentication writes.
 */
using UnityEngine;
using Xunit;

public class PlayGamesTest : GameTest
{
	static string Pending(string board) { return PlayGameServicesX.instance.PendingKey(board); }

	static int SignIns() { return Device.lines.FindAll(line => line == "Analytics: AuthenticationSucceeded").Count; }

	[Fact]
	public void ABestScoreWaitsForSignInAndTheLeaderboardsShowIt()
	{
		// A perfect back flip for 5 and then a wrong landing end the game with a best of 5, kept
		// as pending because nobody is signed in.
		Do("click CloseAd", "click PlayFreestyle", "press FlipBack", "wait 0.65", "release FlipBack",
			"wait 0.8", "press FlipFront", "wait 0.3", "release FlipFront", "wait 1.5");
		Assert.Equal(5, SecuredPlayerPrefs.GetInt(Pending(PlayGameServicesX.leaderboard1), 0));

		Do("click Menu");
		Assert.True(Shown("SpecialSignIn"));
		Do("click Leaderboards");
		Assert.True(Shown("SignInMessage"));
		// Signing in from the leaderboard prompt posts the pending score, removes its key and
		// returns to the main menu.
		Do("click SignInButton");
		Assert.Equal(1, SignIns());
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("SignInMessage"));
		Assert.Contains("Play Games: leaderboards: " + PlayGameServicesX.leaderboard1 + " 5", Device.lines);
		Assert.False(SecuredPlayerPrefs.HasKey(Pending(PlayGameServicesX.leaderboard1)));
		Assert.False(Shown("SpecialSignIn"));
	}

	[Fact]
	public void APendingScoreStaysUntilTheServiceTakesItAndNoneIsSentWhileTesting()
	{
		string timed = Pending(PlayGameServicesX.leaderboard3);
		// A timed game over stores its score only under leaderboard3's pending key.
		GameManager.PlayGame(1, GameManager.GameMode.Timed);
		Level.current.AddScore(3);
		GameManager.GameOver();
		Assert.Equal(3, SecuredPlayerPrefs.GetInt(timed, 0));
		Assert.False(SecuredPlayerPrefs.HasKey(Pending(PlayGameServicesX.leaderboard1)));

		GameManager.testing = true;
		// While testing is set, signing in leaves the pending score unsent, so the leaderboards
		// show no scores.
		PlayGameServices.authenticate();
		Assert.True(SecuredPlayerPrefs.HasKey(timed));
		PlayGameServices.showLeaderboards();
		Assert.Equal("Play Games: leaderboards: no scores", Device.lines[Device.lines.Count - 1]);

		GameManager.testing = false;
		// With testing cleared, the game-over handler submits the pending score and deletes its
		// key.
		PlayGameServicesX.instance.OnGameOver();
		Assert.False(SecuredPlayerPrefs.HasKey(timed));
		PlayGameServices.showLeaderboards();
		Assert.Equal("Play Games: leaderboards: " + PlayGameServicesX.leaderboard3 + " 3", Device.lines[Device.lines.Count - 1]);
	}

	[Fact]
	public void OnlyTheFirstSignInCountsAndAViewAskedForIsDroppedByAnotherMenu()
	{
		// The leaderboard view asked for before backing out is dropped once another menu has
		// opened, so the later sign-in shows no leaderboards.
		Do("click CloseAd", "click Leaderboards", "click SignInBack", "click Options", "click OptionsBack", "click SignIn");
		Assert.Equal(1, SignIns());
		Assert.DoesNotContain(Device.lines, l => l.StartsWith("Play Games: leaderboards"));

		Do("click Options");
		// Authenticating again while signed in adds no count and does not leave Options.
		PlayGameServices.authenticate();
		Engine.Run(0.6f);
		Assert.Equal(1, SignIns());
		Assert.True(Shown("OptionsBack"));
	}

	[Fact]
	public void ResetSignsOutOnlyWhileTestingAndSigningOutStepsBack()
	{
		Do("click CloseAd", "click SignIn", "click Options");
		// Reset keeps the player signed in unless testing is set; with it set, reset signs out and
		// steps back to the main menu.
		GameManager.Reset();
		Assert.True(PlayGameServices.isSignedIn());

		GameManager.testing = true;
		GameManager.Reset();
		Engine.Run(0.6f);
		Assert.False(PlayGameServices.isSignedIn());
		Assert.False(PlayGameServicesX.isSignedIn2());
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("OptionsBack"));
	}
}
