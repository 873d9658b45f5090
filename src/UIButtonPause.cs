/*
 * Pauses the game by setting Time.timeScale to zero when the button is pressed down.
 */
using UnityEngine;

public class UIButtonPause : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    void OnPress(bool isDown)
    {
        if (isDown)
            Time.timeScale = 0.0f;
    }
}
