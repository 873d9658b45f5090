/*
 * Sets the sibling UISprite's image to match the current game mode whenever it is enabled,
 * checking arcade, then timed, then falling back to play.
 */
using UnityEngine;

public class UISpriteGameMode : MonoBehaviour {

	void Start () {
	
	}
	void OnEnable () {
		UpdateSprite();
	}
	
	void UpdateSprite () {
		UISprite sprite = GetComponent<UISprite>();
		if (GameManager.IsGameModeArcade()) {
			sprite.spriteName = "arcade";
		} else if (GameManager.IsGameModeTimed()) {
			sprite.spriteName = "time";
		} else {
			sprite.spriteName = "play";
		}
	}

}
