/*
 * Forwards each press and release of this button to Player.Flip with the configured direction.
 */
using UnityEngine;

public class UIButtonFlip : MonoBehaviour
{
	public Player.FlipDirection flipDirection;

	void OnPress(bool press)
	{
		Player.instance.Flip(flipDirection, press);
	}
}
