using UnityEngine;

public class UIButtonReset : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    void OnClick()
    {
    }
}
