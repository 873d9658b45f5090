/*
 * Each frame sets the audio volume to the value read at Start while sound is on, and to 0
 * otherwise. This mutes the source without stopping it.
 */
using UnityEngine;

public class SoundSFX : MonoBehaviour{
	public float defaultVolume;
	private void Start () {
		if(audio) defaultVolume = audio.volume;
	}
	
	private void Update () {
		if(audio && GameManager.GetSound()) {
			audio.volume = defaultVolume;
		} else if(audio){
			audio.volume = 0;
		}
	}
}
