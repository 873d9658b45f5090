/*
 * Holds two clips and plays any clip on this object's audio component, setting loop and volume
 * first. The one-argument Play uses volume 1 with no loop.
 */
using UnityEngine;

public class SoundGameOver : MonoBehaviour{
	public AudioClip LostSound;
	public AudioClip HighScoreSound;

	private void Start () { 
	
	}
	
	private void OnEnable() {
		GameManager.onGameOver += OnGameOver;
	}
	
	private void OnDisable() {
		GameManager.onGameOver -= OnGameOver;
	}

	private void OnGameOver() {
	}

	public void Play(AudioClip clip) {
		Play(clip, 1f, false);
	}

	public void Play(AudioClip clip, float volume, bool loop) {
		audio.loop = loop;
		audio.volume = volume;
		audio.PlayClip(clip);
	}
	
}
