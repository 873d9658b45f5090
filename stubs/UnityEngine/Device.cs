// Stand-in for the device: what it would show or sound outside the game's own screens (a clip
// starting, a URL opened, a vibration, a native prompt or share sheet, a service's own screen, an
// ad, quitting), printed as one line each and kept for the tests.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Device
	{
		public static TextWriter output = System.Console.Out;
		public static readonly List<string> lines = new List<string>();

		public static void Show(string line)
		{
			lines.Add(line);
			output.WriteLine(line);
		}
	}
}
