/*
 * Moves this object to the cursor position on each hover and pushes it far left on release.
 */
using UnityEngine;

public class InputCursor : MonoBehaviour
{
	void OnEnable()
	{
		InputManager.onHover += OnHover;
		InputManager.onRelease += OnRelease;
	}

	void OnDisable()
	{
		InputManager.onHover -= OnHover;
		InputManager.onRelease -= OnRelease;
	}

	void OnHover()
	{
		transform.SetX(InputManager.cursorPosition.x);
		transform.SetY(InputManager.cursorPosition.y);
	}

	void OnRelease()
	{
		// Only X changes; Y keeps its last hovered value.
		transform.SetX(-3000f);
	}
}
