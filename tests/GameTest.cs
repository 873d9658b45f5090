using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays on the example's scene, built anew, with nothing saved, signed out, online and
/// a fixed random seed; the scene is unloaded after it, and what was left on the static events is
/// dropped, as a new start of the app would.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.throwExceptions = true;
		Device.output = TextWriter.Null;
		Device.lines.Clear();
		PlayerPrefs.DeleteAll();
		PlayGameServices.ResetForTest();
		GoogleIAB.ResetForTest();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		UnityEngine.Random.InitState(1);
		GameManager.testing = false;
		Scene.Build();
		Engine.Run(1.2f);
	}

	public void Dispose()
	{
		Engine.Unload();
		foreach (Assembly assembly in new[] { typeof(GameManager).Assembly, typeof(Engine).Assembly })
			foreach (Type type in assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (typeof(Delegate).IsAssignableFrom(field.FieldType) && !field.IsInitOnly && !field.IsLiteral)
						field.SetValue(null, null);
	}

	/// <summary>A typed line of the example: click NAME, press NAME, wait SECONDS...</summary>
	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Null(Program.Do(line));
	}

	protected static string Screen() { return Program.Screen(); }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static string Text(string name) { return Find(name).GetComponent<UILabel>().text; }

	protected static bool Shown(string name) { return Find(name) != null; }

	/// <summary>Plays until the player next lands, or for at most the seconds given.</summary>
	protected static JumpInfo NextLanding(float seconds = 4f)
	{
		JumpInfo landed = null;
		Player.OnJumpLandedHandler handler = jump => landed = jump;
		Player.onJumpLanded += handler;
		for (int i = 0; landed == null && i < seconds * 60; i++)
			Engine.Frame();
		Player.onJumpLanded -= handler;
		return landed;
	}
}
