/*
 * Swaps a UI texture's main texture through the listed textures every speed seconds, and falls
 * back to this object's own UITexture when none is assigned.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChangeTextureAnimation : MonoBehaviour {

    public UITexture texture;

    int index = 0;

    public float speed = 0.2f;

    public List<Texture> textures = new List<Texture>();

    void ChangeSprite()
    {
        if (index > textures.Count - 1)
        {
            index = 0;
        }

        texture.mainTexture = textures[index];

        index++;
    }

    void Start()
    {
        if (texture == null)
        {
            texture = GetComponent<UITexture>();
        }

        if (texture)
        {
            // Repeats from time zero, so the first texture shows at once; nothing runs if no
            // texture component is found.
            InvokeRepeating("ChangeSprite", 0, speed);
        }
    }
}
