using UnityEngine;

/// <summary>
/// Sizes the orthographic camera beside it to the screen, at pixelsPerUnit screen pixels a unit.
/// </summary>
public class Camera2D : MonoBehaviour
{
	public float pixelsPerUnit = 100f;

	public void UpdateCamera()
	{
		Camera cam = GetComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = Screen.height / 2f / pixelsPerUnit;
	}
}
