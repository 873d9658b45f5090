/*
 * Each method replaces one position coordinate and keeps the other two, since a field of the
 * returned Vector3 can't be set in place.
 */
using UnityEngine;

public static class TransformExtension
{
	public static void SetX(this Transform transform, float x)
	{
		transform.position = new Vector3(x, transform.position.y, transform.position.z);
	}

	public static void SetY(this Transform transform, float y)
	{
		transform.position = new Vector3(transform.position.x, y, transform.position.z);
	}

	/// <summary>
	/// Works in the parent's space, while SetX and SetY work in world space.
	/// </summary>
	public static void SetLocalY(this Transform transform, float y)
	{
		transform.localPosition = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
	}
}
