/*
 * Shows one life indicator in arcade mode and hides it otherwise, refreshing on each onUpdateLives
 * event while enabled.
 */
using UnityEngine;

public class Life : MonoBehaviour
{
    public UISprite sprite;

    public UITweener tweener;

    public Animation animation;

    public int life = 1;

    private void OnEnable()
    {
        Player.onUpdateLives += UpdateLabel;

        // Sync once on enable so the display matches the current count without waiting for the
        // event.
        UpdateLabel();
    }

    private void OnDisable()
    {
        Player.onUpdateLives -= UpdateLabel;
    }

    void UpdateLabel()
    {
        if (GameManager.GetGameMode() == GameManager.GameMode.Arcade)
        {
            sprite.enabled = true;

            int lives = Player.instance.Lives();

            // Indices at or above the life count tween forward, lower ones reverse; e.g. life 2
            // with 2 lives also plays animation.
            if (life >= lives)
            {
                if (life == lives)
                {
                    animation.Play();
                }

                tweener.Play(true);
            }
            else
            {
                tweener.Play(false);
            }
        }
        else
        {
            sprite.enabled = false;
        }
    }
}
