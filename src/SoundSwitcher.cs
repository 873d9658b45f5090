/*
 * Plays one configured clip through the scene object named "SoundManager" at the moment picked by
 * action. That moment can be start, click, level load, one of the game events, or any frame in
 * Update. Every trigger method checks action, so only the chosen trigger plays the clip. Volume
 * and loop are passed along to SoundManager.Play.
 */
using UnityEngine;

public class SoundSwitcher : MonoBehaviour{
	public enum Action{
		OnUpdate,
		OnStart,
		OnClick,
		OnGameOver,
		OnGameStart,
		OnGamePause,
		OnGameActive,
		OnGameResume,
		OnLevelWasLoaded	
	}

	private UILabel label;
	public Action action = Action.OnStart;
	public AudioClip audioClip;
	public bool loop = true;
	public float volume = 1.0f;
	private SoundManager soundManager;
	
	private void OnEnable() {
		GameManager.onGameOver += OnGameOver;
		GameManager.onGameStart += OnGameStart;
		GameManager.onGamePause += OnGamePause;	
		GameManager.onGameResume += OnGameResume;	
		GameManager.onGameActive += OnGameActive;	
	}
	
	private void OnDisable() {
		GameManager.onGameOver -= OnGameOver;
		GameManager.onGameStart -= OnGameStart;
		GameManager.onGamePause -= OnGamePause;
		GameManager.onGameResume -= OnGameResume;
		GameManager.onGameActive -= OnGameActive;
	}
	
	/// <summary>
	/// Plays only when the active state turns true.
	/// </summary>
	private void OnGameActive(bool state) {
		if(state) {
			if(action == Action.OnGameActive) {
				soundManager.Play(audioClip, volume, loop);
			}
		}
	}
	
	private void Start () {
		// The manager is found by object name, so the scene needs an object called "SoundManager"
		// with that component.
		if(soundManager == null) soundManager = GameObject.Find("SoundManager").GetComponent<SoundManager>();
		if(action == Action.OnStart) soundManager.Play(audioClip, volume, loop);
	}
	
	private void OnClick() {		
		if(action == Action.OnClick) soundManager.Play(audioClip, volume, loop);
	}

	private void OnLevelWasLoaded() {
		if(action == Action.OnLevelWasLoaded) soundManager.Play(audioClip, volume, loop);
	}
	
	private void OnGameOver() {
		if(action == Action.OnGameOver) soundManager.Play(audioClip, volume, loop);
	}
	
	private void OnGameStart() {
		if(action == Action.OnGameStart) soundManager.Play(audioClip, volume, loop);
	}

	private void OnGamePause() {
		if(action == Action.OnGamePause) soundManager.Play(audioClip, volume, loop);
	}

	private void OnGameResume() {
		if(action == Action.OnGameResume) soundManager.Play(audioClip, volume, loop);
	}
	
	private void Update() {

		// Calls Play on any frame where the manager's own audio source is not playing.
		if(action == Action.OnUpdate && !soundManager.audio.isPlaying) {
			soundManager.Play(audioClip, volume, loop);
		}
	}
}
