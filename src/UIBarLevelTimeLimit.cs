/*
 * Sizes a sprite to the current level's remaining-time percentage and tints it through three
 * colours as time runs low. OnEnable updates the bar at once, then listens to Level's static load,
 * change and time events, and OnDisable detaches them. The three flags record which colour stages
 * have played, and a load clears them so the next run starts again at color1.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIBarLevelTimeLimit : MonoBehaviour
{
	public Color color1;
	public Color color2;
	public Color color3;

	private float defaultWidth;
	private UISprite sprite;

	public TweenColor tweenColor;

	private bool tween1 = false;
	private bool tween2 = false;
	private bool tween3 = false;

	void Start()
	{
	}

	void OnEnable()
	{
		OnLoaded(Level.current);
		Level.onLoaded += OnLoaded;
		Level.onChanged += OnChanged;
		Level.onTimeChanged += OnTimeChanged;
	}

	void OnDisable()
	{
		Level.onLoaded -= OnLoaded;
		Level.onChanged -= OnChanged;
		Level.onTimeChanged -= OnTimeChanged;
	}

	private void OnLoaded(Level level)
	{
		tween1 = false;
		tween2 = false;
		tween3 = false;

		// Reads Level.current rather than the level passed in.
		OnTimeChanged(Level.current);
	}

	private void OnTimeChanged(Level level)
	{
		// The first call caches the sprite and takes its width at that moment as the full-bar
		// width.
		if (sprite == null)
		{
			sprite = GetComponent<UISprite>();
			defaultWidth = sprite.width;
		}

		// Only one stage can start per call, so a drop straight below 30 needs three calls to
		// reach color3.
		if (level.timeRemainingPercent <= 100 && !tween1)
		{
			tween1 = true;

			tweenColor.ResetToBeginning();
			tweenColor.from = color1;
			tweenColor.to = color1;
			tweenColor.PlayForward();
		}
		else if (level.timeRemainingPercent < 70 && tween1 && !tween2)
		{
			tween2 = true;

			tweenColor.ResetToBeginning();
			tweenColor.from = color1;
			tweenColor.to = color2;
			tweenColor.PlayForward();
		}
		else if (level.timeRemainingPercent < 30 && tween1 && tween2 && !tween3)
		{
			tween3 = true;

			tweenColor.ResetToBeginning();
			tweenColor.from = color2;
			tweenColor.to = color3;
			tweenColor.PlayForward();
		}

		// At 100 percent the width equals defaultWidth.
		sprite.width = (int) (defaultWidth * (level.timeRemainingPercent / 100));
	}

	private void OnChanged(Level level)
	{
		// Levels without a time limit leave the bar unchanged.
		if (level.timeLimit > 0)
		{
			OnTimeChanged(level);
		}
	}
}
