/*
 * Plays a clip through the assigned AudioSource when the button is pressed down, if the SFX option
 * is on.
 */
using UnityEngine;

public class UIButtonPlaySound : MonoBehaviour {
	public AudioClip audioClip;
	public AudioSource audioSource;
	
	/// <summary>
	/// A release (isDown false) plays nothing, and with no AudioSource assigned the press stays
	/// silent.
	/// </summary>
	void OnPress (bool isDown)
	{
		if (audioSource != null && isDown && OptionManager.Get(OptionManager.Option.SFX))
		{
			audioSource.PlayClip(audioClip);
		}
	}
}
