/*
 * Shows the target only while the latest landed jump's rating reaches the configured threshold,
 * and hides it after weaker or unrated landings.
 */
using UnityEngine;

public class ActivateOnJumpRating : MonoBehaviour {
    public GameObject target;
    public int rating = 1;

    void OnEnable ()
    {
        // Starts hidden, because a rating of zero never passes the check below.
        OnRatingChanged(0);
        Player.onJumpLanded += OnJumpLanded;
    }

    void OnDisable ()
    {
        Player.onJumpLanded -= OnJumpLanded;
    }

    void OnJumpLanded(JumpInfo jumpInfo)
    {
        OnRatingChanged(jumpInfo.rating);
    }

    void OnRatingChanged(int r)
    {
        if (rating <= r && r> 0)
        {
            target.SetActive(true);
        }
        else
        {
            target.SetActive(false);
        }
    }
}
