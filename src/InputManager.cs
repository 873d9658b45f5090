using UnityEngine;

/// <summary>
/// Each frame the pointer is down, puts it in world space and tells onHover; tells onRelease when
/// it is lifted.
/// </summary>
public class InputManager : MonoBehaviour
{
	public delegate void OnHoverHandler();
	public static event OnHoverHandler onHover;
	public delegate void OnReleaseHandler();
	public static event OnReleaseHandler onRelease;

	public static Vector3 cursorPosition;

	void Update()
	{
		if (Input.GetMouseButton(0))
		{
			cursorPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			if (onHover != null)
			{
				onHover();
			}
		}
		else if (Input.GetMouseButtonUp(0) && onRelease != null)
		{
			onRelease();
		}
	}
}
