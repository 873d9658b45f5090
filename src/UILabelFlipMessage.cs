/*
 * After a landing rated 1 or higher outside the Arcade level, shows the flip count and direction.
 * It fades the text in through tweenAlpha and fades it out one second later; other landings and
 * level loading clear the text.
 */
using UnityEngine;

public class UILabelFlipMessage : MonoBehaviour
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
		if (jump.rating >= 1 && Level.current.name != "Arcade")
		{
			if (jump.flips >= 1)
			{
				string _label = jump.flips.ToString();
				
				if (jump.isBackFlip)
				{
					_label += " Back flip";
				}else
				{
					_label += " Front flip";
				}
				
				if (jump.flips > 1)
				{
					_label += "s";
				}
				
				label.text = _label;
			}
			
			else
			{
				label.text = string.Empty;
			}
			
			
			label.enabled = true;
			// The delay grows with rating: 5 gives 5/10/2 - 0.05 = 0.2 seconds, and 1 gives 0.
			tweenAlpha.delay = jump.rating/10f/2f - 0.05f;
			tweenAlpha.Play(true);
			// Cancelling first restarts the one-second hide when landings come in quick
			// succession.
			CancelInvoke("Rewind");
			Invoke("Rewind", 1);
		}else
		{
			label.text = string.Empty;
		}
	}
}
