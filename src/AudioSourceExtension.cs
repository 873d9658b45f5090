/*
 * Lets an AudioSource play a chosen or a random clip.
 */
using UnityEngine;

public static class AudioSourceExtension
{
	public static void PlayClip(this AudioSource source, AudioClip clip)
	{
		source.clip = clip;
		source.Play();
	}

	public static void PlayRandomClip(this AudioSource source, AudioClip[] clips)
	{
		// Integer Random.Range excludes its maximum, so the index stays inside the array.
		source.PlayClip(clips[Random.Range(0, clips.Length)]);
	}
}
