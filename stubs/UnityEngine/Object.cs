// Plain stand-in for the Unity engine: objects, components and scripts, with the engine's callbacks
// (Awake, Start, Update, FixedUpdate, OnTriggerEnter2D, OnDestroy) found by name on each script.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		/// <summary>Removes a game object from the scene and runs OnDestroy on its scripts.</summary>
		public static void Destroy(Object obj)
		{
			// This stub ignores a component passed to Destroy and removes a game object at once;
			// Unity destroys components too, and does either only after the current Update loop.
			GameObject gameObject = obj as GameObject;
			if (gameObject == null || gameObject.destroyed) return;
			gameObject.destroyed = true;
			GameObject.live.Remove(gameObject);
			foreach (MonoBehaviour script in gameObject.components.OfType<MonoBehaviour>())
			{
				script.destroyed = true;
				script.Call("OnDestroy");
			}
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add(this);
		}

		public Camera camera => GetComponent<Camera>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}

		public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// An undefined tag gives null in this stub, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => live.Find(g => g.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => live.FindAll(g => g.tag == tag).ToArray();

		internal static T[] All<T>() => live.SelectMany(g => g.components).OfType<T>().ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Camera camera => gameObject.camera;
		public AudioSource audio => GetComponent<AudioSource>();
		public GUIText guiText => GetComponent<GUIText>();

		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public double due;
		}

		static readonly List<Routine> routines = new List<Routine>();
		internal bool started;

		/// <summary>Runs the coroutine to its first yield now; the frame loop resumes it when due.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// StartCoroutine returns nothing here, where Unity returns a Coroutine.
			Routine r = new Routine { owner = this, steps = routine };
			if (Step(r)) routines.Add(r);
		}

		static bool Step(Routine r)
		{
			if (!r.steps.MoveNext()) return false;
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.due = Time.clock + (wait == null ? 0 : wait.seconds);
			return true;
		}

		/// <summary>Resumes each coroutine whose wait has passed in scaled time; a plain yield waits one frame.</summary>
		internal static void RunDueCoroutines()
		{
			routines.RemoveAll(r => r.owner.destroyed);
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || Time.clock + 1e-6 < r.due) continue;
				if (!Step(r)) routines.Remove(r);
			}
		}

		internal void Call(string callback, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(this, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
