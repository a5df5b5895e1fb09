// The host's side of the engine stand-in: scenes, the frame loop, coroutines and the player's
// input. The program that plays the game calls it; the scripts never do. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// The camera's view: an orthographic size of 5 over a 720 x 1280 portrait screen.
		public const float PixelsPerUnit = 128;

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static string sceneName;
		internal static string nextScene;
		internal static int frame;
		internal static double time;
		static bool loaded;

		public static IReadOnlyList<Transform> Roots
		{
			get { return roots; }
		}

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		/// <summary>
		/// Loads at once, with the pointer up. SceneManager.LoadScene waits for the end of the frame.
		/// </summary>
		public static void LoadScene(string name)
		{
			Input.held = Input.down = Input.up = false;
			Load(name);
		}

		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			time += deltaTime;
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in Active())
			{
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour b) live.Add(b);
				}
			}
			foreach (MonoBehaviour b in live)
			{
				if (!b.started && Runs(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in live)
			{
				if (b.started && Runs(b)) Call(b, "Update");
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && c.Ready()) c.Step();
			}
			coroutines.RemoveAll(c => c.done);
			foreach (GameObject go in destroyed)
			{
				go.transform.SetParent(null, false);
				roots.Remove(go.transform);
				Destroyed(go.transform);
			}
			destroyed.Clear();
			StopInactiveCoroutines();
			if (nextScene != null)
			{
				string name = nextScene;
				nextScene = null;
				Load(name);
			}
			Input.down = Input.up = false;
			Input.keys.Clear();
		}

		public static void SetPointer(Vector2 world)
		{
			Input.pointer = Camera.main.WorldToScreenPoint(world);
		}

		public static void SetButton(bool pressed)
		{
			if (pressed == Input.held) return;
			Input.held = pressed;
			Input.down = pressed;
			Input.up = !pressed;
		}

		public static void PressKey(KeyCode key)
		{
			Input.keys.Add(key);
		}

		public static void SetNetwork(NetworkReachability reachability)
		{
			Application.internetReachability = reachability;
		}

		public static void SetPrefsFile(string path)
		{
			PlayerPrefs.file = path;
		}

		// Empties the scene and builds it again; statics survive.
		static void Load(string name)
		{
			foreach (Transform root in roots.ToArray()) Destroyed(root);
			roots.Clear();
			coroutines.Clear();
			sceneName = name;
			loaded = false;
			scenes[name]();
			loaded = true;
			foreach (Transform root in roots.ToArray())
			{
				if (root.gameObject.activeInHierarchy) Awake(root.gameObject);
			}
		}

		internal static void Awake(GameObject top)
		{
			if (!loaded) return;
			foreach (GameObject go in Active(top.transform, new List<GameObject>()))
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour b && !b.awoken)
					{
						b.awoken = true;
						Call(b, "Awake");
					}
				}
			}
		}

		// Marks the object and its children destroyed and calls OnDestroy on the awoken scripts.
		static void Destroyed(Transform t)
		{
			if (t.gameObject.destroyed) return;
			t.gameObject.destroyed = true;
			foreach (Component c in t.gameObject.components)
			{
				if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
			}
			foreach (Transform child in t.children) Destroyed(child);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			c.Step();
			if (!c.done) coroutines.Add(c);
			return c;
		}

		// A coroutine stops when its owner's object is deactivated or destroyed.
		internal static void StopInactiveCoroutines()
		{
			foreach (Coroutine c in coroutines)
			{
				if (!c.owner.gameObject.activeInHierarchy) c.done = true;
			}
		}

		// The objects active in the scene, in drawing order.
		public static List<GameObject> Active()
		{
			List<GameObject> list = new List<GameObject>();
			foreach (Transform root in roots) Active(root, list);
			return list;
		}

		static List<GameObject> Active(Transform t, List<GameObject> list)
		{
			if (!t.gameObject.activeSelf) return list;
			list.Add(t.gameObject);
			foreach (Transform child in t.children) Active(child, list);
			return list;
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.activeInHierarchy;
		}

		static void Call(MonoBehaviour b, string name)
		{
			Type type = b.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				}
				methods[(type, name)] = method;
			}
			method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	/// <summary>
	/// null waits a frame, WaitForSeconds that much game time, WWW until it is done.
	/// </summary>
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		int yieldFrame;
		double until;
		WWW download;

		internal void Step()
		{
			if (!routine.MoveNext())
			{
				done = true;
				return;
			}
			yieldFrame = Engine.frame;
			until = routine.Current is WaitForSeconds wait ? Engine.time + wait.seconds : 0;
			download = routine.Current as WWW;
		}

		internal bool Ready()
		{
			return Engine.frame > yieldFrame && Engine.time >= until && (download == null || download.isDone);
		}
	}
}
