/*
 * Runs the GameManager call matching the chosen action when clicked. GameReset works only while
 * GameManager.testing is true, and does nothing otherwise.
 */
using UnityEngine;

public class UIButtonGameManager : MonoBehaviour {
	public enum Action {
		GameQuit,
		GamePlay,
		GamePause,
		GameResume,
		GameReset,
		GameRetry
	};

	public Action action = Action.GamePlay;

	private void OnClick() {
		if(action == Action.GamePlay) {
			GameManager.PlayGame();
		} else if(action == Action.GameQuit) {
			GameManager.Quit();
		} else if(action == Action.GamePause) {
			GameManager.Pause();
		} else if(action == Action.GameResume) {
			GameManager.Resume();
		} else if(action == Action.GameRetry) {
			GameManager.RetryGame();
		} else if(action == Action.GameReset && GameManager.testing) {
			GameManager.Reset();
		}
	}
}
