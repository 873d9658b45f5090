/*
 * Cycles a UI sprite through the names of the listed textures every speed seconds, and uses this
 * object's own sprite if none is assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeSpriteAnimation : MonoBehaviour {

    public UISprite sprite;

    int index = 0;

    public float speed = 0.2f;

    public List<Texture> textures = new List<Texture>();

	void ChangeSprite()
    {
        // With three textures, the shown index runs 0, 1, 2 and then wraps back to 0.
        if (index > textures.Count - 1)
        {
            index = 0;
        }

        sprite.spriteName = textures[index].name;

        index++;
    }

    void Start()
    {
        if (sprite == null)
        {
            sprite = GetComponent<UISprite>();
        }

        if (sprite)
        {
            InvokeRepeating("ChangeSprite", 0, speed);
        }
    }
}
