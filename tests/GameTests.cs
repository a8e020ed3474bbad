using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of the game, driven through the example's scenes and command handling. Each test starts
/// the program as a fresh launch has it: the scripts' statics, time and stored prefs at their defaults.
/// </summary>
public class GameTests
{
	static string Launch()
	{
		Console.SetError(TextWriter.Null);
		AirCraft.start = AirCraft.kill = false;
		Score.score = Score.highscore = Score.i = 0;
		Play.Cliked = false;
		cameracoordinate.X = cameracoordinate.Y = 0;
		Time.timeScale = 1;
		PlayerPrefs.SetInt("HighScore", 0);
		PlayerPrefs.SetInt("HideInstruction", 0);
		Microphone.Hear(0, 0);
		Program.Start();
		return Program.Status();
	}

	/// <summary>Runs the commands and returns the last status line.</summary>
	static string Run(params string[] commands) => commands.Select(Program.Command).Last();

	/// <summary>The words of one part of a status line, such as "shown" or "canvas".</summary>
	static string[] Part(string status, string name) =>
		status.Split(" | ").Single(p => p.StartsWith(name + ":")).Substring(name.Length + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries);

	[Fact]
	public void SplashLoadsZooSceneAfterThreeSeconds()
	{
		Assert.StartsWith("SplashScene", Launch());
		Assert.StartsWith("SplashScene", Run("wait 2.9"));
		string zoo = Run("wait 0.2");
		Assert.StartsWith("ZooScene | timeScale 0 |", zoo);
		Assert.Contains("start", Part(zoo, "shown"));
		Assert.Equal("top 0", string.Join(" ", Part(zoo, "text")));
	}
}
