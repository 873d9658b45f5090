/*
 * Adds a GameObject extension that fetches a MonoBehaviour component and logs an error naming the
 * object when none is attached.
 */
using UnityEngine;

public static class MonoBehaviourExtension {
    public static T GetSafeComponent<T>(this GameObject obj) where T : MonoBehaviour {
           var component = obj.GetComponent<T>();
        if (component == null) {
            Debug.LogError ("Expected to find component of type " 
                           + typeof(T) + " but found none", obj);
        }
        // A missing component is still returned, so callers must handle the null result.
        return component;
    }
}
