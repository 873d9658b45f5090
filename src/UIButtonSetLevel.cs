/*
 * Makes the assigned level current when the button is pressed down; release does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UIButtonSetLevel : MonoBehaviour
{
	public Level level;

	public void OnPress(bool isDown)
	{
		if (isDown)
		{
			Level.current = level;
		}
	}
}
