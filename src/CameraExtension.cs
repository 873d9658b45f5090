/*
 * Returns the world-space rectangle the camera shows across the whole screen: its origin is the
 * world point under the screen's bottom-left corner, and its size is the span to the top-right
 * corner.
 */
using UnityEngine;

public static class CameraExtension
{
	public static Rect ViewableRect(this Camera camera)
	{
		Vector3 screenLowerLeft = new Vector3(0, 0, 0);
		float viewNegativeX = camera.ScreenToWorldPoint(screenLowerLeft).x;
		float viewNegativeY = camera.ScreenToWorldPoint(screenLowerLeft).y;
		
		Vector3 screenHigherRight = new Vector3(Screen.width, Screen.height, 0);
		float viewHeight = camera.ScreenToWorldPoint(screenHigherRight).y;
		float viewWidth = camera.ScreenToWorldPoint(screenHigherRight).x;
		// Width is right minus left: with left at -5 and right at 5, the width is 5 + 5 = 10.
		float viewPositiveX = viewWidth + (viewNegativeX * -1);
		float viewPositiveY = viewHeight + (viewNegativeY * -1);
		
		
		Rect viewableRect = new Rect(viewNegativeX,viewNegativeY, viewPositiveX, viewPositiveY);
		return viewableRect;
	}
}
