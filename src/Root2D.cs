using UnityEngine;

/// <summary>
/// Controls the update order of dependent components in 2d games
/// </summary>
public class Root2D : MonoBehaviour
{
    /// <summary>
    /// All the Camera2D components
    /// </summary>
    public Camera2D[] cameras;

    /// <summary>
    /// All the Anchor2D components
    /// </summary>
    public Anchor2D[] anchors;

    void Start()
    {
        // Get & update the cameras
        cameras = GetComponentsInChildren<Camera2D>();
        // Cameras are set up before anchors are gathered, so anchors are positioned against
        // cameras that are already updated. Both searches include this object itself as well as
        // its children.
        foreach (Camera2D cam in cameras)
            cam.UpdateCamera();

        // Get & update the anchors
        anchors = GetComponentsInChildren<Anchor2D>();
        foreach (Anchor2D anchor in anchors)
            anchor.UpdateAnchor();
    }



    void Update()
    {
    }
}
