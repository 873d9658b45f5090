/*
 * Fetches the AudioSource on each click and plays a random clip from the list. An empty list plays
 * nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIButtonSFX : MonoBehaviour {
	public List<AudioClip> audioClips = new List<AudioClip>();
	private AudioSource audioSource;

	private void OnClick() {
		audioSource = GetComponent<AudioSource>();
		if(audioClips.Count > 0)audioSource.PlayRandomClip(audioClips.ToArray());
	}
}
