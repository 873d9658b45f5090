/*
 * Toggles sound on the press-down, not the release, and shows the sprite only while sound is on.
 * The sprite is refreshed on enable.
 */
using UnityEngine;

public class UIButtonSoundActive : MonoBehaviour {
	public UISprite sprite;

	private void OnEnable() {
		UpdateLabel();
	}
	
	
	private void OnPress(bool press) {
		if(press) {
			GameManager.ToggleSound();
			UpdateLabel();
		}
	}
	
	private void UpdateLabel() {
		bool state = GameManager.GetSound();
		if(state) { 
			sprite.enabled = true;
		} else {
			sprite.enabled = false;
		}
	}	
}
