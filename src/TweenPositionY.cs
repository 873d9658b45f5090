/*
 * An NGUI tween that moves only the local y of its transform, interpolating from from to to by the
 * tween factor.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Tween/Position")]
public class TweenPositionY : UITweener
{
	public float from;
	public float to;

	Transform mTrans;

	public Transform cachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	public float positionY
	{
		get
		{
			return cachedTransform.localPosition.y;
		}
		set
		{
			cachedTransform.SetLocalY(value);
		}
	}

	protected override void OnUpdate (float factor, bool isFinished)
	{
		cachedTransform.SetLocalY(Mathf.Lerp(from, to, factor));
	}

	/// <summary>
	/// Starts from the current local y; a duration of zero or less jumps straight to pos and
	/// disables the tween.
	/// </summary>
	public static TweenPositionY Begin (GameObject go, float duration, float pos)
	{
		TweenPositionY comp = UITweener.Begin<TweenPositionY>(go, duration);
		comp.from = comp.positionY;
		comp.to = pos;

		if (duration <= 0f)
		{
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}
}
