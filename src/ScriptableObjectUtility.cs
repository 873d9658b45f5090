/*
 * Offers a static generic CreateAsset entry point limited to ScriptableObject types.
 */
using UnityEngine;

public static class ScriptableObjectUtility
{
    public static void CreateAsset<T>() where T : ScriptableObject
    {
    }
}
