// Stand-in for the Unity engine: Time, Input, Screen and Application. Time is simulated frame by
// frame (scaled and real), the input comes from the host, the application is an Android one.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;
		internal static bool inFixedStep;

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 1f / 60f;
		/// <summary>
		/// This stays the frame's time inside FixedUpdate, where Unity gives Time.fixedTime
		/// instead.
		/// </summary>
		public static float time { get; private set; }
		public static float unscaledDeltaTime { get { return frameDelta; } }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }

		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta * timeScale; } }

		internal static void Advance(float seconds)
		{
			frameDelta = seconds;
			realtimeSinceStartup += seconds;
			time += seconds * timeScale;
			frameCount++;
		}

		internal static void Reset()
		{
			frameDelta = 0f;
			time = 0f;
			realtimeSinceStartup = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static bool pointerHeld, pointerNext, pointerWas;
		static Vector3 pointerPosition;

		public static Vector3 mousePosition { get { return pointerPosition; } }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButton(int button) { return button == 0 && pointerHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !pointerHeld && pointerWas; }

		internal static void Press(KeyCode key) { pressed.Add(key); }

		internal static void Pointer(Vector3 position, bool held)
		{
			pointerPosition = position;
			pointerNext = held;
		}

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			pointerWas = pointerHeld;
			pointerHeld = pointerNext;
		}

		internal static void Reset()
		{
			pressed.Clear();
			down.Clear();
			pointerHeld = pointerNext = pointerWas = false;
			pointerPosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 720 by 1280 here, where Unity reports the device's screen.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
		public static float dpi = 320f;
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public enum SystemLanguage { English, French, German, Italian, Spanish, Portuguese, Dutch, Russian, Japanese, Chinese, Korean, Unknown }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>The device's language and network, which the host may set.</summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) { Device.Show("Opens " + url); }

		public static void Quit()
		{
			Device.Show("The app quits.");
			Engine.quit = true;
		}
	}

	public static class Handheld
	{
		public static void Vibrate() { Device.Show("The device vibrates."); }
	}
}
