// Plain stand-in for the Unity engine: keyboard and touch input. PressKey and BeginTouch are the
// stand-in's own hooks for the devices: what they give holds for the next frame only.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Space }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

		public static int touchCount => touches.Count;

		public static Touch GetTouch(int index) => touches[index];

		/// <summary>Stand-in only: the key goes down in the next frame.</summary>
		public static void PressKey(KeyCode key) => keysDown.Add(key);

		/// <summary>Stand-in only: a touch begins in the next frame.</summary>
		public static void BeginTouch() => touches.Add(new Touch { phase = TouchPhase.Began });

		internal static void Clear()
		{
			keysDown.Clear();
			touches.Clear();
		}
	}
}
