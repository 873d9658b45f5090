/*
 * Tests arcade mode through typed input lines: play first asks for a sign-in, then each landing is
 * checked against the shown targets and the three lives. Turn holds a flip button long enough to
 * rotate a given number of degrees, then plays frames until the next landing. Land turns a target
 * JumpInfo into that call. Together they let a test land on a target, land a valid flip that
 * misses it, or spend a life with a half turn. Each test starts from the fresh scene that GameTest
 * builds.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

public class ArcadeTest : GameTest
{
	/// <summary>Just after a landing: holds the flip button for the degrees, then plays to the next landing.</summary>
	public static JumpInfo Turn(string button, float degrees)
	{
		// The hold is degrees/540 seconds less one 60-per-second frame: 360 gives 0.6667 - 0.0167
		// = 0.65 s, the perfect single-flip hold the freestyle tests use, and 180 gives about
		// 0.3167 s. InvariantCulture keeps a dot as the decimal sign in the typed line.
		Do("press " + button, "wait " + (degrees / 540f - 1f / 60f).ToString(CultureInfo.InvariantCulture), "release " + button);
		return NextLanding();
	}

	static JumpInfo Land(JumpInfo target)
	{
		// A target of 2 back flips becomes a 720-degree hold on FlipBack.
		return Turn(target.isBackFlip ? "FlipBack" : "FlipFront", target.flips * 360f);
	}

	[Fact]
	public void ArcadeAsksForSignInThenPlaysTargetsAndLives()
	{
		Do("click CloseAd", "click PlayArcade");
		Assert.True(Shown("SignInMessage"));
		Assert.False(GameManager.IsGameActive());

		Do("click SignInButton", "click PlayArcade");
		Assert.Contains("Life0(heart) Life1(heart) Life2(heart)", Screen());
		string first = Text("ArcadeTarget1"), second = Text("ArcadeTarget2");
		Assert.Matches("^(1 (Back|Front) flip|2 (Back|Front) flips)$", first);
		Assert.Equal("", Text("ArcadeLanded"));
		Assert.False(Shown("TargetHitMessage"));

		// Waits out the landing that follows the start, so the next Land begins just after a
		// landing as Turn expects.
		NextLanding();
		Land(Player.instance.ArcadeJumps()[0]);
		Assert.Equal(first, Text("ArcadeLanded"));
		Assert.Equal(second, Text("ArcadeTarget1"));
		Assert.True(Shown("TargetHitMessage"));
		Assert.Equal("", Text("FlipMessage"));
		int score = Level.current.Score();
		Assert.True(score > 0);

		// A half turn is a wrong landing, so the third heart starts animating away while the first
		// two stay.
		Turn("FlipFront", 180f);
		Do("wait 0.3");
		Assert.Contains("Life0(heart) Life1(heart) Life2 animating", Screen());
		Turn("FlipFront", 180f);
		Assert.True(GameManager.IsGameActive());
		// The third wrong landing uses the last life, and the one-second wait lets the game-over
		// screen appear.
		Turn("FlipFront", 180f);
		Do("wait 1");
		Assert.True(Shown("GameOver"));
		Assert.Equal("No lives left!", Text("GameOverMessage"));
		Assert.Equal(score, GameManager.instance.BestScore(GameManager.GameMode.Arcade));
		Do("click Menu", "click Leaderboards");
		Assert.Contains("Play Games: leaderboards: " + PlayGameServicesX.leaderboard2 + " " + score, Device.lines);
	}

	[Fact]
	public void OnlyTheFirstTargetLandedMovesTheTargetsAndOnlyAWrongLandingCostsALife()
	{
		Do("click SignIn", "click PlayArcade");
		NextLanding();
		JumpInfo target = Player.instance.ArcadeJumps()[0], next = Player.instance.ArcadeJumps()[1];

		Land(new JumpInfo { flips = target.flips, isBackFlip = !target.isBackFlip });
		// 3 - flips swaps 1 and 2, so this landing keeps the target's direction with the other
		// flip count. Neither this nor the opposite direction moves the targets or costs a life.
		Land(new JumpInfo { flips = 3 - target.flips, isBackFlip = target.isBackFlip });
		Assert.Same(target, Player.instance.ArcadeJumps()[0]);
		Assert.Null(Player.instance.PreviousArcadeJump());
		Assert.Equal(3, Player.instance.Lives());

		// Only a half turn counts as a wrong flip, and it costs exactly one life.
		Assert.True(Turn("FlipBack", 180f).isWrongFlip);
		Assert.Same(target, Player.instance.ArcadeJumps()[0]);
		Assert.Equal(2, Player.instance.Lives());

		// Landing the target itself makes it the previous jump and promotes the next target, and
		// the list stays at three targets.
		Land(target);
		Assert.Same(target, Player.instance.PreviousArcadeJump());
		Assert.Same(next, Player.instance.ArcadeJumps()[0]);
		Assert.Equal(3, Player.instance.ArcadeJumps().Count);

		// A retry restores all three lives and clears the previous jump and the hit message.
		GameManager.RetryGame();
		Engine.Run(0.6f);
		Assert.Equal(3, Player.instance.Lives());
		Assert.Null(Player.instance.PreviousArcadeJump());
		Assert.False(Shown("TargetHitMessage"));
		Assert.Contains("Life0(heart) Life1(heart) Life2(heart)", Screen());

		GameManager.Quit();
		Do("wait 0.6", "click PlayFreestyle");
		// Life0 still exists in the scene, but the freestyle screen text lists no lives.
		Assert.True(Shown("Life0"));
		Assert.DoesNotContain("Life", Screen());
	}
}
