// Plain stand-in for the Unity engine: 2D bodies and box triggers. Each physics step moves the
// bodies, then tells both sides of each pair of boxes that began to overlap.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		Vector2 velocity, force;
		public float gravityScale = 1;
		public float drag;
		public bool fixedAngle;

		/// <summary>A force on a body of mass 1, applied at the next physics step.</summary>
		public void AddForce(Vector2 added)
		{
			force.x += added.x;
			force.y += added.y;
		}

		internal void Step(float step)
		{
			velocity.x = (velocity.x + force.x * step) / (1 + step * drag);
			velocity.y = (velocity.y + (force.y - 9.81f * gravityScale) * step) / (1 + step * drag);
			force = new Vector2(0, 0);
			transform.position += new Vector3(velocity.x, velocity.y) * step;
		}
	}

	public class Collider2D : Component { }

	/// <summary>A box of the given size centred on its transform.</summary>
	public class BoxCollider2D : Collider2D
	{
		public Vector2 size;

		internal bool Overlaps(BoxCollider2D other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) < (size.x + other.size.x) / 2 && Math.Abs(a.y - b.y) < (size.y + other.size.y) / 2;
		}
	}

	public static class Physics2D
	{
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignoredLayers.Add(Layers(layer1, layer2));
		}

		static (int, int) Layers(int layer1, int layer2) => (Math.Min(layer1, layer2), Math.Max(layer1, layer2));

		internal static void Step()
		{
			foreach (Rigidbody2D body in GameObject.All<Rigidbody2D>()) body.Step(Time.fixedDeltaTime);
			BoxCollider2D[] boxes = GameObject.All<BoxCollider2D>();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Length; i++)
				for (int j = i + 1; j < boxes.Length; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (ignoredLayers.Contains(Layers(a.gameObject.layer, b.gameObject.layer)) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					Enter(a, b);
					Enter(b, a);
				}
			touching = now;
		}

		static void Enter(Collider2D self, Collider2D other)
		{
			foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>().ToArray())
				if (!script.destroyed) script.Call("OnTriggerEnter2D", other);
		}
	}
}
