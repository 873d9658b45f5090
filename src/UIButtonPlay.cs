/*
 * On click, starts or retries a game, but sends arcade players who are not signed in to the
 * sign-in screen.
 */
using UnityEngine;

public class UIButtonPlay : MonoBehaviour
{
    public GameManager.GameMode gameMode;

    public bool replay;

    public int level = 1;

    void OnClick()
    {
        if(!PlayGameServicesX.isSignedIn() && gameMode == GameManager.GameMode.Arcade)
        {
            UIManager.instance.ShowUI(UIManager.UI.SignIn);
            return;
        }

        // A replay ignores level and gameMode.
        if (replay)
        {
            GameManager.RetryGame();
        }
        else
        {
            GameManager.PlayGame(level, gameMode);
        }
    }
}
