/*
 * Sets the sibling UILabel to the current game mode's name each time it is enabled, falling back
 * to Freestyle when the mode is neither arcade nor timed.
 */
using UnityEngine;

public class UILabelGameMode : MonoBehaviour {

	void Start () {
	
	}
	void OnEnable () {
		UpdateLabel();
	}

	void UpdateLabel () {
		UILabel label = GetComponent<UILabel>();
		if (GameManager.IsGameModeArcade()) {
			label.text = "Arcade";
		} else if (GameManager.IsGameModeTimed()) {
			label.text = "Timed";
		} else {
			label.text = "Freestyle";
		}
	}
}
