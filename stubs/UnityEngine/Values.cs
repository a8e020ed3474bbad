// Plain stand-in for the Unity engine: vectors and the plain components and assets that the scripts
// set or read (cameras, texts, sprites, canvas groups, textures, styles).
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 right => new Vector2(1, 0);

		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero => new Vector3(0, 0, 0);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);

		/// <summary>The same direction, shortened to maxLength where it is longer.</summary>
		public static Vector3 ClampMagnitude(Vector3 v, float maxLength)
		{
			float length = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			return length > maxLength ? v * (maxLength / length) : v;
		}
	}

	public struct Color { }

	public class Texture2D { }

	public class GUIStyle { }

	public class Camera : Behaviour
	{
		public float aspect;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class SpriteRenderer : Behaviour { }

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool active = true;
	}
}
