/*
 * Shows or hides a target panel through UITweenGameObject in response to one chosen trigger: a
 * click on this object, or one of GameManager's play, game-over, pause or resume events. The event
 * subscriptions exist only while the component is enabled, and the state flag decides between
 * showing and hiding.
 */
using UnityEngine;

public class UITweenGameObjectActivate : MonoBehaviour {

	public enum Action {
		OnClick = 0,
		OnGameOver = 1,
		OnGamePlay = 2,
		OnGamePause = 3,
		OnGameResume = 4,
	}
	
	public GameObject target;
	public Action action;

	public bool state = true;

	void OnEnable () {
		GameManager.onGameOver += OnGameOver;
		GameManager.onGamePlay += OnGamePlay;
		GameManager.onGamePause += OnGamePause;
		GameManager.onGameResume += OnGameResume;
	}
	void OnDisable () {
		GameManager.onGameOver -= OnGameOver;
		GameManager.onGamePlay -= OnGamePlay;
		GameManager.onGamePause -= OnGamePause;
		GameManager.onGameResume -= OnGameResume;
	}
	void OnGamePlay () {
		if (action == Action.OnGamePlay) {
			UpdateTarget();
		}
	}
	void OnGameOver () {
		if (action == Action.OnGameOver) {
			UpdateTarget();
		}
	}
	void OnGamePause () {
		if (action == Action.OnGamePause) {
			UpdateTarget();
		}
	}
	void OnGameResume () {
		if (action == Action.OnGameResume) {
			UpdateTarget();
		}
	}
	/// <summary>
	/// Called by NGUI's click message; ignored unless the chosen action is OnClick.
	/// </summary>
	void OnClick () {
		if (action == Action.OnClick) {
			UpdateTarget();
		}
	}
	void UpdateTarget () {
		if (state) {
			UITweenGameObject.instance.ShowGameObject(target);
		} else {
			UITweenGameObject.instance.HideGameObject(target);
		}
	}
}
