/*
 * Refreshes the label whenever GameManager raises its game-time event, subscribing only while
 * enabled.
 */
using UnityEngine;

public class UILabelGameTime : MonoBehaviour {
	
	public UILabel label;

	void OnEnable () {
		GameManager.onGameTime += UpdateLabel;
	}
	void OnDisable () {
		GameManager.onGameTime -= UpdateLabel;
	}
	void GameOver () {
		GameManager.GameOver();
	}

	void UpdateLabel (float t) {
		
		if (label == null) {
			label = GetComponent<UILabel>();
		}

		// The event's float argument is not used; the text is read from GameTimer.gameTime
		// instead.
		label.text = GameTimer.gameTime.ToString();

	}

}
