// Stand-in for the Unity engine: Debug writes the log to a writer the host chooses (none by
// default); PlayerPrefs keeps saved values, in a file when the host names one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Debug
	{
		public static TextWriter output = TextWriter.Null;
		public static bool isDebugBuild = false;

		public static void Log(object message) { output.WriteLine(message); }
		public static void LogError(object message) { output.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception exception) { output.WriteLine("Exception: " + exception); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		/// <summary>Keeps the values in this file from now on, reading what it holds.</summary>
		public static void UseFile(string path)
		{
			file = path;
			values = File.Exists(path)
				? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
				: new Dictionary<string, string>();
		}

		static void Set(string key, string value)
		{
			values[key] = value;
			Save();
		}

		public static void SetInt(string key, int value) { Set(key, "i" + value); }
		public static void SetString(string key, string value) { Set(key, "s" + value); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out string v) && v[0] == 'i' ? int.Parse(v.Substring(1)) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out string v) && v[0] == 's' ? v.Substring(1) : defaultValue;
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }

		public static void DeleteKey(string key)
		{
			if (values.Remove(key))
				Save();
		}

		public static void DeleteAll()
		{
			values.Clear();
			Save();
		}

		public static void Save()
		{
			if (file != null)
				File.WriteAllText(file, JsonSerializer.Serialize(values));
		}
	}
}
