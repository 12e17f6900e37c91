// A stand-in for the Unity engine, not the engine: time, input, scenes, saved preferences and the
// frame loop. Host is the stand-in's own: the program that plays the engine's part registers its
// scene builders there, feeds the input and steps the frames.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	/// <summary>
	/// A fixed 1/60 s frame, scaled by timeScale.
	/// </summary>
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return timeScale / 60f; } }
		internal static float time;
	}

	/// <summary>
	/// Down and Up are true on the frame of the change only.
	/// </summary>
	public static class Input
	{
		internal static bool held, wasHeld;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Host.pending = name;
		}

		public static void Quit()
		{
			Host.Quitting = true;
		}
	}

	/// <summary>
	/// Kept as key=value lines in the file the host names; missing keys read 0.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> Read()
		{
			if (!File.Exists(Host.PrefsFile)) return new Dictionary<string, string>();
			return File.ReadAllLines(Host.PrefsFile).Select(l => l.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
		}

		static string Get(string key)
		{
			string value;
			return Read().TryGetValue(key, out value) ? value : "0";
		}

		static void Set(string key, string value)
		{
			Dictionary<string, string> values = Read();
			values[key] = value;
			File.WriteAllLines(Host.PrefsFile, values.Select(p => p.Key + "=" + p.Value));
		}

		public static int GetInt(string key) { return int.Parse(Get(key), CultureInfo.InvariantCulture); }
		public static float GetFloat(string key) { return float.Parse(Get(key), CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
	}

	public static class Debug
	{
		/// <summary>
		/// An editor aid: draws nothing here.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
	}

	public static class Host
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static string Scene { get; private set; }
		public static string PrefsFile;
		public static bool Quitting;
		internal static string pending;
		static readonly Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();

		/// <summary>
		/// Drops the scene's objects, runs the builder for name, then gives every active behaviour
		/// Awake and OnEnable.
		/// </summary>
		public static void Load(string name)
		{
			Objects.Clear();
			Physics2D.contacts.Clear();
			Scene = name;
			Scenes[name]();
			foreach (GameObject o in Objects.ToArray())
			{
				if (o.activeInHierarchy) Enable(o, true);
			}
		}

		/// <summary>
		/// One frame: Start for behaviours that have not had it, physics, then Update in creation order
		/// over the behaviours active at the frame's start; a level load comes at its end.
		/// </summary>
		public static void Step()
		{
			Component[] frame = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();
			foreach (Component c in frame.Where(c => !c.started && c.gameObject.activeInHierarchy))
			{
				c.started = true;
				Send(c, "Start");
			}
			Physics2D.Step();
			foreach (Component c in frame.Where(c => c.gameObject.activeInHierarchy)) Send(c, "Update");
			Input.wasHeld = Input.held;
			Input.keys.Clear();
			Time.time += Time.deltaTime;
			if (pending != null)
			{
				string next = pending;
				pending = null;
				Load(next);
			}
		}

		/// <summary>
		/// The mouse for the next frame: its position in screen pixels and whether the button is held.
		/// </summary>
		public static void Mouse(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Input.held = held;
		}

		/// <summary>
		/// A key pressed in the next frame.
		/// </summary>
		public static void Key(KeyCode key)
		{
			Input.keys.Add(key);
		}

		internal static void Enable(GameObject o, bool loading)
		{
			foreach (Component c in o.components.ToArray())
			{
				if (loading && c.awoken) continue;
				if (!c.awoken)
				{
					c.awoken = true;
					Send(c, "Awake");
				}
				Send(c, "OnEnable");
			}
			if (loading) return;
			foreach (Transform child in o.transform.children.ToArray())
			{
				if (child.gameObject.activeSelf) Enable(child.gameObject, false);
			}
		}

		internal static void SendAll(GameObject o, string message, params object[] arguments)
		{
			foreach (Component c in o.components.ToArray()) Send(c, message, arguments);
		}

		static void Send(Component c, string message, params object[] arguments)
		{
			var key = Tuple.Create(c.GetType(), message);
			MethodInfo method;
			if (!messages.TryGetValue(key, out method))
			{
				method = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[key] = method;
			}
			if (method != null) method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}
}
