// Stand-in for the NGUI plug-in: tweens, which run a factor from 0 to 1 (or back) over their
// duration after their delay, on real time unless told otherwise, and stop at the end.
using UnityEngine;

public abstract class UITweener : IgnoreTimeScale
{
	float factor;
	float amountPerDelta = 1f;
	float startTime;
	bool begun;

	public float delay;
	public float duration = 1f;
	public bool ignoreTimeScale = true;

	void Update()
	{
		float delta = ignoreTimeScale ? UpdateRealTimeDelta() : Time.deltaTime;
		float now = ignoreTimeScale ? realTime : Time.time;
		if (!begun)
		{
			begun = true;
			startTime = now + delay;
		}
		if (now < startTime)
			return;
		// Advances linearly in one pass and then disables itself, where NGUI's tweener also
		// applies its animation curve, loops or ping-pongs by its style, and calls its onFinished
		// delegates.
		factor += duration > 0f ? amountPerDelta * delta / duration : amountPerDelta;
		bool finished = amountPerDelta > 0f ? factor >= 1f : factor <= 0f;
		factor = Mathf.Clamp01(factor);
		Sample(factor, finished);
		if (finished)
			enabled = false;
	}

	public void Play(bool forward)
	{
		amountPerDelta = forward ? 1f : -1f;
		begun = false;
		UpdateRealTimeDelta();
		enabled = true;
	}

	public void PlayForward() { Play(true); }

	public void PlayReverse() { Play(false); }

	public void ResetToBeginning()
	{
		begun = false;
		factor = amountPerDelta < 0f ? 1f : 0f;
		Sample(factor, false);
	}

	public void Sample(float at, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(at), isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public static T Begin<T>(GameObject go, float duration) where T : UITweener, new()
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.factor = 0f;
		comp.Play(true);
		return comp;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.alpha = Mathf.Lerp(from, to, factor);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
			widget.color = Color.Lerp(from, to, factor);
	}
}
