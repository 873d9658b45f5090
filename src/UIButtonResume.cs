using UnityEngine;

public class UIButtonResume : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    void OnClick()
    {
        // Sets the time scale to 1, not to whatever value it had before the pause.
        Time.timeScale = 1.0f;
    }
}
