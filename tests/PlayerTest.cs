using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the player's own scenes on the engine stand-in, as a fresh run of the program, with the
// settings in a file of the test's own; commands go through the player and their lines are kept.
public abstract class PlayerTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.GetTempFileName();

	protected PlayerTest() {
		Console.SetOut(output);
		UnityEngine.Random.seed = 7;
		Restart();
	}

	// What a new run of the program starts from: nothing but the saved settings.
	protected void Restart() {
		GameData.music = true;
		GameData.sound = true;
		GameData.canSubmit = true;
		GameData.androidInit = false;
		GameData.HIGHSCORE = 0;
		GameData.GemTypeNum = 6;
		PlayerPrefs.path = prefs;
		Host.Reset();
		Scenes.Register();
		Program.Start();
	}

	protected string Output {
		get { return output.ToString(); }
	}

	// Runs the commands and gives back the lines they wrote.
	protected string Run(params string[] commands) {
		int from = output.GetStringBuilder().Length;
		foreach (string command in commands) {
			Program.Command(command);
		}
		string written = output.ToString().Substring(from);
		Assert.DoesNotContain("exception:", written);
		return written;
	}

	protected GameControl Game {
		get { return GameObject.Find("gameControl").GetComponent<GameControl>(); }
	}

	protected Gem At(int col, int row) {
		Transform board = GameObject.Find("board").transform;
		for (int i = 0; i < board.childCount; i++) {
			Gem gem = board.GetChild(i).GetComponent<Gem>();
			if (gem != null && !gem.Removed && gem.colIndex == col && gem.rowIndex == row) {
				return gem;
			}
		}
		return null;
	}

	// Lays out the board's colours, top row first, one letter a gem as show prints them.
	protected void Layout(params string[] rows) {
		for (int row = 0; row < 8; row++) {
			for (int col = 0; col < 8; col++) {
				At(col, row).type = rows[7 - row][col] - 'A';
			}
		}
	}

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(prefs);
	}
}
