// Plain stand-in for the Unity engine: the frame loop, scene loading, time and the small services
// (PlayerPrefs, Random, Debug, Screen). AddLevel and RunFrame are the stand-in's own hooks for what
// the engine does inside: scene files and the player loop.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static string pendingLevel;
		static bool inFrame;
		static double fixedTime;

		public static int targetFrameRate;

		/// <summary>Stand-in only: registers a scene by name with the method that builds its objects.</summary>
		public static void AddLevel(string name, Action build) => levels[name] = build;

		/// <summary>Loads the scene at the end of the running frame, or at once between frames.</summary>
		public static void LoadLevel(string name)
		{
			pendingLevel = name;
			if (!inFrame) LoadPendingLevel();
		}

		static void LoadPendingLevel()
		{
			Action build = levels[pendingLevel];
			pendingLevel = null;
			foreach (GameObject gameObject in GameObject.live.ToArray()) Object.Destroy(gameObject);
			build();
		}

		/// <summary>
		/// Stand-in only: runs one frame of the given unscaled length, in the engine's order.
		/// </summary>
		public static void RunFrame(float seconds)
		{
			inFrame = true;
			Microphone.heardUntil += seconds;
			foreach (MonoBehaviour script in GameObject.All<MonoBehaviour>())
			{
				if (script.started || script.destroyed) continue;
				script.started = true;
				script.Call("Start");
			}
			fixedTime += seconds * Time.timeScale;
			while (fixedTime >= Time.fixedDeltaTime - 1e-9)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Run("FixedUpdate");
				Physics2D.Step();
			}
			Time.deltaTime = seconds * Time.timeScale;
			Run("Update");
			Time.clock += Time.deltaTime;
			MonoBehaviour.RunDueCoroutines();
			Input.Clear();
			inFrame = false;
			if (pendingLevel != null) LoadPendingLevel();
		}

		static void Run(string callback)
		{
			foreach (MonoBehaviour script in GameObject.All<MonoBehaviour>())
				if (script.started && !script.destroyed) script.Call(callback);
		}
	}

	public static class Time
	{
		internal const float fixedDeltaTime = 0.02f;
		/// <summary>Scaled seconds since the program started, for WaitForSeconds.</summary>
		internal static double clock;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		/// <summary>One line to standard error, as the engine's player log.</summary>
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		/// <summary>A whole number from min up to, but not including, max.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}
}
