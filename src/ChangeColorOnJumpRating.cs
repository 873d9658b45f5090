/*
 * Tints every listed sprite with one of five colours, chosen by the rating of each landed jump.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeColorOnJumpRating : MonoBehaviour {
    public List<UISprite> sprites;
    public Color color1;
    public Color color2;
    public Color color3;
    public Color color4;
    public Color color5;

    void OnEnable()
    {
        // A rating of zero matches no case below, so enabling leaves the sprites' current colours
        // untouched.
        OnRatingChanged(0);
        Player.onJumpLanded += OnJumpLanded;
    }

    void OnDisable()
    {
        Player.onJumpLanded -= OnJumpLanded;
    }

    void OnJumpLanded(JumpInfo jumpInfo)
    {
        OnRatingChanged(jumpInfo.rating);
    }

    void OnRatingChanged(int rating)
    {
        foreach (UISprite spr in sprites)
        {
            // Ratings outside one to five, such as zero or minus one, leave the colour as it was;
            // for example, a rating of 3 applies color3 to each sprite.
            switch (rating)
            {
                case 5:
                    spr.color = color5;
                    break;
                case 4:
                    spr.color = color4;
                    break;
                case 3:
                    spr.color = color3;
                    break;
                case 2:
                    spr.color = color2;
                    break;
                case 1:
                    spr.color = color1;
                    break;
            }
        }
    }
}
