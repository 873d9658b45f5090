using System.Collections.Generic;
using UnityEngine;
using Xunit;
using Achievement = PlayGameAchievements.Achievement;

public class AchievementsTest : GameTest
{
	readonly List<Achievement> unlocked = new List<Achievement>();

	public AchievementsTest()
	{
		AchievementManager.onUnlockAchievementSucceeded += a => unlocked.Add(a);
	}

	static string Id(Achievement achievement) { return PlayGameAchievements.instance.achievements[achievement]; }

	/// <summary>
	/// Returns the line the device printed most recently, which is where the Play Games
	/// achievements screen appears.
	/// </summary>
	static string Last() { return Device.lines[Device.lines.Count - 1]; }

	[Fact]
	public void AGameEndingAtZeroUnlocksBottomBouncerAndTheAchievementsShowIt()
	{
		Do("click CloseAd", "click Achievements");
		Assert.True(Shown("SignInMessage"));
		Do("click SignInButton");
		Assert.Equal("Play Games: achievements: none unlocked", Last());

		// Holding FlipFront for 0.3 seconds and then waiting 1.5 ends the freestyle game.
		// BottomBouncer is the only unlock expected from it.
		Do("click PlayFreestyle", "press FlipFront", "wait 0.3", "release FlipFront", "wait 1.5");
		Assert.Equal(new[] { Achievement.BottomBouncer }, unlocked);
		Assert.Contains("Sound: fanfare", Device.lines);
		Assert.Contains("Analytics: Achievement/BottomBouncer", Device.lines);
		Do("click Menu", "click Achievements");
		Assert.Equal("Play Games: achievements: " + Id(Achievement.BottomBouncer), Last());
	}

	[Fact]
	public void AnUnlockNeedsSignInAndItsExactScoreGoesOnceAndAnUnknownIdIsNull()
	{
		PlayGameAchievements achievements = PlayGameAchievements.instance;
		// This unlock is asked for before sign-in, and it must not reach the list. The same
		// achievement can therefore still unlock once later.
		achievements.unlockAchievement(Achievement.BackFlip);
		Do("click CloseAd", "click SignIn");
		Assert.Empty(unlocked);

		// FrontFlip is unlocked only on the services' side. It counts as already unlocked here
		// only after LoadAchievements fetches it.
		PlayGameServices.UnlockElsewhereForTest(Id(Achievement.FrontFlip));
		Assert.False(achievements.isAlreadyUnlocked(Id(Achievement.FrontFlip)));
		Do("click Options", "click LoadAchievements");
		Assert.True(achievements.isAlreadyUnlocked(Id(Achievement.FrontFlip)));

		// Two unlocks of the same achievement give one event and one analytics line.
		achievements.unlockAchievement(Achievement.BackFlip);
		achievements.unlockAchievement(Achievement.BackFlip);
		Assert.Equal(new[] { Achievement.BackFlip }, unlocked);
		Assert.Single(Device.lines, "Analytics: Achievement/BackFlip");

		// An id that matches none of this game's achievements is reported as Achievement.Null.
		PlayGameServices.unlockAchievement("ANOTHER_GAMES_ID", true);
		Assert.Equal(Achievement.Null, unlocked[1]);

		// A classic game over with a score of 1 adds no achievement, so the count stays at two.
		GameManager.PlayGame(1, GameManager.GameMode.Classic);
		Level.current.AddScore(1);
		GameManager.GameOver();
		Assert.Equal(2, unlocked.Count);
	}

	[Fact]
	public void SignInRevealsFanBoyAndUnlocksItOnceRated()
	{
		Do("click CloseAd", "click SignIn");
		// Right after sign-in, FanBoy's state is 1 and nothing has unlocked. Setting the rating
		// and authenticating again unlocks it.
		GPGAchievementMetadata fanBoy = PlayGameServices.getAllAchievementMetadata().Find(m => m.achievementId == Id(Achievement.FanBoy));
		Assert.Equal(1, fanBoy.state);
		Assert.Empty(unlocked);

		GameManager.SetRated(true);
		PlayGameServices.authenticate();
		Assert.Equal(new[] { Achievement.FanBoy }, unlocked);
	}
}
