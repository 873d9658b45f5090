// Stand-in for the NGUI plug-in: widgets (labels, sprites, textures) that hold what a screen
// shows, the UI root, and the sounds, language and time helpers. Nothing is drawn; a touch is the
// host's part: it sends OnClick, or OnPress(true) and OnPress(false), to the touched object.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public virtual Texture mainTexture { get; set; }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
}

public class UITexture : UIWidget { }

public class UIRoot : MonoBehaviour
{
	public int activeHeight = 1280;
}

/// <summary>
/// Gives the real time that passed since the last call, so that a script can run while the time
/// scale is zero.
/// </summary>
public class IgnoreTimeScale : MonoBehaviour
{
	float lastRealTime = -1f;

	public float realTime { get { return Time.realtimeSinceStartup; } }

	protected float UpdateRealTimeDelta()
	{
		float now = Time.realtimeSinceStartup;
		float delta = lastRealTime < 0f ? 0f : now - lastRealTime;
		lastRealTime = now;
		return delta;
	}
}

/// <summary>Forwards a click on its object to the delegate a script hands it.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null)
			onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public static class NGUITools
{
	public static float soundVolume = 1f;

	/// <summary>
	/// Plays the clip once, over what plays, on the AudioSource beside the listener (the main
	/// camera), added when it has none; a silent one is not heard.
	/// </summary>
	public static void PlaySound(AudioClip clip, float volume, float pitch)
	{
		volume *= soundVolume;
		Camera listener = Camera.main;
		if (clip == null || volume <= 0.01f || listener == null)
			return;
		AudioSource source = listener.GetComponent<AudioSource>();
		if (source == null)
			source = listener.gameObject.AddComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
	}
}

public class Localization
{
	static Localization current;

	public static Localization instance { get { return current ?? (current = new Localization()); } }

	public string currentLanguage = "English";
}

/// <summary>Centres one child of a scrolled list; the host calls CenterOn as a drag would end.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public System.Action<GameObject> onCenter;
	public System.Action onFinished;

	public GameObject centeredObject { get; private set; }

	public void CenterOn(Transform target)
	{
		centeredObject = target.gameObject;
		if (onCenter != null)
			onCenter(centeredObject);
		if (onFinished != null)
			onFinished();
	}
}
