// The start: does the engine's part. It builds the scene, runs the frames at 60 a second and turns
// typed lines into touches, printing after each line what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Seconds of frames run after a click, the back key, pause or resume, so that tweens and
	/// screen switches they start have time to play before the screen is printed; at 60 frames a
	/// second that is 36 frames.
	/// </summary>
	const float tap = 0.6f;

	public static void Main(string[] args)
	{
		// Both new threads and the current thread use the invariant culture, so the numbers that
		// string.Format prints in Screen use a dot, e.g. "Cursor: 1.5, 2.0", whatever the
		// machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		PlayerPrefs.UseFile(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.json");
		string log = Environment.GetEnvironmentVariable("EXAMPLE_LOG");
		// Debug output is redirected only when EXAMPLE_LOG is set and non-empty; AutoFlush pushes
		// each line to the file as soon as it is written.
		if (!string.IsNullOrEmpty(log))
			UnityEngine.Debug.output = new StreamWriter(log) { AutoFlush = true };

		Scene.Build();
		// Runs 1.2 seconds of frames, about 72, before the first print, so the opening screen has
		// settled.
		Engine.Run(1.2f);
		Console.WriteLine(Screen());

		string line;
		// Stops on a quit or at the end of input; quit is tested before reading, so no line is
		// taken after the game quits.
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			// Blank lines and lines starting with # are skipped without an echo, so a script of
			// commands can carry notes.
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			// Each command is echoed before its complaint, if any, and the new screen, so a
			// transcript reads command, reply, screen.
			Console.WriteLine("> " + line);
			string said = Do(line);
			if (said != null)
				Console.WriteLine(said);
			if (!Engine.quit)
				Console.WriteLine(Screen());
		}
	}

	/// <summary>Carries out one typed line; answers what to say when it could not.</summary>
	public static string Do(string line)
	{
		// Main passes only trimmed, non-empty lines, so words holds at least one entry;
		// RemoveEmptyEntries lets several spaces separate words.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words[0].ToLowerInvariant();
		// The rest is rejoined with single spaces and keeps its case, because Find matches names
		// exactly: "click  Play  Now" looks for "Play Now".
		string rest = words.Length > 1 ? string.Join(" ", words.Skip(1)) : string.Empty;
		switch (verb)
		{
			case "click":
			case "press":
			case "release":
				return Touch(verb, rest);
			case "key":
				// The key name is compared in lower case, so Escape and ESCAPE both work; any
				// other key gets this hint.
				if (rest.ToLowerInvariant() != "escape")
					return "Only the back key: key escape";
				Engine.PressKey(KeyCode.Escape);
				Engine.Run(tap);
				return null;
			case "wait":
				float seconds;
				// With NumberStyles.Float and the invariant culture, "wait 1.5" parses and "wait
				// 1,5" is refused.
				if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					return "wait takes seconds, e.g. wait 1.5";
				Engine.Run(seconds);
				return null;
			case "pause":
			case "resume":
				Engine.ApplicationPause(verb == "pause");
				Engine.Run(tap);
				return null;
			case "offline":
			case "online":
				Application.internetReachability = verb == "offline" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				Engine.Frame();
				return null;
			case "touch":
				float x, y;
				// Exactly two numbers must follow the verb, so words has three entries; "touch 360
				// 640" presses at x 360, y 640 pixels.
				if (words.Length != 3 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
					return "touch takes a screen position in pixels, e.g. touch 360 640";
				// The pointer stays down until an untouch line, so touch, wait and untouch make a
				// held press.
				Engine.PointerDown(new Vector3(x, y, 0f));
				Engine.Frame();
				return null;
			case "untouch":
				Engine.PointerUp();
				Engine.Frame();
				return null;
			case "center":
				GameObject child = Find(rest);
				// The list is the parent of the named object: "center Flippy" finds Flippy under
				// Characters in the options screen and uses that parent's UICenterOnChild; an
				// object at the root, or whose parent has none, gets the complaint.
				UICenterOnChild center = child == null || child.transform.parent == null ? null : child.transform.parent.GetComponent<UICenterOnChild>();
				if (center == null)
					return "No list holds " + rest + " on the screen.";
				center.CenterOn(child.transform);
				Engine.Frame();
				return null;
			default:
				return "Lines: click NAME, press NAME, release NAME, key escape, wait SECONDS, pause, resume, offline, online, touch X Y, untouch, center NAME";
		}
	}

	/// <summary>A touch on the named object, sent as NGUI sends it.</summary>
	static string Touch(string verb, string name)
	{
		GameObject target = Find(name);
		if (target == null)
			return "No " + name + " on the screen.";
		// Only a collider that exists and is disabled blocks the touch; an object with no collider
		// still receives the messages.
		Collider collider = target.GetComponent<Collider>();
		if (collider != null && !collider.enabled)
			return name + " can't be touched yet.";
		// click sends OnPress(true), OnPress(false), OnClick; press sends only OnPress(true);
		// release sends OnPress(false) then OnClick. A press followed later by a release thus
		// equals one click split in two.
		if (verb != "release")
			target.SendMessage("OnPress", true);
		if (verb != "press")
		{
			target.SendMessage("OnPress", false);
			target.SendMessage("OnClick");
		}
		// A click runs tap seconds; press and release run a single frame and leave further waiting
		// to the next line.
		if (verb == "click")
			Engine.Run(tap);
		else
			Engine.Frame();
		return null;
	}

	/// <summary>
	/// Among objects sharing a name, the first match is kept unless a later one has a collider,
	/// which then replaces it; so a button beats a label of the same name, in the order
	/// FindObjectsOfType returns them.
	/// </summary>
	static GameObject Find(string name)
	{
		GameObject found = null;
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
			if (t.name == name && (found == null || t.GetComponent<Collider>() != null))
				found = t.gameObject;
		return found;
	}

	/// <summary>The active screens, each with its shown labels, sprites and buttons.</summary>
	public static string Screen()
	{
		StringBuilder text = new StringBuilder();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform>())
		{
			// Only Menu-tagged transforms start a block. If such a transform is inactive in the
			// hierarchy, Collect adds nothing and the block is its bracketed name alone.
			if (t.tag != "Menu")
				continue;
			List<string> labels = new List<string>(), shows = new List<string>(), buttons = new List<string>();
			Collect(t, labels, shows, buttons);
			// TrimEnd drops the space left after the name when there are no labels, giving
			// "[Options]".
			text.AppendLine(("[" + t.name + "] " + string.Join(" | ", labels)).TrimEnd());
			if (shows.Count > 0)
				text.AppendLine("    shows: " + string.Join(" ", shows));
			if (buttons.Count > 0)
				text.AppendLine("    buttons: " + string.Join(" ", buttons));
		}
		// The cursor is printed only inside the camera's viewable rect, widened by 0.01 on each
		// side; Scene starts it at x -3000, so it stays out of the print until moved.
		Rect view = Camera.main.ViewableRect();
		Vector3 cursor = UnityEngine.Object.FindObjectOfType<InputCursor>().transform.position;
		if (cursor.x >= view.x - 0.01f && cursor.x <= view.x + view.width + 0.01f
			&& cursor.y >= view.y - 0.01f && cursor.y <= view.y + view.height + 0.01f)
			text.AppendLine(string.Format("Cursor: {0:F1}, {1:F1}", cursor.x, cursor.y));
		if (GameManager.IsGameActive())
		{
			Transform player = Player.instance.transform;
			// The z angle is printed unsigned and named by its sign: 30 prints as "turned 30°
			// back", -30 as "turned 30° front".
			float turn = player.localEulerAngles.z;
			text.AppendLine(string.Format("Player: {0}m {1}, turned {2:F0}° {3}{4}{5}",
				Player.instance.Height(), Player.instance.moveDirection.y > 0f ? "rising" : "falling",
				Mathf.Abs(turn), turn >= 0f ? "back" : "front",
				GameManager.IsPaused() ? " (paused)" : string.Empty,
				AdManager.isBannerShowing ? " | banner ad showing" : string.Empty));
		}
		return text.ToString().TrimEnd();
	}

	/// <summary>
	/// Walks depth first, parent before children, and returns at the first inactive object, so
	/// nothing under a hidden object is listed. A label counts only when enabled, above 0.01 alpha
	/// and non-empty; a uGUI Text only when non-empty; a sprite when enabled and at least half
	/// opaque; any collider makes a button, even a disabled one, which Touch then refuses.
	/// </summary>
	static void Collect(Transform t, List<string> labels, List<string> shows, List<string> buttons)
	{
		if (!t.gameObject.activeInHierarchy)
			return;
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && label.enabled && label.alpha > 0.01f && label.text.Length > 0)
			labels.Add(t.name + ": " + label.text);
		UnityEngine.UI.Text uiText = t.GetComponent<UnityEngine.UI.Text>();
		if (uiText != null && uiText.text.Length > 0)
			labels.Add(t.name + ": " + uiText.text);
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null && sprite.enabled && sprite.alpha >= 0.5f)
			shows.Add(t.name + (sprite.spriteName.Length > 0 ? "(" + sprite.spriteName + ")" : string.Empty));
		UITexture texture = t.GetComponent<UITexture>();
		if (texture != null && texture.enabled && texture.mainTexture != null)
			shows.Add(t.name + "(" + texture.mainTexture.name + ")");
		Animation animation = t.GetComponent<Animation>();
		if (animation != null && animation.isPlaying)
			shows.Add(t.name + " animating");
		if (t.GetComponent<Collider>() != null)
			buttons.Add(t.name);
		foreach (Transform child in t)
			Collect(child, labels, shows, buttons);
	}
}
