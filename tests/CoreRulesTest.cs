using UnityEngine;
using Xunit;

public class CoreRulesTest : GameTest
{
	[Theory]
	[InlineData(0f, 0, 0, 0, false)]
	[InlineData(20f, 0, 0, 0, false)]
	[InlineData(360f, 1, 5, 5, false)]
	[InlineData(374f, 1, 5, 5, false)]
	[InlineData(331f, 1, 4, 4, false)]
	[InlineData(700f, 2, 4, 8, false)]
	[InlineData(1020f, 3, 1, 3, false)]
	[InlineData(436f, 1, -1, 0, true)]
	[InlineData(180f, 0, -1, 0, true)]
	public void ALandingIsRatedByHowUprightItIs(float degrees, int flips, int rating, int points, bool wrong)
	{
		JumpInfo jump = Player.Rate(degrees, 15f);
		Assert.Equal(flips, jump.flips);
		Assert.Equal(rating, jump.rating);
		Assert.Equal(points, jump.points);
		Assert.Equal(wrong, jump.isWrongFlip);
	}

	[Fact]
	public void AFrontTurnIsAFrontFlip()
	{
		Assert.False(Player.Rate(-360f, 15f).isBackFlip);
		Assert.True(Player.Rate(360f, 15f).isBackFlip);
	}

	[Fact]
	public void TheBestLastAndAverageAreSavedUnderTheLevelsName()
	{
		int updates = 0;
		Leaderboard.onBestScoreUpdate += board => updates++;
		Leaderboard scores = new Leaderboard("Classic");
		scores.Submit(10);
		scores.Submit(5);
		scores.Submit(21);

		Leaderboard saved = Find("Classic").GetComponent<Level>().leaderboard;
		Assert.Equal(21, saved.Best());
		Assert.Equal(21, saved.Last());
		Assert.Equal(12f, saved.Average());
		Assert.Equal(2, updates);
		Assert.False(saved.SetBest(21));
	}

	[Fact]
	public void ATimedGameEndsWhenItsTimeRunsOut()
	{
		Do("click PlayTimed", "wait 29.5");
		Level timed = Level.current;
		Assert.Equal(30, GameTimer.gameTime);
		Assert.InRange(timed.timeRemainingPercent, 49f, 51f);

		Do("wait 30.5");
		Assert.True(timed.isTimeLimitReached);
		Assert.False(GameManager.IsGameActive());
		Assert.True(Shown("GameOver"));
		Assert.Equal("Time is up!", Text("GameOverMessage"));
	}
}
