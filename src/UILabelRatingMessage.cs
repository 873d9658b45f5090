/*
 * Turns each landing's rating into a message, from "Perfect Landing" at 5 down to "Bad Landing" at
 * 1. It fades the message in through tweenAlpha and reverses the fade a second later; level
 * loading clears the text.
 */
using UnityEngine;

public class UILabelRatingMessage : MonoBehaviour
{
	// Refrences
	public UILabel label;
	public TweenAlpha tweenAlpha;

	void OnEnable()
	{
		Player.onJumpLanded += OnJump;
		Level.onLoading += OnLevelLoading;
		label.text = string.Empty;
		Rewind();
	}
	
	void OnDisable()
	{
		Level.onLoading -= OnLevelLoading;
		Player.onJumpLanded -= OnJump;
	}

	void OnLevelLoading (Level level)
	{
		label.text = string.Empty;
	}

	void Rewind ()
	{
		tweenAlpha.PlayReverse();
	}
	
	void OnJump (JumpInfo jump)
	{
		label.enabled = true;

		if (jump.rating == 5)
		{
			label.text = "Perfect Landing";
		}else if (jump.rating == 4)
		{
			label.text = "Great Landing";
		}else if (jump.rating == 3)
		{
			label.text = "Good Landing";
		}else if (jump.rating == 2)
		{
			label.text = "Poor Landing";
		}else if (jump.rating == 1)
		{
			label.text = "Bad Landing";
		}else if (jump.isWrongFlip)
		{
			label.text = "Wrong Landing";
		}else
		{
			label.text = string.Empty;
		}

		// With rating 0 this delay is -0.05 seconds; with rating 5 it is 0.2 seconds.
		tweenAlpha.delay = jump.rating/10f/2f - 0.05f;
		tweenAlpha.PlayForward();
		CancelInvoke("Rewind");
		Invoke("Rewind", 1);
	}
}
