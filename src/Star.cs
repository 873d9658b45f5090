/*
 * Lights a star when a jump's rating reaches its threshold, by playing its animation and fading it
 * in. With rating 3, a jump rated 4 lights it and a jump rated 2 does not.
 */
using UnityEngine;

public class Star : MonoBehaviour {
	public  UISprite	sprite;
	public  TweenAlpha	tweenAlpha;
	public  int			rating = 1;
	
	private void Start () {
	}
	
	private void OnEnable() {
		Rewind();
		Player.onJump += OnJump;
	}
	
	private void OnDisable() {
		Player.onJump -= OnJump;
	}
	
	private void Rewind() {
		tweenAlpha.Play(false);
	}
	
	private void OnJump(JumpInfo jump) {
		if(jump.rating >= rating) {
			animation.Play();
			tweenAlpha.Play(true);
		}
		
		// Every jump, lit or not, restarts a one-second timer that fades the star back out.
		CancelInvoke ("Rewind");
		Invoke("Rewind", 1f);
	}
}
