using UnityEngine;

/// <summary>
/// Puts its object at a corner, an edge or the centre of the camera's view, plus an offset.
/// </summary>
public class Anchor2D : MonoBehaviour
{
	public Camera targetCamera;
	public SmoothFollow.Anchor anchor = SmoothFollow.Anchor.Center;
	public Vector3 offset;

	public void UpdateAnchor()
	{
		Rect view = targetCamera.ViewableRect();
		int place = (int)anchor;
		// The places run left to right, then top to bottom, three a row.
		float x = view.x + view.width * (place % 3) / 2f;
		float y = view.y + view.height * (2 - place / 3) / 2f;
		transform.position = new Vector3(x, y, transform.position.z) + offset;
	}
}
