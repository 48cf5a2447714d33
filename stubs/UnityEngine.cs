// Stand-in for the Unity engine's UnityEngine namespace: only the members that gamemanager calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class MonoBehaviour { }

	public class GameObject { }

	public class TextAsset
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public static class Time
	{
		// The seconds of the current frame; the start sets it each frame.
		public static float deltaTime;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		// max is excluded.
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void Quit() => Environment.Exit(0);
	}

	// Kept in a plain file in the working directory, a "key=value" line each.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Load() => File.Exists(path)
			? File.ReadAllLines(path).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => Load().GetValueOrDefault(key);

		public static void SetInt(string key, int value)
		{
			var all = Load();
			all[key] = value;
			File.WriteAllLines(path, all.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
