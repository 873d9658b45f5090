/*
 * Plays the inherited audio when a landed jump's rating falls between minRating and maxRating
 * inclusive.
 */
using UnityEngine;

public class PlayAudioOnPlayerLanded : PlayAudioClip {

    public int minRating = 0;
    public int maxRating = 5;


	override protected void OnEnable () {	

       Player.onJumpLanded += OnPlayerLanded;
	}
	
	override protected void OnDisable () {

        Player.onJumpLanded -= OnPlayerLanded;
	}

    void OnPlayerLanded(JumpInfo jumpInfo)
    {
        // A rating of -1 also plays when minRating is 1, even though it lies below the range.
        if (minRating == 1 && jumpInfo.rating == -1)
        {
            PlayAudio();
        }
        else if (minRating <= jumpInfo.rating && maxRating >= jumpInfo.rating)
        {
            PlayAudio();
        }
    }
}
