/*
 * Shows a "+points" message on each scoring jump by playing an alpha tween forward, then rewinding
 * it one second later; it listens to Player.onJump only while enabled.
 */
using UnityEngine;

public class UILabelPointsMessage : MonoBehaviour {
	
	public UILabel label;
	public TweenAlpha tweenAlpha;
	
	void OnEnable () {
		Player.onJump += OnJump;
		tweenAlpha.Play(false);
	}
	void OnDisable () {
		Player.onJump -= OnJump;
	}
	void Rewind () {
		tweenAlpha.Play(false);
	}
	void OnJump (JumpInfo jump) {
		
		if (label != null && jump.points >= 1) {
			string points = "+" + jump.points.ToString();
			label.text = points;
		}

		if (jump.points >= 1) {
			// The delay grows with the jump rating: a rating of 4 gives 4 / 10 / 2 - 0.05 = 0.15
			// seconds.
			tweenAlpha.delay = (jump.rating / 10f) / 2f - 0.05f;
			tweenAlpha.Play(true);

			// Cancelling first leaves only one pending rewind, so back-to-back jumps keep the
			// message up for one second after the last.
			CancelInvoke("Rewind");
			Invoke("Rewind",1);
		}

		
	}
	

}
