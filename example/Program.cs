// The engine's part for the scripts in src/: builds the splash scene and ZooScene in code, as their
// scene files would hold them, runs frames of 1/60 s and feeds the player's input, one command a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// One frame lasts 1/60 s, so "wait 0.5" runs Math.Round(0.5 / FrameLength) = 30 frames and
	/// "wait 3.1" runs 186.
	/// </summary>
	const float FrameLength = 1f / 60;
	static string scene;
	/// <summary>The objects of the loaded scene, as its scene file would list them.</summary>
	public static readonly List<GameObject> objects = new List<GameObject>();
	/// <summary>
	/// Every MonoBehaviour added through Add, keyed by its type name, for "click Type.Method"; a
	/// type added to several objects, as Camera is, maps to the last one added.
	/// </summary>
	static readonly Dictionary<string, Component> scripts = new Dictionary<string, Component>();

	public static void Main()
	{
		Start();
		string line;
		// Input stops at end of stream or at a line that is "quit" once trimmed; every other line
		// gets exactly one reply line.
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.WriteLine(Command(line));
	}

	/// <summary>Registers the two scenes and loads the splash scene, as the engine does at launch.</summary>
	public static void Start()
	{
		Application.AddLevel("SplashScene", Splash);
		Application.AddLevel("ZooScene", Zoo);
		Application.LoadLevel("SplashScene");
	}

	/// <summary>Carries out one line of input and returns the status line, or what was wrong.</summary>
	public static string Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Each word after the command becomes a number, or NaN where it does not parse in the
		// invariant culture, so "wait x" gives NaN and fails the guard below.
		float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray();
		switch (words.FirstOrDefault())
		{
			case "wait" when numbers.Length == 1 && numbers[0] >= 0:
				// A wait shorter than half a frame rounds to zero frames and only reports the
				// status.
				for (int i = (int)Math.Round(numbers[0] / FrameLength); i > 0; i--) Application.RunFrame(FrameLength);
				break;
			case "space" when words.Length == 1:
				Input.PressKey(KeyCode.Space);
				break;
			case "touch" when words.Length == 1:
				Input.BeginTouch();
				break;
			case "mic" when numbers.Length == 2 && !numbers.Any(float.IsNaN):
				Microphone.Hear(numbers[0], numbers[1]);
				break;
			case "click" when words.Length == 2:
				string[] name = words[1].Split('.');
				MethodInfo method = name.Length == 2 && scripts.TryGetValue(name[0], out Component script)
					? script.GetType().GetMethod(name[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) : null;
				// Only a public instance method with no parameters, on a registered script, can be
				// clicked; a bad name gets this reply and no status.
				if (method == null) return "no button calls " + words[1];
				method.Invoke(scripts[name[0]], null);
				break;
			default:
				return "unknown command: " + line.Trim() + " (wait S, space, touch, mic HZ AMP, click Type.Method, quit)";
		}
		return Status();
	}

	/// <summary>What the player would see, on one line.</summary>
	public static string Status()
	{
		List<string> status = new List<string> { scene, "timeScale " + Time.timeScale };
		// Shown lists objects, in build order, that have an enabled engine camera or an enabled
		// SpriteRenderer; a Camera script alone does not count.
		status.Add("shown: " + string.Join(" ", objects.Where(o => o.camera?.enabled == true || o.GetComponent<SpriteRenderer>()?.enabled == true).Select(o => o.name)));
		status.Add("text: " + string.Join(" ", objects.Where(o => o.GetComponent<GUIText>()?.enabled == true).Select(o => o.GetComponent<GUIText>().text)));
		status.Add("canvas: " + string.Join(" ", objects.Where(o => o.GetComponent<CanvasGroup>()?.alpha > 0).Select(o => o.name)));
		// The splash scene has no Player, so its status stops after the canvas part and has no
		// ahead part.
		GameObject craft = GameObject.FindGameObjectWithTag("Player");
		if (craft != null)
		{
			Vector3 at = craft.transform.position;
			status.Add("craft " + Point(at) + " start " + AirCraft.start + " kill " + AirCraft.kill);
			// Ahead lists layer 12 objects whose x is past the craft and at most 20 units on;
			// obstacles still waiting near x = -100 never appear in it.
			status.Add("ahead: " + string.Join(" ", objects.Where(o => o.layer == 12 && o.transform.position.x > at.x && o.transform.position.x <= at.x + 20)
				.Select(o => o.tag + "@" + Point(o.transform.position))));
		}
		return string.Join(" | ", status);
	}

	/// <summary>
	/// Invariant culture and at most two decimals, so a point prints as (14,-3) or (10,-4.5).
	/// </summary>
	static string Point(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.##},{1:0.##})", v.x, v.y);

	static void Splash()
	{
		Begin("SplashScene");
		GameObject splash = Object("splash");
		Add<SpriteRenderer>(splash);
		Add<SplashScene>(splash);
	}

	/// <summary>
	/// AddComponent runs Awake before Add returns, so Awake sees a script's fields at their
	/// defaults; the fields set here are in place by Start, which the first frame runs.
	/// </summary>
	static void Zoo()
	{
		Begin("ZooScene");
		// Menu and pause begin visible; instructions, resume and close begin at alpha 0 and
		// inactive.
		CanvasGroup menu = Canvas("menu", 1), instructions = Canvas("instructions", 0), pause = Canvas("pause", 1),
			resume = Canvas("resume", 0), close = Canvas("close", 0);

		GameObject craft = Object("Player", "Player", 0, 0, 10);
		AirCraft aircraft = Add<AirCraft>(craft);
		aircraft.gravity = new Vector3(0, -20);
		aircraft.spacevalue = new Vector3(0, 1);
		aircraft.canvas = menu;
		Add<Audio>(craft);
		Add<AudioSource>(craft);
		Rigidbody2D body = Add<Rigidbody2D>(craft);
		// gravityScale 0 turns off the stub body's own 9.81 downward pull, so only added forces
		// move the craft, damped by drag 1.5.
		body.gravityScale = 0;
		body.drag = 1.5f;
		Box(craft, 1, 1);

		GameObject startCamera = Object("StartCamera", "StartCamera");
		Add<UnityEngine.Camera>(startCamera);
		Add<backgroundsound>(startCamera);
		Sound(startCamera).Play();
		Add<UnityEngine.Camera>(Object("SecondCamera", "SecondCamera")).enabled = false;
		Add<UnityEngine.Camera>(Object("ThirdCamera", "ThirdCamera")).enabled = false;
		GameObject gameCamera = Object("Camera", "Camera");
		Add<UnityEngine.Camera>(gameCamera);
		Add<Camera>(gameCamera);
		Add<cameracoordinate>(gameCamera);
		Add<resolution>(gameCamera).Insruction = instructions;
		Add<Gameover>(gameCamera);

		GameObject start = Object("start");
		Add<SpriteRenderer>(start).enabled = false;
		Add<StartScreen>(start);
		foreach (string tag in new[] { "3", "2", "1", "sayzoo", "Instruction", "credit" })
			Add<SpriteRenderer>(Object(tag, tag)).enabled = tag == "Instruction";
		GameObject score = Object("Score", "Score");
		Add<GUIText>(score).enabled = false;
		Add<Score>(score);
		GameObject highScore = Object("HighScore", "HighScore");
		Add<GUIText>(highScore);
		Add<HighScoreScript>(highScore);

		Play play = Add<Play>(menu.gameObject);
		play.Audio = Sound(menu.gameObject);
		play.Instruction = instructions;
		play.play = resume;
		play.Pause = pause;
		Add<HideButton>(menu.gameObject).a = menu;
		ShowCredit showCredit = Add<ShowCredit>(menu.gameObject);
		showCredit.canvas = menu;
		showCredit.closecanvas = close;
		showCredit.Audio = Sound(menu.gameObject);
		HideCredit hideCredit = Add<HideCredit>(close.gameObject);
		hideCredit.canvas = menu;
		hideCredit.Closecanvas = close;
		Add<hidehow>(instructions.gameObject).Instruction = instructions;
		Add<Banner>(Object("banner"));
		Add<rate>(Object("rate"));
		Add<kill>(Object("kill"));

		// Obstacles wait out of the way, on layer 12, until DropCliffLooper places them.
		string[] tags = { "Cliffs", "horcliffs", "stick", "Marin", "Pipe", "PipiesCliffs1", "PipiesCliffs2", "PipiesCliffs3",
			"PipiesCliffs4", "Ship1", "Ship2", "Ship3" };
		for (int i = 0; i < 2 * tags.Length; i++)
		{
			string tag = tags[i / 2];
			// i / 2 gives each tag two objects; x = -100 - 5 * i spreads them from -100 down to
			// -215 at y 100, so none overlaps another or the play area.
			GameObject obstacle = Object(tag, tag, -100 - 5 * i, 100, 12);
			bool wide = tag == "horcliffs" || tag == "Marin" || tag.StartsWith("Ship");
			// Horizontal obstacles get a 3 by 1 box, the others 1 by 3.
			Box(obstacle, wide ? 3 : 1, wide ? 1 : 3);
			Sound(obstacle);
		}
		GameObject sea = Object("sea", null, 0, -10, 12);
		Box(sea, 60, 4);
		Sound(sea);
		Add<Camera>(sea);

		// Gates and ground tiles touch, five of each, so the looper can send each one five widths on.
		for (int i = 0; i < 5; i++)
		{
			// Gates 3 wide at x = 2.5, 5.5, ..., 14.5 meet edge to edge, on layer 13.
			GameObject gate = Object("gate", null, 2.5f + 3 * i, 0, 13);
			Add<ScorePoint>(gate);
			Box(gate, 3, 30);
			Sound(gate);
			// Tiles 4 wide at x = -6, -2, 2, 6, 10 meet edge to edge, five widths making 20 units.
			GameObject ground = Object("ground", null, -6 + 4 * i, -12);
			Add<GroundMove>(ground);
			Box(ground, 4, 1);
		}
		GameObject looper = Object("looper", null, -10, 0, 11);
		Add<BackgroundLooper>(looper);
		Box(looper, 1, 40);
		Add<Camera>(looper);

		Object("cloud1", "cloud1", -3, 6);
		Object("cloud2", "cloud2", 2, 7);
		Object("cloud3", "cloud3", 6, 5);
		Object("wave", "wave", 0, -7);
		Add<clouud>(Object("clouds"));
	}

	static void Begin(string name)
	{
		scene = name;
		// Both lists are emptied before the new scene's objects are made, so status and clicks see
		// only the scene just built.
		objects.Clear();
		scripts.Clear();
	}

	static GameObject Object(string name, string tag = null, float x = 0, float y = 0, int layer = 0)
	{
		// A null tag becomes Untagged.
		GameObject gameObject = new GameObject(name) { tag = tag ?? "Untagged", layer = layer };
		gameObject.transform.position = new Vector3(x, y);
		objects.Add(gameObject);
		return gameObject;
	}

	static T Add<T>(GameObject gameObject) where T : Component, new()
	{
		T component = gameObject.AddComponent<T>();
		// Only scripts are registered for clicks; engine components such as AudioSource or
		// BoxCollider2D are not.
		if (component is MonoBehaviour) scripts[typeof(T).Name] = component;
		return component;
	}

	static CanvasGroup Canvas(string name, float alpha)
	{
		CanvasGroup canvas = Add<CanvasGroup>(Object(name));
		canvas.alpha = alpha;
		// A canvas group starts active only when it starts visible.
		canvas.active = alpha > 0;
		return canvas;
	}

	static void Box(GameObject gameObject, float width, float height) => Add<BoxCollider2D>(gameObject).size = new Vector2(width, height);

	static AudioSource Sound(GameObject gameObject)
	{
		AudioSource source = Add<AudioSource>(gameObject);
		// Each source made here gets its own clip, unlike the craft's AudioSource added bare
		// above.
		source.clip = new AudioClip();
		return source;
	}
}
