/*
 * Drives the whole game through Program's scene builders and command strings, typed as a player
 * would, and checks the one-line status each command returns. Launch resets the statics the
 * scripts keep across scenes. Zoo and Fly take a fresh launch to the start screen or to a started
 * run. Each test then issues commands and compares parts of the status, picked out with Part.
 * Tests share those statics, the stub engine's live objects and PlayerPrefs, so the assembly
 * attribute turns off parallel runs.
 */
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
	/// <summary>
	/// Program.Start loads the splash scene at once, destroying the previous test's objects first,
	/// so statics and prefs are reset only after that teardown has run.
	/// </summary>
	static string Launch(int storedHighScore = 0)
	{
		// Banner and Debug.Log lines go to standard error; discarding them keeps output quiet, and
		// a test may set its own writer after Launch.
		Console.SetError(TextWriter.Null);
		// The splash scene comes first, as the last test's scene stores its high score on the way out.
		Program.Start();
		AirCraft.start = AirCraft.kill = false;
		Score.score = Score.highscore = Score.i = 0;
		Play.Clicked = false;
		cameracoordinate.X = cameracoordinate.Y = 0;
		Time.timeScale = 1;
		PlayerPrefs.SetInt("HighScore", storedHighScore);
		PlayerPrefs.SetInt("HideInstruction", 0);
		Microphone.Hear(0, 0);
		return Program.Status();
	}

	/// <summary>Runs the commands and returns the last status line.</summary>
	static string Run(params string[] commands) => commands.Select(Program.Command).ToArray().Last();

	/// <summary>From a fresh launch to ZooScene's start screen.</summary>
	static string Zoo(int storedHighScore = 0)
	{
		Launch(storedHighScore);
		// 3.1 s is 186 frames, just past the splash scene's 3 s.
		return Run("wait 3.1");
	}

	/// <summary>From a fresh launch through Play and the instructions to a started run.</summary>
	static string Fly(int storedHighScore = 0)
	{
		Zoo(storedHighScore);
		// The countdown shows 3, 2, 1 and sayzoo for about half a second each, so 2.6 s lands just
		// after the run starts.
		return Run("click Play.PlayGame", "click hidehow.OkClicked", "wait 2.6");
	}

	static GameObject[] Named(string name) => Program.objects.Where(o => o.name == name).ToArray();

	static GameObject Craft => GameObject.FindGameObjectWithTag("Player");

	/// <summary>The words of one part of a status line, such as "shown" or "canvas".</summary>
	static string[] Part(string status, string name) =>
		status.Split(" | ").Single(p => p.StartsWith(name + ":")).Substring(name.Length + 1).Split(' ', StringSplitOptions.RemoveEmptyEntries);

	[Fact]
	public void SplashLoadsZooSceneAfterThreeSeconds()
	{
		Assert.StartsWith("SplashScene", Launch());
		// 2.9 s is 174 frames, still short of the switch; the next 0.2 s (12 frames) crosses it.
		Assert.StartsWith("SplashScene", Run("wait 2.9"));
		string zoo = Run("wait 0.2");
		Assert.StartsWith("ZooScene | timeScale 0 |", zoo);
		Assert.Contains("start", Part(zoo, "shown"));
		Assert.Equal("top 0", string.Join(" ", Part(zoo, "text")));
	}

	[Fact]
	public void StartScreenFreezesTimeShowsTheStoredHighScoreAndTheBanner()
	{
		Launch(70);
		StringWriter log = new StringWriter();
		Console.SetError(log);
		string status = Run("wait 3.1");
		Assert.StartsWith("ZooScene | timeScale 0 |", status);
		Assert.Equal(new[] { "StartCamera", "start", "Instruction" }, Part(status, "shown"));
		Assert.Equal(new[] { "top", "70" }, Part(status, "text"));
		// The stub BannerView writes this line instead of showing an ad.
		Assert.Contains("ad banner Banner shown at Top", log.ToString());
		Assert.Equal(300, Application.targetFrameRate);
		Assert.Equal(0.6f, Named("Camera")[0].camera.aspect);
		AudioSource music = Named("StartCamera")[0].GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Run("click Play.PlayGame", "wait 0.1");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void PlayOnAFirstRunShowsTheInstructionPanel()
	{
		Zoo();
		string status = Run("click Play.PlayGame", "wait 1");
		Assert.Equal(new[] { "SecondCamera", "start", "Instruction" }, Part(status, "shown"));
		Assert.Equal(new[] { "instructions", "pause" }, Part(status, "canvas"));
		Assert.True(Play.Clicked);
		Assert.Contains("| timeScale 0 |", status);
		Assert.Contains("craft (0,0) start False", status);
	}

	[Fact]
	public void OkClickedHidesTheInstructionsAndCountsDownToTheRun()
	{
		Zoo();
		string[] steps = { Run("click Play.PlayGame", "click hidehow.OkClicked", "wait 0.55"), Run("wait 0.5"), Run("wait 0.5"), Run("wait 0.5") };
		// Each step picks the one shown name that is a single digit or sayzoo; the waits add up to
		// 0.55, 1.05, 1.55 and 2.05 s after the clicks.
		Assert.Equal(new[] { "3", "2", "1", "sayzoo" }, steps.Select(s => Part(s, "shown").Single(n => n.Length == 1 || n == "sayzoo")));
		Assert.False(AirCraft.start);
		string status = Run("wait 0.5");
		Assert.Equal(new[] { "SecondCamera", "Camera", "start" }, Part(status, "shown"));
		Assert.Equal(new[] { "0", "top", "0" }, Part(status, "text"));
		Assert.Equal(new[] { "pause" }, Part(status, "canvas"));
		Assert.True(AirCraft.start);
		// OkClicked leaves the stored flag at 0, unlike Clicked in the next test.
		Assert.Equal(0, PlayerPrefs.GetInt("HideInstruction"));
	}

	[Fact]
	public void ClickedKeepsTheInstructionsHiddenAfterAReload()
	{
		Zoo();
		Run("click Play.PlayGame", "click hidehow.Clicked", "wait 2.6");
		Assert.True(AirCraft.start);
		string reloaded = Run("wait 6");
		Assert.Contains("craft (0,0) start False", reloaded);
		Assert.DoesNotContain("Instruction", Part(reloaded, "shown"));
		string status = Run("click Play.PlayGame", "wait 0.55");
		// With the stored choice, Play skips the instructions: the third camera and the countdown
		// show at once and time runs.
		Assert.Equal(new[] { "ThirdCamera", "start", "3" }, Part(status, "shown"));
		Assert.Contains("| timeScale 1 |", status);
		Assert.Contains("0", Part(status, "text"));
		Assert.Contains("Camera", Part(Run("wait 1.5"), "shown"));
		Assert.True(AirCraft.start);
	}

	[Fact]
	public void AHighToneLiftsTheCraftAndALowToneLetsItSink()
	{
		Fly();
		// A source left with no clip records again, while paused (Update alone runs) and in play.
		AudioSource microphone = Craft.GetComponent<AudioSource>();
		microphone.Stop();
		microphone.clip = null;
		Run("click Play.PUASE", "wait 0.1", "click Play.PUASE");
		microphone.Stop();
		microphone.clip = null;
		// Half a second passes at the new tone before the position is taken, so the change of tone
		// falls outside the measured span.
		Run("mic 11025 0.05", "wait 0.5");
		Vector3 before = Craft.transform.position;
		Run("wait 0.5");
		Assert.True(Craft.transform.position.y > before.y + 1);
		Assert.True(Craft.transform.position.x > before.x + 0.5f);
		Run("mic 500 0.05", "wait 0.5");
		before = Craft.transform.position;
		Run("wait 0.3");
		Assert.True(Craft.transform.position.y < before.y - 1);
	}

	/// <summary>The obstacles placed since the status before, each as tag@(x,y).</summary>
	static string[] Placed(string before, string after)
	{
		// Each earlier entry removes one matching later entry, so a second object at the same
		// point still counts; e.g. before [Cliffs@(14,5)] and after [Cliffs@(14,5), stick@(5,3)]
		// give [stick@(5,3)].
		var left = Part(before, "ahead").ToList();
		return Part(after, "ahead").Where(p => !left.Remove(p)).OrderBy(p => p).ToArray();
	}

	[Fact]
	public void ObstaclesComeInPhasesAsTheScoreGrows()
	{
		string status = Zoo();
		// Time runs as the countdown lets it, while the run has not started, so the craft holds at (0,0).
		Time.timeScale = 1;
		string cliff = Run("wait 3.1");
		Assert.Contains(Assert.Single(Placed(status, cliff)), new[] { "Cliffs@(14,5)", "Cliffs@(14,-3)", "horcliffs@(14,1)" });
		// The score is set by hand just before each wait, so the next placements fall in the next
		// phase without flying the course.
		Score.score = 210;
		string stick = Run("wait 5");
		Assert.Matches(@"^stick@\(5,(-5|-3|3|4)\)$", Assert.Single(Placed(cliff, stick)));
		Score.score = 410;
		string submarine = Run("wait 4");
		string[] placed = Placed(stick, submarine);
		Assert.Contains("Marin@(5,-4.5)", placed);
		// For Pipe@(5,-4) the second comma part is "-4)", trimmed and negated to 4.
		int pipe = -int.Parse(placed.Single(p => p.StartsWith("Pipe@(5,")).Split(',')[1].TrimEnd(')'));
		Assert.InRange(pipe, 2, 6);
		// Pipe height 2 comes alone with Marin; heights 3 to 6 add PipiesCliffs1 to 4 at (5,5), so
		// height 5 adds PipiesCliffs3.
		Assert.Equal(pipe == 2 ? 2 : 3, placed.Length);
		if (pipe > 2) Assert.Contains("PipiesCliffs" + (pipe - 2) + "@(5,5)", placed);
		Score.score = 660;
		string boat = Run("wait 5");
		Assert.Contains(string.Join(" ", Placed(submarine, boat)),
			new[] { "PipiesCliffs1@(10,5) Ship1@(10,-1)", "PipiesCliffs2@(10,5) Ship2@(10,-1.5)", "PipiesCliffs4@(10,5) Ship3@(10,-2)" });
		Score.score = 910;
		placed = Placed(boat, Run("wait 6"));
		Assert.Contains("Marin@(10,-4.5)", placed);
		Assert.Single(placed, p => p.StartsWith("Pipe@(10,"));
		Assert.Single(placed, p => System.Text.RegularExpressions.Regex.IsMatch(p, @"^stick@\(15,(-5|-3|3|4)\)$"));
	}

	[Fact]
	public void PassingAGateScoresTenUntilTheCraftIsKilled()
	{
		Fly(5);
		// Within a second the craft passes the first gate at x = 2.5 and scores 10, beating the
		// stored 5, while the top text still shows 5.
		string status = Run("mic 11025 0.05", "wait 1");
		Assert.Equal(10, Score.score);
		Assert.Equal(new[] { "10", "top", "5" }, Part(status, "text"));
		Assert.Equal(10, Score.highscore);
		Score.highscore = 50;
		// AddPoint takes the score to 20 and leaves the higher high score of 50 alone.
		Score.AddPoint();
		Assert.Equal(50, Score.highscore);
		// A cliff put on the craft makes their boxes overlap at the next physics step, which calls
		// OnTriggerEnter2D on both.
		GameObject.FindGameObjectsWithTag("Cliffs")[0].transform.position = Craft.transform.position;
		Run("wait 0.1");
		Assert.True(AirCraft.kill);
		// One gate width on puts the craft into the next gate, which must score nothing after the
		// kill: 20 is the AddPoint result.
		Craft.transform.position += new Vector3(3, 0);
		Run("wait 0.1");
		Assert.Equal(20, Score.score);
	}

	[Fact]
	public void TouchingAnObstacleEndsTheRunAndRestartsTheScene()
	{
		Fly();
		Run("mic 11025 0.05", "wait 1");
		Assert.True(Named("gate")[0].GetComponent<AudioSource>().isPlaying);
		Assert.False(AirCraft.kill);
		GameObject cliff = GameObject.FindGameObjectsWithTag("Cliffs")[0];
		cliff.transform.position = Craft.transform.position;
		string crashed = Run("wait 0.1");
		Assert.Contains("start True kill True", crashed);
		Assert.Equal(new[] { "top", "0" }, Part(crashed, "text"));
		Assert.True(cliff.GetComponent<AudioSource>().isPlaying);
		string reloaded = Run("wait 2");
		// After 2 s the scene is back at its start screen, and the top text shows the 10 scored
		// before the crash.
		Assert.Contains("| timeScale 0 | shown: StartCamera start Instruction | text: top 10 | canvas: menu pause | craft (0,0) start False kill False", reloaded);
		Assert.Equal(0, Score.score);
		Assert.False(Play.Clicked);
	}

	[Fact]
	public void PauseFreezesTheRunAndResumeCountsDownAgain()
	{
		Fly();
		string paused = Run("click Play.PUASE");
		Assert.Contains("| timeScale 0 |", paused);
		Assert.Equal(new[] { "resume" }, Part(paused, "canvas"));
		Vector3 at = Craft.transform.position;
		Run("wait 1");
		// With timeScale 0 no scaled time accrues, so no FixedUpdate or physics step runs and the
		// craft stays put.
		Assert.Equal(at, Craft.transform.position);
		string resumed = Run("click Play.PUASE", "wait 0.55");
		Assert.Contains("| timeScale 1 |", resumed);
		Assert.Equal(new[] { "pause" }, Part(resumed, "canvas"));
		Assert.Contains("3", Part(resumed, "shown"));
	}

	[Fact]
	public void CreditsShowUntilSpaceUnlessPlayWasClicked()
	{
		Zoo();
		string shown = Run("click ShowCredit.Show", "click ShowCredit.HideButtons", "click ShowCredit.ShowCloseButton", "wait 0.1");
		Assert.Contains("credit", Part(shown, "shown"));
		Assert.Equal(new[] { "pause", "close" }, Part(shown, "canvas"));
		Assert.True(Program.objects.Select(o => o.GetComponent<ShowCredit>()).Single(c => c != null).Audio.isPlaying);
		string hidden = Run("space", "wait 0.1");
		Assert.DoesNotContain("credit", Part(hidden, "shown"));
		Assert.Equal(new[] { "menu", "pause", "close" }, Part(hidden, "canvas"));
		Assert.Equal(new[] { "menu", "pause" }, Part(Run("click HideCredit.HideCloseButton"), "canvas"));
		// Once Play is clicked, space no longer hides the credit.
		Run("click Play.PlayGame", "click ShowCredit.Show", "space", "wait 0.1");
		Assert.Contains("credit", Part(Program.Status(), "shown"));
	}

	[Fact]
	public void SpaceOrHideHighScoreHidesTheHighScore()
	{
		Zoo();
		Assert.Empty(Part(Run("space", "wait 0.1"), "text"));
		Zoo();
		Assert.Empty(Part(Run("click Play.HideHighScore"), "text"));
	}

	[Fact]
	public void TheWorldScrollsAndFollowsTheCraft()
	{
		Fly();
		GameObject tile = Named("ground").OrderBy(g => g.transform.position.x).Last();
		GameObject[] clouds = { Named("cloud1")[0], Named("cloud2")[0], Named("cloud3")[0], Named("wave")[0] };
		float[] from = clouds.Select(c => c.transform.position.x).Append(tile.transform.position.x).ToArray();
		Run("mic 11025 0.05", "wait 1");
		float[] moved = clouds.Append(tile).Select((c, i) => c.transform.position.x - from[i]).ToArray();
		// Moves over the second: the first cloud stays, the others drift left by small amounts,
		// the tile goes 1.9 left; Close allows 0.01.
		Assert.Equal(new[] { 0, -0.035f, -0.055f, -0.055f, -1.9f }, moved, new Close());
		float[] tiles = Named("ground").Select(g => g.transform.position.x).OrderBy(t => t).ToArray();
		Assert.True(tiles[0] > -12);
		// In Assert.All over Skip(1), index i points one back in tiles, so each tile must sit 4
		// units past the one before, to three places.
		Assert.All(tiles.Skip(1), (t, i) => Assert.Equal(4, t - tiles[i], 3));
		float x = Craft.transform.position.x;
		Assert.Equal(x, Named("Camera")[0].transform.position.x);
		Assert.Equal(x, Named("sea")[0].transform.position.x);
		Assert.Equal(x - 10, Named("looper")[0].transform.position.x, 3);
		Assert.Equal(x, cameracoordinate.X);
		GameObject cliff = GameObject.FindGameObjectsWithTag("Cliffs")[0];
		cliff.transform.position = Named("looper")[0].transform.position;
		Run("wait 0.1");
		// A cliff put on the looper ends equal to x - 10 to one decimal place and kills nothing.
		Assert.Equal(x - 10, cliff.transform.position.x, 1);
		Assert.False(AirCraft.kill);
		cliff.transform.position = Craft.transform.position;
		Run("wait 0.1");
		from = clouds.Select(c => c.transform.position.x).ToArray();
		Run("wait 0.5");
		// After the crash the clouds stop: half a second later none has moved.
		Assert.Equal(from, clouds.Select(c => c.transform.position.x));
	}

	class Close : System.Collections.Generic.IEqualityComparer<float>
	{
		public bool Equals(float a, float b) => Math.Abs(a - b) < 0.01f;
		/// <summary>
		/// All floats share one hash so that Equals, with its 0.01 tolerance, decides every
		/// comparison.
		/// </summary>
		public int GetHashCode(float f) => 0;
	}

	[Fact]
	public void ATouchHidesTheCreditsAndTheHighScoreAsSpaceDoes()
	{
		Zoo();
		// A touch does what space does: it hides the credit and the high score text.
		string status = Run("click ShowCredit.Show", "touch", "wait 0.1");
		Assert.DoesNotContain("credit", Part(status, "shown"));
		Assert.Empty(Part(status, "text"));
	}

	[Fact]
	public void AWrongCommandSaysSoAndTheProgramGoesOn()
	{
		Zoo();
		Assert.StartsWith("unknown command: fly", Run("fly"));
		// wait with no number and mic with one number fail their guards and fall to the unknown
		// reply.
		Assert.StartsWith("unknown command: wait", Run("wait"));
		Assert.StartsWith("unknown command: mic 500", Run("mic 500"));
		Assert.Equal("no button calls Play.Fly", Run("click Play.Fly"));
		Assert.Equal("no button calls Plane.PlayGame", Run("click Plane.PlayGame"));
		Assert.Contains("SecondCamera", Part(Run("click Play.PlayGame", "wait 0.1"), "shown"));
	}
}
