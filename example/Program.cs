// The start: plays the engine's part. It builds the scene around gamemanager and calls Start, then
// reads standard input a line at a time, runs a frame and shows what is on screen.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	// A frame of a wait lasts 1/8 s, so that whole seconds count down to exactly 0.
	const float frame = 0.125f;

	public static gamemanager Scene()
	{
		var game = new gamemanager();
		foreach (var field in typeof(gamemanager).GetFields())
		{
			// The engine's serializer gives public strings "" rather than null.
			if (field.FieldType == typeof(string)) field.SetValue(game, "");
			if (field.FieldType == typeof(Text)) field.SetValue(game, new Text());
			if (field.FieldType == typeof(InputField)) field.SetValue(game, new InputField());
		}
		game.theTween = Enumerable.Range(0, 19).Select(i => new EasyTween()).ToArray();
		game.textFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "words.txt")));
		Send(game, "Start", BindingFlags.NonPublic);
		return game;
	}

	// "chill WORD" or "arcade WORD" types a word and ends the edit; "wait SECONDS" lets the clock run;
	// any other line presses the button of that name.
	public static void Step(gamemanager game, string line)
	{
		var words = line.Split(' ', 2);
		int frames = 1;
		Time.deltaTime = 0;
		if (words[0] == "wait")
		{
			frames = int.Parse(words[1]) * 8;
			Time.deltaTime = frame;
		}
		else if (words[0] == "chill" || words[0] == "arcade")
		{
			(words[0] == "chill" ? game.requiredword : game.requiredword1).text = words[1];
			Send(game, "checkword", BindingFlags.Public);
		}
		else Send(game, line, BindingFlags.Public);
		for (int i = 0; i < frames; i++) Send(game, "Update", BindingFlags.NonPublic);
	}

	public static string Screen(gamemanager game) => string.Join(" | ", typeof(gamemanager).GetFields()
		.Select(field => field.GetValue(game) switch { Text text => field.Name + ": " + text.text, InputField input => field.Name + ": " + input.text, _ => null })
		.Where(shown => shown != null))
		+ "\nopen panels: " + string.Join(" ", Enumerable.Range(0, 19).Where(i => game.theTween[i].isOpen));

	static void Send(gamemanager game, string method, BindingFlags access) =>
		typeof(gamemanager).GetMethod(method, BindingFlags.Instance | BindingFlags.DeclaredOnly | access)?.Invoke(game, null);

	static void Main()
	{
		var game = Scene();
		Console.WriteLine(Screen(game));
		for (string line; (line = Console.ReadLine()) != null; )
		{
			Step(game, line.Trim());
			Console.WriteLine(Screen(game));
		}
	}
}
