/*
 * Drives whole timed games through scripted clicks, presses and waits, then checks the on-screen
 * text, the time bar and the music. The countdown, time bar and score are checked as the clock
 * runs out, as is the bar's colour at thresholds. Pausing is checked to stop the clock.
 */
using UnityEngine;
using Xunit;

public class TimedTest : GameTest
{
	/// <summary>
	/// The music pitch rises above 1 only near the end of the countdown and returns to 1 at time up
	/// or pause.
	/// </summary>
	static float Pitch() { return Find("Music").GetComponent<AudioSource>().pitch; }

	[Fact]
	public void ATimedGameCountsDownAndKeepsItsScoreAsTheTimedScore()
	{
		Do("click CloseAd", "click PlayTimed");
		Assert.Contains("[GameMain] LevelName: Timed | GameMode: Timed | Score: Score 0", Screen());
		Assert.Contains("GameTime: 60", Screen());
		Assert.Contains("GameModeIcon(time)", Screen());

		// Holding FlipBack for 0.65 s scores 5, and after 20.65 s the clock reads 39.
		Do("press FlipBack", "wait 0.65", "release FlipBack", "wait 20");
		Assert.Contains("Score: Score 5", Screen());
		Assert.Contains("GameTime: 39", Screen());
		Assert.InRange(Find("TimeBar").GetComponent<UISprite>().width, 128, 130);
		Assert.Equal(1f, Pitch());

		Do("wait 38");
		Assert.True(Pitch() > 1f);
		Do("wait 0.75");
		Assert.Contains("GameTime: 0 | TimeUp: Time up!", Screen());
		Assert.Contains("[GameOver] GameOverMessage: Time is up! | LastScore: Score 5 | BestScore: Best 5", Screen());
		Assert.Equal(1f, Pitch());
		Assert.Equal(5, GameManager.instance.BestScore(GameManager.GameMode.Timed));
		Assert.Equal(0, GameManager.instance.BestScore(GameManager.GameMode.Classic));

		Do("wait 1", "click Retry");
		Assert.DoesNotContain("TimeUp", Screen());
		Assert.Contains("GameTime: 60", Screen());
	}

	[Fact]
	public void TheBarShrinksAndTurnsColor2Below70AndColor3Below30Percent()
	{
		Do("click PlayTimed", "wait 17");
		UIBarLevelTimeLimit bar = Find("TimeBar").GetComponent<UIBarLevelTimeLimit>();
		UISprite sprite = bar.GetComponent<UISprite>();
		Assert.Equal(bar.color1, sprite.color);
		Assert.InRange(sprite.width, 140, 142);
		Do("wait 1.5");
		Assert.Equal(bar.color2, sprite.color);
		// At 41 s the bar is still color2; one second later it is color3.
		Do("wait 22.5");
		Assert.Equal(bar.color2, sprite.color);
		Do("wait 1");
		Assert.Equal(bar.color3, sprite.color);
		Assert.InRange(sprite.width, 57, 59);
	}

	[Fact]
	public void NoTimeRunsWhilePaused()
	{
		Do("click PlayTimed", "wait 56");
		Assert.True(Pitch() > 1f);
		// Paused with 4 seconds shown, the remaining time stays fixed and the game stays active.
		GameManager.Pause();
		float left = Level.current.timeRemainingPercent;
		Do("wait 10");
		Assert.Equal(1f, Pitch());
		Assert.Equal(left, Level.current.timeRemainingPercent);
		Assert.Equal(4, GameTimer.gameTime);
		Assert.True(GameManager.IsGameActive());

		GameManager.Resume();
		Do("wait 3");
		Assert.True(GameManager.IsGameActive());
		// After 3.5 s of resumed play, the remaining 4 s have run out.
		Do("wait 0.5");
		Assert.False(GameManager.IsGameActive());
	}
}
