/*
 * Tests sound and vibration: the option switches, whether they persist over a restart, and the
 * sounds and vibration heard during landings, pause and game over. Both appear as lines in
 * Device.lines. Land clears the lines before each flip, so the indexes count from that flip.
 */
using UnityEngine;
using Xunit;

public class SoundTest : GameTest
{
	static AudioSource Source(string name) { return Find(name).GetComponent<AudioSource>(); }

	static void Land(string button, float hold)
	{
		// Cleared first, so index 0 is the first sound of this flip.
		Device.lines.Clear();
		Do("press " + button, "wait " + hold, "release " + button);
		NextLanding();
	}

	[Fact]
	public void TheOptionsSwitchTheSoundsAndHoldAfterARestart()
	{
		Do("click CloseAd", "click Options", "press Music", "press Vibrate");
		Assert.False(Source("Music").isPlaying);
		Assert.Contains("VibrateOn(phone)", Screen());
		Do("release Music", "release Vibrate", "click Sound");
		Assert.DoesNotContain("On(", Screen());
		Assert.False(Source("Atmos").isPlaying);
		Assert.Equal(0f, Source("GameCamera").volume);

		// Rebuilding without clearing PlayerPrefs shows the switches were saved. With them off, a
		// whole game plays only the game-over sound and nothing vibrates.
		Dispose();
		Scene.Build();
		Engine.Run(1.2f);
		Device.lines.Clear();
		Do("click CloseAd", "click Options");
		Assert.DoesNotContain("On(", Screen());
		Assert.False(Source("Music").isPlaying);
		Do("click OptionsBack", "click PlayFreestyle");
		NextLanding();
		Do("press FlipBack", "wait 0.65", "release FlipBack");
		// A 0.65 s back hold lands with rating 5.
		Assert.Equal(5, NextLanding().rating);
		Do("press FlipFront", "wait 0.3", "release FlipFront", "wait 2");
		Assert.Contains("[GameOver]", Screen());
		Assert.Equal(new[] { "Sound: game-over" }, Device.lines.FindAll(line => line.StartsWith("Sound:")));
		Assert.DoesNotContain("The device vibrates.", Device.lines);

		Device.lines.Clear();
		// Turning music and sound back on starts the looping music and ambience first, then a tap
		// for the click.
		Do("wait 1", "click Menu", "click Options", "click Music", "click Sound", "click OptionsBack");
		Assert.Equal("Sound: music (looping)", Device.lines[0]);
		Assert.Equal("Sound: crowd-ambience (looping)", Device.lines[1]);
		Assert.Matches("^Sound: tap[12]$", Device.lines[2]);
		Do("click PlayFreestyle");
		NextLanding();
		Land("FlipBack", 0.65f);
		Assert.Matches("^Sound: whoosh[12]$", Device.lines[0]);
		Assert.Contains("Sound: bounce", Device.lines);
	}

	[Fact]
	public void AGameIsHeardByItsLandingsAndItsState()
	{
		Do("click CloseAd", "click PlayFreestyle");
		Assert.Contains("Sound: click", Device.lines);
		Assert.Equal(0.5f, Source("Music").volume);
		Device.lines.Clear();
		NextLanding();
		// The first landing after start, with no flip, plays nothing.
		Assert.Empty(Device.lines);

		Land("FlipBack", 0.65f);
		Assert.Matches("^Sound: whoosh[12]$", Device.lines[0]);
		// A perfect landing plays a whoosh at the flip, then score, cheer and applause, and a
		// bounce last.
		Assert.Equal(new[] { "Sound: score", "Sound: cheer", "Sound: applause" }, Device.lines.GetRange(1, 3));
		Assert.Equal("Sound: bounce", Device.lines[Device.lines.Count - 1]);
		Do("click Pause");
		// The music plays at 0.8 while paused or after game over and at 0.5 in play.
		Assert.Equal(0.8f, Source("Music").volume);
		Do("click Resume");
		Assert.Equal(0.5f, Source("Music").volume);

		Land("FlipFront", 0.3f);
		// The first game's wrong landing bounces, vibrates, plays new-best because 5 beats the
		// empty best, then game-over.
		Assert.Equal(new[] { "Sound: bounce", "The device vibrates.", "Sound: new-best", "Sound: game-over" }, Device.lines.GetRange(0, 4));
		Assert.Equal(0.8f, Source("Music").volume);

		GameObject soundManager = Find("SoundManager");
		// With the SoundManager object inactive, landings still play the milestone sound but no
		// bounce.
		soundManager.SetActive(false);
		Do("wait 1", "click Retry");
		NextLanding();
		Land("FlipBack", 0.65f);
		Assert.Contains("Sound: milestone", Device.lines);
		Assert.DoesNotContain("Sound: bounce", Device.lines);
		soundManager.SetActive(true);
		Land("FlipBack", 0.65f);
		// Land cleared the lines, so this single bounce belongs to the landing after reactivation.
		Assert.Single(Device.lines.FindAll(line => line == "Sound: bounce"));
	}
}
