using UnityEngine;

/// <summary>
/// Plays its clip on the AudioSource beside it while sound is on: when enabled, and again on
/// PlayAudio.
/// </summary>
public class PlayAudioClip : MonoBehaviour
{
	public AudioClip clip;

	protected virtual void OnEnable()
	{
		PlayAudio();
	}

	protected virtual void OnDisable()
	{
		audio.Stop();
	}

	public void PlayAudio()
	{
		PlayAudio(false);
	}

	/// <summary>
	/// A one-shot plays over what already plays; otherwise the clip starts again.
	/// </summary>
	public void PlayAudio(bool oneShot)
	{
		if (!GameManager.GetSound())
		{
			return;
		}
		if (oneShot)
		{
			audio.PlayOneShot(clip);
		}
		else
		{
			audio.Stop();
			audio.PlayClip(clip);
		}
	}
}
