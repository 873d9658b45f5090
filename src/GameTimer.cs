/*
 * Holds static game and start times of 60, plus clock display and countdown references.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
    public static int gameTime = 60;
    public static int startTime = 60;
    public UILabel labelClock;
    public UISprite spriteClock;
    public UITweener tweenTimeUp;
    public AudioClip countDown;
}
