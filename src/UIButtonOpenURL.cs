/*
 * Opens androidURL through Application.OpenURL on click, but only while this component is enabled.
 */
using UnityEngine;

public class UIButtonOpenURL : MonoBehaviour
{
    // define these
    public string iosURL = "http://unity3d.com/";
    public string androidURL = "http://unity3d.com/";

    void Start()
    {
    }

    void OnClick()
    {
        if (enabled)
            Application.OpenURL(androidURL);
    }
}
