/*
 * Tests freestyle play: a game with one perfect back flip and one wrong landing, the rating and
 * points given for holds of different lengths, when a finished score becomes a new best, and the
 * movers that run while playing. Inputs are typed lines. The shared perfectBackFlip and
 * wrongLanding sequences decide each landing purely by how long the flip button is held.
 */
using UnityEngine;
using Xunit;

public class FreestyleTest : GameTest
{
	/// <summary>
	/// A 0.65 s FlipBack hold lands one back flip rated Perfect for 5 points, and the 0.8 s wait
	/// lets that landing happen.
	/// </summary>
	static readonly string[] perfectBackFlip = { "press FlipBack", "wait 0.65", "release FlipBack", "wait 0.8" };
	/// <summary>
	/// A 0.3 s front hold lands half way round, which ends a freestyle game; the 1.5 s wait brings
	/// up the game-over screen.
	/// </summary>
	static readonly string[] wrongLanding = { "press FlipFront", "wait 0.3", "release FlipFront", "wait 1.5" };

	[Fact]
	public void AFreestyleGameEndsAtAWrongLandingAndItsBestIsKept()
	{
		// With nothing saved, the menu stats start at zero.
		Assert.Equal("0m", Text("StatsMaxHeight"));
		Transform cam = Find("GameCamera").transform;
		Vector3 start = cam.localPosition;
		Do("click CloseAd", "click PlayFreestyle");
		Assert.Contains("[GameMain] LevelName: Classic | GameMode: Freestyle | Score: Score 0 | Height: 4m", Screen());
		Assert.Contains("GameModeIcon(play)", Screen());

		Do(perfectBackFlip);
		Assert.Contains("Score: Score 5 | Height: 6m | FlipMessage: 1 Back flip | RatingMessage: Perfect Landing | PointsMessage: +5 | Confetti", Screen());
		Assert.Contains("Star1(star) Star2(star) Star3(star) Star4(star) Star5(star)", Screen());
		// The camera rises with the jump, and after game over it returns to its start position.
		Assert.True(cam.localPosition.y > start.y + 1f);

		Do(wrongLanding);
		Assert.StartsWith("[GameOver] GameOverMessage: Wrong landing! | LastScore: Score 5 | BestScore: Best 5 | TotalBackFlips: 1 | TotalFrontFlips: 0 | MaxHeight: 6m", Screen());
		Do("wait 2");
		Assert.Equal(start.x, cam.localPosition.x, 2);
		Assert.Equal(start.y, cam.localPosition.y, 1);

		// Rebuilding the scene without clearing PlayerPrefs shows that the best score and the
		// stats were saved.
		Engine.Unload();
		Scene.Build();
		Engine.Run(1.2f);
		Assert.Contains("BestScore: Best 5 | StatsLastScore: 5 | StatsBestScore: 5 | StatsBackFlips: 1 | StatsFrontFlips: 0 | StatsMaxHeight: 6m", Screen());
	}

	/// <summary>
	/// Holds shorter than the 0.65 s perfect one under-rotate and lower the rating a step at a
	/// time: 0.6 s gives Great for 4 points, down to 0.5333 s for Bad at 1. After 0.85 s of rise,
	/// 1.3167 s (720/540 - 1/60) lands two Perfect flips for 10.
	/// </summary>
	[Theory]
	[InlineData("FlipBack", 0f, 0.6f, "1 Back flip", "Great Landing", 4)]
	[InlineData("FlipFront", 0f, 0.5833f, "1 Front flip", "Good Landing", 3)]
	[InlineData("FlipBack", 0f, 0.55f, "1 Back flip", "Poor Landing", 2)]
	[InlineData("FlipFront", 0f, 0.5333f, "1 Front flip", "Bad Landing", 1)]
	[InlineData("FlipBack", 0.85f, 1.3167f, "2 Back flips", "Perfect Landing", 10)]
	public void ALandingShowsItsFlipsRatingAndPoints(string button, float before, float hold, string flips, string rating, int points)
	{
		Do("click CloseAd", "click PlayFreestyle", "wait " + before, "press " + button, "wait " + hold, "release " + button);
		NextLanding();
		Do("wait 0.5");
		string screen = Screen();
		Assert.Contains("Score: Score " + points + " |", screen);
		Assert.Contains("FlipMessage: " + flips + " | RatingMessage: " + rating + " | PointsMessage: +" + points + " |", screen);
		// Confetti shows only from 4 points up, and the fifth star only for a multiple of 5, which
		// here is just the 10-point row.
		Assert.Equal(points >= 4, screen.Contains("Confetti"));
		Assert.Equal(points % 5 == 0, screen.Contains("Star5(star)"));
	}

	[Fact]
	public void OnlyAHigherScoreIsANewBest()
	{
		string best = null;
		// Keeps the last new-best event; GameTest's Dispose nulls this static delegate after each
		// test.
		GameManager.onBestscore += (level, score) => best = level + " " + score;
		Do("click CloseAd", "click PlayFreestyle");
		Do(perfectBackFlip);
		Do(wrongLanding);
		Assert.Equal("Classic 5", best);

		best = null;
		// A retry scoring 0 raises no new best. Best stays 5, the average of 5 and 0 is 2.5, and
		// both games count as played.
		Do("click Retry");
		Do(wrongLanding);
		Assert.Null(best);
		Assert.Contains("LastScore: Score 0 | BestScore: Best 5", Screen());
		Assert.Equal(2.5f, Level.current.AverageScore());
		Assert.Equal(2, GameManager.TotalGamesPlayed());
	}

	[Fact]
	public void ThePlaysMoversRunDuringTheGame()
	{
		Transform panel = UIManager.instance.uiGameMain.transform.Find("ScorePanel");
		// Right after the release, the score panel is still part way along its slide, and it
		// settles at 0 within 0.3 s.
		Do("click CloseAd", "release PlayFreestyle");
		Assert.InRange(panel.localPosition.y, 1f, 39f);
		Do("wait 0.3");
		Assert.Equal(0f, panel.localPosition.y);
		Transform player = Player.instance.transform;
		// The shadow's x scale follows the player's height less one, to three decimals.
		Assert.Equal(player.localPosition.y - 1f, Find("Shadow").transform.localScale.x, 3);
	}
}
