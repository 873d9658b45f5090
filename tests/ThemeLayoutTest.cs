/*
 * Tests the day theme's colours and textures, the HUD corners, how touches map to the cursor's
 * world position, the title hiding after many menu round trips, the character selector and the
 * help animation. At compares world positions to three decimals. The theory gives one widget and
 * one texture a theme label and reapplies the theme by leaving Options.
 */
using UnityEngine;
using Xunit;

public class ThemeLayoutTest : GameTest
{
	static void At(float x, float y, Transform t)
	{
		Assert.Equal(x, t.position.x, 3);
		Assert.Equal(y, t.position.y, 3);
	}

	[Fact]
	public void ThemeLayoutCursorSelectorAndAnimationsWorkFromTheExample()
	{
		Do("click CloseAd");
		Assert.Contains("Backdrop(day-backdrop)", Screen());
		Assert.Equal(new Color(0.4f, 0.7f, 1f, 0f), Find("GameCamera").GetComponent<Camera>().backgroundColor);
		Assert.Equal(new Color(0.6f, 0.8f, 1f, 1f), Find("DaySky").GetComponent<SpriteRenderer>().material.color);
		Assert.Equal(new Color(1f, 0.8f, 0f, 1f), Find("Logo").GetComponent<UISprite>().color);
		Assert.False(Shown("NightSky"));
		// With this orthographic size the layout corners sit at plus and minus 3.1 and 5.9.
		Assert.Equal(6.4f, Find("HudCamera").GetComponent<Camera>().orthographicSize, 3);
		At(-3.1f, 5.9f, Find("TopLeftCorner").transform);
		At(3.1f, -5.9f, Find("BottomRightCorner").transform);

		Transform cursor = Find("Cursor").transform, camera = Find("GameCamera").transform;
		// Touches at (720, 1280) and (0, 640) map to camera offsets (+2.8125, +5) and (-2.8125,
		// 0). The screen point (360, 640) therefore sits on the camera, and each pixel spans 1/128
		// of a unit on both axes.
		Do("touch 720 1280");
		At(camera.position.x + 2.8125f, camera.position.y + 5f, cursor);
		// The cursor label rounds to one decimal, so 2.8125 shows as 2.8.
		Assert.Contains("Cursor: 2.8, " + (camera.position.y + 5f).ToString("F1"), Screen());
		Do("touch 0 640");
		At(camera.position.x - 2.8125f, camera.position.y, cursor);
		Do("untouch", "wait 1");
		// After untouch the cursor is moved to x = -3000 and its label is removed.
		Assert.Equal(-3000f, cursor.position.x);
		Assert.DoesNotContain("Cursor:", Screen());

		UILabel title = Find("Title").GetComponent<UILabel>();
		// Up to 40 menu round trips until the title is disabled; it comes back after two seconds.
		for (int i = 0; i < 40 && title.enabled; i++)
			Do("click Options", "click OptionsBack");
		Assert.False(title.enabled);
		Do("wait 2");
		Assert.True(title.enabled);

		Do("click Options", "center Flippy");
		Assert.Contains("CharacterName: Flippy", Screen());

		GameManager.instance.SetAdsRemoved(true);
		Do("click OptionsBack", "click SignIn", "click SpecialHelp");
		// The help hand and flipper change frame every 0.5 s.
		Assert.Contains("shows: Hand(hand-down) Flipper(flip2)", Screen());
		Do("wait 0.5");
		Assert.Contains("shows: Hand(hand-up) Flipper(flip3)", Screen());
		Do("wait 0.5");
		Assert.Contains("shows: Hand(hand-down) Flipper(flip1)", Screen());
	}

	/// <summary>
	/// color1 keeps the target's 0.5 alpha over the theme colour, and background1 takes the theme's
	/// full alpha. texture2 leaves the colour white with alpha 0.5 and sets no texture.
	/// </summary>
	[Theory]
	[InlineData(Theme.Label.color1, true, 1f, 0.8f, 0f, 0.5f, "day-backdrop")]
	[InlineData(Theme.Label.background1, false, 0.4f, 0.7f, 1f, 1f, "day-backdrop")]
	[InlineData(Theme.Label.texture2, true, 1f, 1f, 1f, 0.5f, null)]
	public void ALabelPicksItsColourOrTextureFromTheTheme(Theme.Label label, bool keepAlpha, float r, float g, float b, float a, string texture)
	{
		Do("click CloseAd");
		UIWidgetTheme logo = Find("Logo").GetComponent<UIWidgetTheme>();
		logo.label = label;
		logo.useTargetAlpha = keepAlpha;
		logo.target.color = new Color(0f, 0f, 0f, 0.5f);
		UITextureTheme backdrop = Find("Backdrop").GetComponent<UITextureTheme>();
		backdrop.label = label;
		// Leaving Options applies the theme again with the new labels.
		Do("click Options", "click OptionsBack");
		Assert.Equal(new Color(r, g, b, a), logo.target.color);
		Texture shown = backdrop.target.mainTexture;
		Assert.Equal(texture, shown == null ? null : shown.name);
	}
}
