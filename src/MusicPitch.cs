/*
 * Raises the music pitch as game time grows and puts it back to 1 on pause or game over. The pitch
 * is t/160 + 0.65, so t = 80 gives 1.15. It is applied only above 1, which happens once t passes
 * 56.
 */
using UnityEngine;

public class MusicPitch : MonoBehaviour {
	private float pitch;
	private AudioSource audioSource;

	private void Start () {
		if(audioSource == null) audioSource = GetComponent<AudioSource>();
		pitch = 0;
	}
	
	private void OnEnable() {
		GameManager.onGameTime += OnGameTime;
		GameManager.onGameOver += OnGamePause;
		GameManager.onGamePause += OnGamePause;
	}
	
	private void OnDisable() {
		GameManager.onGameTime -= OnGameTime;
		GameManager.onGameOver -= OnGamePause;
		GameManager.onGamePause -= OnGamePause;
	}

	private void OnGameTime(float t) {
		pitch = (t/160)+0.65f;
		// Values of 1 or below are never written, so early in a round the source keeps pitch 1
		// rather than slowing down. Nothing is written while paused either.
		if(!GameManager.IsPaused() && pitch > 1f) audioSource.pitch = pitch;
	}

	private void OnGamePause() {
		audioSource.pitch = 1f;
	}
}
