// Stand-in for the Unity engine: the player loop. It runs the scripts as the engine would,
// plainly: Awake and OnEnable as objects come alive, Start before the first Update, FixedUpdate
// on a fixed step of scaled time, Update, Invoke, coroutines, LateUpdate. For the host (the
// example and the tests) it offers only what they need: load and unload the scene, step frames,
// press a key, press and release the pointer, pause the application.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public string method;
			public float time;
			public float repeat;
		}

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool loading;
		static float fixedTime;

		/// <summary>Seconds of a frame: 60 frames a second.</summary>
		public static float frameTime = 1f / 60f;

		/// <summary>True once the game called Application.Quit.</summary>
		public static bool quit;

		/// <summary>Tests set this so that an exception in a script fails them instead of being logged.</summary>
		public static bool throwExceptions;

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static List<GameObject> Objects()
		{
			return objects.FindAll(o => !o.destroyed);
		}

		internal static bool Awoken(Component c) { return c.awoken; }

		/// <summary>
		/// Builds the scene: objects and components made inside build come alive together once it
		/// returns, with the fields the build set, as a scene file would load.
		/// </summary>
		public static void Load(Action build)
		{
			loading = true;
			try
			{
				build();
			}
			finally
			{
				loading = false;
			}
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					Wake(go, false);
		}

		/// <summary>Destroys every object of the scene and starts time, input and the time scale again.</summary>
		public static void Unload()
		{
			foreach (GameObject go in Objects())
				if (go.transform.parent == null)
					DestroyGameObject(go);
			objects.Clear();
			Time.Reset();
			Input.Reset();
			quit = false;
			fixedTime = 0f;
		}

		internal static void Added(Component c)
		{
			if (!loading && c.gameObject.activeInHierarchy)
				Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.destroyed)
				return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled && !c.destroyed && c.gameObject.activeInHierarchy)
				Call(c, "OnEnable");
		}

		static void Wake(GameObject go, bool recurse)
		{
			foreach (Component c in go.components.ToArray())
				if (!c.awoken)
					Wake(c);
			if (recurse)
				foreach (Transform child in go.transform)
					if (child.gameObject.activeInHierarchy)
						Wake(child.gameObject, true);
		}

		internal static void Activated(GameObject go)
		{
			if (loading)
				return;
			foreach (Component c in go.components.ToArray())
				Wake(c);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeInHierarchy)
					Activated(child.gameObject);
		}

		internal static void Deactivating(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is Behaviour b && b.enabled && c.awoken)
					Call(c, "OnDisable");
				if (c is MonoBehaviour m)
					m.coroutines.Clear();
			}
			foreach (Transform child in go.transform)
				Deactivating(child.gameObject);
		}

		internal static void DestroyGameObject(GameObject go)
		{
			if (go.destroyed)
				return;
			Deactivating(go);
			foreach (Transform child in go.transform)
				DestroyGameObject(child.gameObject);
			foreach (Component c in go.components)
				c.destroyed = true;
			go.destroyed = true;
		}

		static MethodInfo Find(Type type, string name, int count)
		{
			var key = (type, name, count);
			if (methods.TryGetValue(key, out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == count)
					{
						found = m;
						break;
					}
			methods[key] = found;
			return found;
		}

		/// <summary>
		/// Calls a message on a component by name, the most derived declaration first; with an
		/// argument, a method that takes none is called too. Answers whether one was found.
		/// </summary>
		internal static bool Call(Component c, string name, object[] args = null, bool optionalArg = false)
		{
			args = args ?? new object[0];
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null && optionalArg)
			{
				m = Find(c.GetType(), name, 0);
				args = new object[0];
			}
			if (m == null)
				return false;
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				if (throwExceptions)
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				Debug.LogException(e.InnerException);
				Console.Error.WriteLine(e.InnerException);
			}
			return true;
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour m && m.enabled && m.awoken && !m.destroyed)
							live.Add(m);
			return live;
		}

		static void Each(string message)
		{
			foreach (MonoBehaviour m in Live())
				if (!m.destroyed && m.enabled && m.gameObject.activeInHierarchy)
					Call(m, message);
		}

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			Time.Advance(frameTime);
			Input.NextFrame();

			foreach (MonoBehaviour m in Live())
				if (!m.started && !m.destroyed && m.enabled)
				{
					m.started = true;
					Call(m, "Start");
				}

			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime - 0.00001f)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				Each("FixedUpdate");
				Time.inFixedStep = false;
			}

			Each("Update");

			foreach (GameObject go in Objects())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour m && !m.destroyed)
						RunInvocations(m);

			foreach (MonoBehaviour m in Live())
				foreach (Coroutine co in m.coroutines.ToArray())
					if (co.resumeTime <= Time.time && m.coroutines.Contains(co))
						Advance(m, co);

			Each("LateUpdate");
		}

		/// <summary>Runs frames for the given seconds of real time.</summary>
		public static void Run(float seconds)
		{
			int frames = Mathf.RoundToInt(seconds / frameTime);
			for (int i = 0; i < frames && !quit; i++)
				Frame();
		}

		static void RunInvocations(MonoBehaviour m)
		{
			foreach (Invocation i in m.invocations.ToArray())
			{
				if (i.time > Time.time + 0.00001f || !m.invocations.Contains(i))
					continue;
				if (i.repeat > 0f)
					i.time += i.repeat;
				else
					m.invocations.Remove(i);
				Call(m, i.method);
			}
		}

		internal static void Advance(MonoBehaviour m, Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				if (throwExceptions)
					throw;
				Debug.LogException(e);
				Console.Error.WriteLine(e);
				more = false;
			}
			if (!more)
			{
				m.coroutines.Remove(co);
				return;
			}
			co.resumeTime = Time.time + 0.00001f;
		}

		/// <summary>The back key or another key goes down for the next frame.</summary>
		public static void PressKey(KeyCode key) { Input.Press(key); }

		/// <summary>The pointer (a finger) goes down at a screen position, in pixels.</summary>
		public static void PointerDown(Vector3 screenPosition) { Input.Pointer(screenPosition, true); }

		/// <summary>The pointer is lifted.</summary>
		public static void PointerUp() { Input.Pointer(Input.mousePosition, false); }

		/// <summary>The application goes to the background (true) or comes back (false).</summary>
		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour m in Live())
				Call(m, "OnApplicationPause", new object[] { paused });
		}
	}
}
