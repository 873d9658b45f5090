/*
 * Tests the rate, review, share, website and analytics buttons, the offline rate path, the
 * analytics event logged at game over, and the language chosen at start. Restart rebuilds the
 * scene while keeping PlayerPrefs, so a saved games-played count or rated flag carries over into
 * the next start.
 */
using UnityEngine;
using Xunit;

public class RateShareTest : GameTest
{
	const string store = "https://play.google.com/store/apps/details?id=com.dranonix.trampoline";

	/// <summary>The app starts again, as GameTest starts it, keeping what was saved.</summary>
	void Restart()
	{
		Dispose();
		Scene.Build();
		Engine.Run(1.2f);
	}

	[Fact]
	public void RateReviewShareLinksAndEventsWorkFromTheExample()
	{
		Do("click CloseAd", "click SignIn");
		// Set after signing in and before Restart, so the start-up check sees 28 games and shows
		// the rate prompt.
		PlayerPrefs.SetInt("GameManager.TotalGamesPlayed", 28);
		Restart();
		Do("click CloseAd", "click RateLater", "click AskForReview", "click Rate2Back");
		Assert.Contains(Device.lines, line => line.StartsWith("Alert dialog") && line.EndsWith(": Unlock all modes! - Please rate this game on the Google Play to unlock all modes and themes. Thank you for your support. [Yes, rate it!] [Maybe later]"));

		Restart();
		// Rating online opens the store page, marks the game rated, grants 100 coins, unlocks an
		// achievement and plays a fanfare. The RateNow panel then closes within two seconds.
		Do("click CloseAd", "click RateNow");
		Assert.Contains("Opens " + store, Device.lines);
		Assert.True(GameManager.IsRated());
		Assert.Equal(100, PlayerPrefs.GetInt("GameManager.Coins"));
		Assert.True(Shown("RateNow"));
		Do("wait 2");
		Assert.False(Shown("RateNow"));
		Assert.True(Shown("MainMenu"));
		Assert.Contains("Play Games: achievement unlocked: YOUR_ACHIEVEMENT_ID_FANBOY (TopCenter, offset 10)", Device.lines);
		Assert.Contains("Sound: fanfare", Device.lines);

		Do("click Share", "click Website", "click Options", "click LogEvent");
		Assert.Contains("Share sheet (Share):  - " + store, Device.lines);
		Assert.Contains("Opens http://unity3d.com/", Device.lines);
		Assert.Contains("Analytics: UI/Options//0", Device.lines);
	}

	[Fact]
	public void RatingOfflineShowsNoConnectionAndGivesNothing()
	{
		// Offline, the rate button shows the no-connection notice and opens nothing.
		Do("click CloseAd", "click SignIn", "offline", "click Rate", "wait 2");
		Assert.True(Shown("NoConnection"));
		Assert.False(GameManager.IsRated());
		Assert.Equal(0, PlayerPrefs.GetInt("GameManager.Coins"));
		Assert.DoesNotContain(Device.lines, line => line.StartsWith("Opens") || line.Contains("FANBOY"));
	}

	/// <summary>
	/// The score is divided by 10 when logged: one perfect flip scores 5 and logs 0, and two score
	/// 10 and log 1.
	/// </summary>
	[Theory]
	[InlineData(1, "GameOver.Classic/0")]
	[InlineData(2, "GameOver.Classic/1")]
	public void GameOverLogsTheScoreLessItsLastDigit(int perfectFlips, string logged)
	{
		Do("click CloseAd", "click PlayFreestyle");
		// The first landing after start comes before any flip input.
		NextLanding();
		for (int i = 0; i < perfectFlips; i++)
		{
			Do("press FlipBack", "wait 0.65", "release FlipBack");
			NextLanding();
		}
		// A half-turn front flip ends the game and triggers the game-over log.
		Do("press FlipFront", "wait 0.3", "release FlipFront");
		NextLanding();
		Assert.Equal(5 * perfectFlips, GameManager.instance.LastScore());
		Assert.Equal("Analytics: " + logged, Device.lines.FindLast(line => line.StartsWith("Analytics: ")));
	}

	[Fact]
	public void ALogEventButtonNeedsACategoryAndAnAction()
	{
		Do("click CloseAd", "click Options");
		// With its category cleared, the button logs nothing.
		Find("LogEvent").GetComponent<UIButtonLogEvent>().category = null;
		Device.lines.Clear();
		Do("click LogEvent");
		Assert.DoesNotContain(Device.lines, line => line.StartsWith("Analytics: "));
	}

	[Fact]
	public void TheLanguageIsTheDevicesWhenValidElseEnglish()
	{
		Application.systemLanguage = SystemLanguage.French;
		Localization.instance.currentLanguage = "none";
		try
		{
			// With a French device and an unknown current language, the restart picks English. The
			// finally resets the system language so later tests start the same way.
			Restart();
			Assert.Equal("English", Localization.instance.currentLanguage);
		}
		finally
		{
			Application.systemLanguage = SystemLanguage.English;
		}
	}
}
