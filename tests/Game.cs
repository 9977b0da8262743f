// Plays the host example's scenes with its own commands and reads what it printed.
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
	readonly StringWriter output = new StringWriter();
	Host host;

	/// <summary>
	/// Starts from the start-up scene with preferences of the tests' own: none but those given.
	/// </summary>
	public Game(params (string key, int value)[] prefs)
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		MainMenuController_Script.isFromGamePlay = false;
		Restart();
	}

	/// <summary>
	/// As a new start of the example: the saved preferences are read again.
	/// </summary>
	public void Restart()
	{
		Engine.Reset();
		Engine.output = output;
		host = new Host();
	}

	public string printed => output.ToString();

	/// <summary>
	/// What the commands printed.
	/// </summary>
	public string Play(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands)
			host.Run(command);
		return printed.Substring(from);
	}

	/// <summary>
	/// Opens the level through the loading scene.
	/// </summary>
	public string Level(int level)
	{
		PlayerPrefs.SetInt("currentLevel", level);
		return Play("load loadingScene", "frames 2");
	}

	public static StartUpSoundController_Script sound => (StartUpSoundController_Script)UnityEngine.Object.FindObjectOfType(typeof(StartUpSoundController_Script));
}
