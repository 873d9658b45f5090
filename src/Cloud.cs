/*
 * Keeps a cloud near the camera while the player moves by stepping it yMax units, and puts it back
 * at its start on each landed jump. FixedUpdate checks the cloud against a point ten units below
 * the camera when the player rises, or ten units above it otherwise, and calls Reposition once the
 * cloud passes that point.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{

    int yMax = 23;
    float maxY;
    float minY;
    public bool downClouds;
    Vector3 defaultPosition;


    void Start()
    {
        defaultPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
    }

    void OnEnable()
    {
        Player.onJumpLanded += OnJump;
    }

    void OnDisable()
    {
        Player.onJumpLanded -= OnJump;
    }

    void OnJump(JumpInfo jump)
    {
        OnGameOver();
    }

    void OnGameOver()
    {
        transform.localPosition = defaultPosition;
    }

    void Reposition()
    {
        // Acts only when the player's local height is above 15. For example, a cloud at 40 moves
        // to 63 while rising and to 17 otherwise, but a cloud at 30 stays put, since 7 is not
        // above 10.
        if (Player.instance.transform.localPosition.y > 15)
        {

            if (Player.instance.moveDirection.y > 1)
            {
                maxY = transform.localPosition.y;
                transform.SetLocalY(maxY + yMax);
            }
            else
            {
                maxY = transform.localPosition.y;
                maxY = maxY - yMax;
                if (maxY > 10)
                {
                    transform.SetLocalY(maxY);
                }
            }
        }
    }

    void FixedUpdate()
    {
        if (Player.instance.moveDirection.y > 1)
        {
            minY = GameCamera.instance.transform.localPosition.y - 10;
            if (transform.localPosition.y < minY)
            {
                Reposition();
            }
        }
        else
        {

            minY = GameCamera.instance.transform.localPosition.y + 10;
            if (transform.localPosition.y > minY)
            {
                Reposition();
            }
        }
    }

}
