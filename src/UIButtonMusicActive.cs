/*
 * Toggles music on the press-down, not the release, and shows the sprite only while music is on.
 * The sprite is refreshed on enable.
 */
using UnityEngine;

public class UIButtonMusicActive : MonoBehaviour {
	public UISprite sprite;

	private void OnEnable() {
		UpdateLabel();
	}

	private void OnPress(bool press) {
		if(press) {
			GameManager.ToggleMusic();
			UpdateLabel();
		}
	}

	private void UpdateLabel() {
		bool state = GameManager.GetMusic();
		if(state) {
			sprite.enabled = true;
		} else {
			sprite.enabled = false;
		}
	}
}
