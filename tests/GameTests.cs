/*
 * These tests drive gamemanager through Program's Scene, Step and Screen, the same path the
 * console loop takes. They then check the shown texts, fields, open panels, saved PlayerPrefs
 * values and console output that follow. The constructor builds a fresh scene for each test after
 * deleting the prefs file and capturing the console, so no saved score or earlier output carries
 * over.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so that the tests, which share PlayerPrefs' file and the console, run one at a time.
public class GameTests
{
	/// <summary>
	/// Receives everything written to the console, including the popup line MNPopup.Show prints,
	/// for the Contains checks.
	/// </summary>
	readonly StringWriter output = new StringWriter();
	readonly gamemanager game;

	public GameTests()
	{
		// Must come before Scene: GetInt gives 0 for any missing key, and Scene's Start shows the
		// saved values.
		File.Delete("PlayerPrefs.txt");
		Console.SetOut(output);
		game = Program.Scene();
	}

	/// <summary>
	/// Order is chill best, arcade best, words learned.
	/// </summary>
	static string[] Progress(gamemanager game) => new[] { game.HSDISPLAYCHILL.text, game.HSDISPLAYARCADE.text, game.HSDISPLAYWORDS.text };

	[Fact]
	public void StartShowsTheSavedBestScoresAndWordsLearned()
	{
		Assert.Equal(new[] { "0", "0", "0" }, Progress(game));
		PlayerPrefs.SetInt("highscorechill", 3);
		PlayerPrefs.SetInt("highscoreArcade", 2);
		PlayerPrefs.SetInt("words", 5);
		// A second Scene shows values saved after the first, so they are read at start.
		Assert.Equal(new[] { "3", "2", "5" }, Progress(Program.Scene()));
	}

	[Fact]
	public void ChillModeScoresAListedWordThatHoldsTheFragment()
	{
		Program.Step(game, "startgame");
		Assert.EndsWith("open panels: 2 3", Program.Screen(game));
		// A fragment is one to three characters long.
		Assert.InRange(game.sub.Length, 1, 3);
		Assert.Contains(game.sub, game.requiredcomb);
		Assert.Equal(game.sub, game.DISPLAYCHALLENGE.text);

		Program.Step(game, "chill " + game.requiredcomb);
		Assert.Equal(("1", ""), (game.scoreText.text, game.requiredword.text));
		Assert.Equal(game.sub, game.DISPLAYCHALLENGE.text);
		// The best score shown and the one saved are the same.
		Assert.Equal("1", game.displayhighscorechill.text);
		Assert.Equal(1, PlayerPrefs.GetInt("highscorechill"));

		// The list is split on the two characters "/n", not a newline. A listed word without the
		// fragment keeps the score and clears the input, while an unlisted word keeps the typed
		// text.
		Program.Step(game, "chill " + game.textFile.text.Split("/n").First(word => !word.Contains(game.sub)));
		Assert.Equal((1, ""), (game.scorechill, game.requiredword.text));
		Program.Step(game, "chill notaword");
		Assert.Equal((1, "notaword"), (game.scorechill, game.requiredword.text));

		Program.Step(game, "gobacktomenu");
		Assert.EndsWith("open panels: ", Program.Screen(game));
		Assert.Equal((0, "0"), (game.scorechill, game.scoreText.text));

		// A three-letter word gets a fragment too.
		game.textFile = new TextAsset("x/ncat");
		// Start runs again so the replaced textFile is taken up.
		typeof(gamemanager).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(game, null);
		for (int i = 0; i < 30; i++) Program.Step(game, "makechallenge");
		Assert.Contains(game.sub, "cat");
	}

	[Fact]
	public void ArcadeModeEndsWhenTheClockReachesZero()
	{
		Program.Step(game, "startChallengemode");
		Assert.EndsWith("open panels: 3 8", Program.Screen(game));
		Program.Step(game, "arcade " + game.requiredcomb);
		Assert.Equal((14f, "1"), (game.Timer, game.scoreText1.text));
		Assert.Equal(1, PlayerPrefs.GetInt("highscoreArcade"));

		// Kept before the wait, since Game Over makes a new challenge.
		string answer = game.requiredcomb;
		game.DISPLAYCHALLENGE1.text = "";
		// The wait runs 112 frames of 0.125 s, exactly 14 s in float, so Timer hits 0 on the last
		// frame.
		Program.Step(game, "wait 14");
		Assert.Contains("[Game Over] the word you were looking for is: " + answer, output.ToString());
		Assert.Equal((0, "0", 20f), (game.scorearcade, game.scoreText1.text, game.Timer));
		Assert.Equal(1, PlayerPrefs.GetInt("words"));
		// Game Over makes a new challenge.
		Assert.Equal(game.sub, game.DISPLAYCHALLENGE1.text);

		// Starting again starts the score at 0.
		Program.Step(game, "arcade " + game.requiredcomb);
		Program.Step(game, "exitchallengemode");
		Program.Step(game, "startChallengemode");
		Assert.Equal((0, "0"), (game.scorearcade, game.scoreText1.text));

		Program.Step(game, "exitchallengemode");
		// The clock runs down outside the mode too, but words staying at 1 shows no second Game
		// Over.
		Program.Step(game, "wait 20");
		Assert.Equal(0f, game.Timer);
		Assert.Equal(1, PlayerPrefs.GetInt("words"));
	}

	[Fact]
	public void ProgressShowsTheSavedBestScoresAndWordsLearned()
	{
		Program.Step(game, "startgame");
		Program.Step(game, "chill " + game.requiredcomb);
		PlayerPrefs.SetInt("words", 4);
		Program.Step(game, "showmeProgress");
		Assert.Equal(new[] { "1", "0", "4" }, Progress(game));
		// Panels 2 and 3 stay open from startgame, and 14 is added.
		Assert.EndsWith("open panels: 2 3 14", Program.Screen(game));
	}

	[Fact]
	public void MenuButtonsOpenTheirPanels()
	{
		foreach (string button in new[] { "showmehowtoplay", "Presssttings", "PlayQUITANIMATION", "Temporarychallengemode" })
			Program.Step(game, button);
		Assert.EndsWith("open panels: 13 15 16 17 18", Program.Screen(game));
		Assert.Contains("[not available] This mode is in developement please stay tuned [Ok]", output.ToString());
	}

	[Fact]
	public void QuitEndsTheProgramBeforeTheNextLine()
	{
		// A separate process is needed because Quit calls Environment.Exit, which would end the
		// test run.
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		using var program = Process.Start(start);
		program.StandardInput.Write("quitthegame\nshowmehowtoplay\n");
		program.StandardInput.Close();
		string shown = program.StandardOutput.ReadToEnd();
		program.WaitForExit();
		Assert.Equal(0, program.ExitCode);
		// Only the first Screen printed, so the program exited during the first line, before the
		// second was read.
		Assert.Single(shown.Split("open panels").Skip(1));
	}
}
