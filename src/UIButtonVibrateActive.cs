/*
 * Toggles vibration on click, not on press, and shows the sprite only while vibration is on.
 */
using UnityEngine;

public class UIButtonVibrateActive : MonoBehaviour {
	public UISprite sprite;

	private void OnEnable() {
		UpdateLabel();
	}

	private void OnClick() {
		GameManager.ToggleVibrate();
		UpdateLabel();
	}
	
	private void UpdateLabel() {
		bool state = GameManager.GetVibrate();
		if(state) {
			sprite.enabled = true;
		} else {
			sprite.enabled = false;
		}
	}
}
