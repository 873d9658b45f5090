/*
 * Central game audio. Music and ambience start or stop with the music and sound settings. Game
 * events set the music volume to 0.5 during play and 0.8 when paused or over. Player jumps and
 * flips play one-shot clips through NGUITools. The flip clip is picked at random on Start, on play
 * and after every jump, so all flips within one jump share a clip.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	public AudioSource sfx;
	public AudioSource music;
	public AudioSource atmos;
	public AudioClip clipAtmos;
	public AudioClip clipMusic;
	public List<AudioClip> clipsYeeHa;
	public List<AudioClip> clipsFlips;
	public List<AudioClip> clipsApplause;
	public AudioClip clipBounce;
	public AudioClip clipApplause;
	public AudioClip clipAchievement;
	private AudioClip clipFlip;

	private void Start() {
		UpdateSound();
		clipFlip = RandomClip(clipsFlips);
	}

	private void OnEnable() {
		GameManager.onGamePlay += OnGamePlay;
		GameManager.onGameResume += OnGameResume;
		GameManager.onGamePause += OnGamePause;
		GameManager.onGameOver += OnGameOver;
		GameManager.onEnableMusic += OnEnableMusic;
		GameManager.onEnableSound += OnEnableSound;
		Player.onJump += OnJump;
		Player.onFlip += OnFlip;
		PlayGameAchievements.onAchievement += OnUnlockAchievement;
		// Applies the current settings at once, because the toggle events only report later
		// changes.
		OnEnableMusic(GameManager.GetMusic());
		OnEnableSound(GameManager.GetSound());
	}

	private void OnUnlockAchievement(string id, bool newly) {
		if(newly) {
			NGUITools.PlaySound(clipAchievement, 0.6f, 1f);
		}
	}

	private void OnEnableMusic(bool enable) {
		// Both checks keep a source from restarting if it is already playing, or stopping if it is
		// already silent.
		if(enable && !music.isPlaying) {
			music.PlayClip(clipMusic);
		} else if(!enable && music.isPlaying){
			music.Stop();
		}
	}

	private void OnEnableSound(bool enable) {
		if(enable && !atmos.isPlaying) {
			atmos.PlayClip(clipAtmos);
		} else if(!enable && atmos.isPlaying){
			atmos.Stop();
		}
	}
	
	private void OnDisable() {
		GameManager.onGamePlay -= OnGamePlay;
		GameManager.onGameResume -= OnGameResume;
		GameManager.onGamePause -= OnGamePause;
		GameManager.onGameOver -= OnGameOver;
		GameManager.onEnableMusic -= OnEnableMusic;
		GameManager.onEnableSound -= OnEnableSound;
		Player.onJump -= OnJump;
		Player.onFlip -= OnFlip;
		PlayGameAchievements.onAchievement -= OnUnlockAchievement;
	}

	/// <summary>
	/// Random.Range with int bounds excludes the maximum, so the index runs from 0 to Count-1. The
	/// list must not be empty.
	/// </summary>
	private AudioClip RandomClip(List<AudioClip> clips) {
		return clips[Random.Range(0,clips.Count)];
	}
	
	private void OnFlip(int flips) {
		NGUITools.PlaySound(clipFlip, 0.7f, 1f);
	}
	
	private void OnGameResume() {
		music.volume = 0.5f;
	}
	
	private void OnGamePlay() {
		music.volume = 0.5f;
		clipFlip = RandomClip(clipsFlips);
	}

	private void OnGamePause() {
		music.volume = 0.8f;
	}

	private void OnGameOver() {
		music.volume = 0.8f;
	}
	
	private void PlayRandom(List<AudioClip> clips, float volume, float pitch) {
		int random = Random.Range(0,clips.Count);
		NGUITools.PlaySound(clips[random], volume, pitch);
	}
	
	private void OnJump(JumpInfo jumpInfo) {
		// A perfect rating of 5 always adds applause.
		if(jumpInfo.rating == 5) {
			PlayRandom(clipsApplause, 1f, 1f);
		}
		// There is a one-in-three roll for a yee-ha. For example, rating 4 with score 80 and 12
		// points passes the second branch.
		if(Random.Range(0,3) == 0) {
			if(GameManager.instance.Score() <=50 && jumpInfo.rating >= 3) {
				PlayRandom(clipsYeeHa, 0.9f, 1f);
			} else if(jumpInfo.points >= 10 && jumpInfo.rating >= 4) {
				PlayRandom(clipsYeeHa, 0.9f, 1f);
			}
		}
		// A rating of 0 plays no bounce.
		if(jumpInfo.rating != 0) {
			NGUITools.PlaySound(clipBounce, 0.9f, 1f);
		}
		clipFlip = RandomClip(clipsFlips);
	}

	public void UpdateSound() {
	}

	/// <summary>
	/// When the clip is already assigned, playback is not restarted, though loop and volume are
	/// still updated.
	/// </summary>
	public void Play(AudioClip clip, float volume, bool loop) {
		audio.loop = loop;
		audio.volume = volume;
		if(audio.clip != clip) audio.PlayClip(clip);
	}
	
}
