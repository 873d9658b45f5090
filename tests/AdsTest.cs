/*
 * Checks when ads show. The constructor counts interstitials through AdManager's show event.
 * Offset reads the height of the Controls object, which the banner moves between 0 and 100. Lose
 * plays one short game to its end and checks that it stopped with no banner. The tests step
 * through menus with Do, or call GameManager directly, then compare the counter, the banner state,
 * the offset and the screen text.
 */
using UnityEngine;
using Xunit;

public class AdsTest : GameTest
{
	int interstitials;
	Transform controls;

	public AdsTest()
	{
		AdManager.onShowInterstitial += () => interstitials++;
	}

	/// <summary>Where UIAdMobOffset put the flip buttons, found while play shows them.</summary>
	float Offset()
	{
		// The transform is kept after the first lookup, so later calls read the same object even
		// while play is not showing it.
		controls = controls ?? Find("Controls").transform;
		return controls.localPosition.y;
	}

	static void Lose(string play)
	{
		Do(play, "press FlipFront", "wait 0.3", "release FlipFront", "wait 1.5");
		Assert.False(GameManager.IsGameActive());
		Assert.False(AdManager.isBannerShowing);
	}

	[Fact]
	public void AdsShowAtStartDuringPlayAndAfterEveryThirdGameOver()
	{
		Assert.True(Shown("HovelAdWindow"));
		Do("click CloseAd", "click SignIn", "click PlayFreestyle");
		Assert.EndsWith("| banner ad showing", Screen());
		// The controls sit at 100 while the banner is up. Pausing hides the banner and puts them
		// back at 0.
		Assert.Equal(100f, Offset());
		Do("click Pause");
		Assert.False(AdManager.isBannerShowing);
		Assert.Equal(0f, Offset());
		Do("click Resume");
		Assert.Equal(100f, Offset());
		Do("click Pause", "click PauseQuit");
		Assert.False(AdManager.isBannerShowing);

		// Of three lost games, the second still shows the plain Retry screen. The third brings the
		// first interstitial and the after-ad screen.
		Lose("click PlayFreestyle");
		Lose("click Retry");
		Assert.True(Shown("Retry") && Shown("NoAd") && !Shown("AfterAd"));
		Lose("click Retry");
		Assert.Equal(1, interstitials);
		Assert.Contains("AfterAd: Thanks for watching!", Screen());
		Assert.Contains("buttons: RetryAfterAd MenuAfterAd WatchVideo", Screen());

		Do("click WatchVideo");
		Assert.Contains("Chartboost: rewarded video shows (location None)", Device.lines);
		// Removing ads while the after-ad screen is up switches back to the plain Retry screen.
		GameManager.instance.SetAdsRemoved(true);
		Assert.True(Shown("Retry") && !Shown("RetryAfterAd"));
		Do("click Menu", "click MoreApps", "click Options");
		Assert.Contains("AdDebug: 3", Screen());
	}

	[Fact]
	public void AnInterstitialWaitsItsTimeAfterTheLastOne()
	{
		// Three game overs happen with no time passing, and escape, pause and resume then give a
		// single interstitial. Each later one shows only after 60 seconds have passed since the
		// last.
		for (int i = 0; i < 3; i++)
		{
			GameManager.PlayGame();
			GameManager.GameOver();
		}
		Do("key escape", "pause", "resume");
		Assert.Equal(1, interstitials);
		Do("wait 60", "key escape");
		Assert.Equal(2, interstitials);
		Do("wait 60", "pause", "resume");
		Assert.Equal(3, interstitials);
		Do("wait 60");
		// With showInterstitialOnApplicationPause off, pause and resume show nothing, even after
		// the wait.
		Find("AdManager").GetComponent<HovelAdsHandler>().showInterstitialOnApplicationPause = false;
		Do("pause", "resume");
		Assert.Equal(3, interstitials);
	}

	/// <summary>
	/// The theory runs once with ads removed and once with the device offline.
	/// </summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void NoAdShowsWithTheAdsRemovedOrOffline(bool offline)
	{
		for (int i = 0; i < 3; i++)
		{
			GameManager.PlayGame();
			GameManager.GameOver();
		}
		// After the wait, a new game shows the banner, so its removal below can be checked.
		Do("wait 60");
		GameManager.PlayGame();
		Assert.True(AdManager.isBannerShowing);
		if (offline)
			Do("offline");
		else
			GameManager.instance.SetAdsRemoved(true);
		Assert.False(AdManager.isBannerShowing);
		Assert.Equal(0f, Offset());

		// None of these three games shows a banner. Escape, pause and resume after each add no
		// interstitial, so the count stays at one.
		for (int i = 0; i < 3; i++)
		{
			GameManager.PlayGame();
			Do("wait 1");
			Assert.False(AdManager.isBannerShowing);
			GameManager.GameOver();
			Assert.True(Shown("Retry"));
			Do("key escape", "pause", "resume");
		}
		Assert.Equal(1, interstitials);
	}

	[Fact]
	public void ALowFrameRateHidesTheBannerAndSwitchesItOffAfterItsAttempts()
	{
		AdBannerFrameRateThreshold threshold = Find("AdManager").GetComponent<AdBannerFrameRateThreshold>();
		Do("click PlayFreestyle", "wait 2");
		Assert.True(AdManager.isBannerShowing);
		try
		{
			// At 30 frames a second the banner hides within 2.5 seconds and the counter counts
			// one. The game banner stays enabled until the counter reaches 3.
			Engine.frameTime = 1f / 30f;
			Do("wait 2.5");
			Assert.False(AdManager.isBannerShowing);
			Assert.Equal(1, threshold.disableBannerCounter);
			Assert.True(AdManager.instance.isGameBannerEnabled);
			Do("click Pause", "click Resume", "wait 2", "click Pause", "click Resume", "wait 2");
			Assert.Equal(3, threshold.disableBannerCounter);
			Assert.False(AdManager.instance.isGameBannerEnabled);
			Do("click Pause", "click Resume");
			Assert.False(AdManager.isBannerShowing);
		}
		finally
		{
			// The frame time is restored in finally because frameTime is static and shared by
			// every test.
			Engine.frameTime = 1f / 60f;
		}
	}
}
