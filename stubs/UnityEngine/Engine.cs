/*
 * Stand-in for the game engine's player loop (UnityEngine 4.x): the scene list and the frame loop
 * that a host drives, with time, scene loading, input, the screen, saved preferences and GUI
 * buttons. Nothing is drawn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The host's side of the engine: it registers scenes, boots a run and runs frames.</summary>
	public static class Engine
	{
		class Pending { public MonoBehaviour target; public string method; public float time, rate; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static List<Pending> invokes = new List<Pending>();
		static List<KeyValuePair<GameObject, float>> doomed = new List<KeyValuePair<GameObject, float>>();
		static string nextScene;

		/// <summary>Counts runs of the program: each Boot starts one.</summary>
		public static int run { get; private set; }
		public static bool quit { get; internal set; }

		/// <summary>The live objects of the loaded scene, in the order they were made.</summary>
		public static IEnumerable<GameObject> Scene { get { return objects.Where(o => o.live).ToList(); } }

		public static void Register(string name, Action build) { scenes[name] = build; }

		/// <summary>Keeps an object (a prefab) and its children out of the scene.</summary>
		public static GameObject Asset(GameObject go)
		{
			go.asset = true;
			return go;
		}

		/// <summary>Starts a new run of the program at the given scene.</summary>
		public static void Boot(string scene)
		{
			run++;
			quit = false;
			Time.time = 0;
			Time.frameCount = 0;
			Input.Reset();
			Load(scene);
		}

		static void Load(string scene)
		{
			Action build;
			if (!scenes.TryGetValue(scene, out build)) throw new ArgumentException("no scene named " + scene);
			Console.WriteLine("[scene] " + scene);
			objects = new List<GameObject>();
			invokes = new List<Pending>();
			doomed = new List<KeyValuePair<GameObject, float>>();
			Application.loadedLevelName = scene;
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToList()) go.Wake();
		}

		public static void Run(int frames)
		{
			for (int i = 0; i < frames && !quit; i++) Frame();
		}

		/// <summary>One frame: Start where due, FixedUpdate, Update, due invokes, OnGUI, then
		/// destruction and a requested scene load.</summary>
		public static void Frame()
		{
			Time.frameCount++;
			List<MonoBehaviour> scripts = objects.Where(o => o.live && o.activeInHierarchy).SelectMany(o => o.Components).OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in scripts)
				if (!b.started)
				{
					b.gameObject.Wake();
					b.started = true;
					Call(b, "Start");
				}
			foreach (string phase in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in scripts)
					if (b.gameObject.live && b.gameObject.activeInHierarchy) Call(b, phase);
			for (Pending c; (c = invokes.Where(i => i.time <= Time.time).OrderBy(i => i.time).FirstOrDefault()) != null; )
			{
				if (c.rate > 0) c.time += c.rate; else invokes.Remove(c);
				Call(c.target, c.method);
			}
			foreach (MonoBehaviour b in scripts)
				if (b.gameObject.live && b.gameObject.activeInHierarchy) Call(b, "OnGUI");
			foreach (var d in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(d);
				Remove(d.Key);
			}
			Input.EndFrame();
			Time.time += Time.deltaTime;
			if (nextScene != null)
			{
				string scene = nextScene;
				nextScene = null;
				Load(scene);
			}
		}

		static void Remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			invokes.RemoveAll(i => i.target.gameObject == go);
			foreach (Transform child in go.transform.children.ToList()) Remove(child.gameObject);
		}

		/// <summary>Calls a script's method by name, as the engine does; what it throws is logged
		/// and the frame goes on.</summary>
		internal static void Call(MonoBehaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null) return;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine("[exception] " + b.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}

		internal static void Schedule(MonoBehaviour b, string method, float time, float rate)
		{
			invokes.Add(new Pending { target = b, method = method, time = Time.time + time, rate = rate });
		}

		internal static void Destroy(GameObject go, float t) { doomed.Add(new KeyValuePair<GameObject, float>(go, Time.time + t)); }

		internal static void LoadLevel(string name) { nextScene = name; }
	}

	public static class Time
	{
		/// <summary>A fixed step of 1/60 s.</summary>
		public static float deltaTime { get { return 1f / 60f; } }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>Replaces the scene at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		/// <summary>There is no browser: the address is printed.</summary>
		public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	/// <summary>Input that the host sets between frames.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();

		/// <summary>Holds a key (or KeyCode.Mouse0, the mouse button) down, or lets it go.</summary>
		public static void Hold(KeyCode key, bool down)
		{
			if (down) held.Add(key); else held.Remove(key);
		}

		internal static void Reset()
		{
			held.Clear();
			before.Clear();
		}

		internal static void EndFrame() { before = new HashSet<KeyCode>(held); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKey(string name) { return GetKey(Key(name)); }
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0); }

		static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }
	}

	/// <summary>Saved ints, kept in a plain file (one "key=value" a line) so they last from run to run.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "falling-blocks", "playerprefs.txt");

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(path)) return new Dictionary<string, int>();
			return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class GUI
	{
		/// <summary>True in the frame the mouse button goes down inside rect (y from the top).</summary>
		public static bool Button(Rect rect, string text)
		{
			return Input.GetMouseButtonDown(0) && rect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}
}
