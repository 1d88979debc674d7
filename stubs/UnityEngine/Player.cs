// Stand-in for the Unity player: its scenes, its frame loop and the static services that the scripts
// call (Application, Time, Input, PlayerPrefs, Debug, GUI, Screen). The host registers a builder for
// each scene, sets the input of each frame and runs the frames.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Player
	{
		const float FixedStep = 0.02f;
		/// <summary>
		/// One builder a scene, by scene index: it makes that scene's objects.
		/// </summary>
		public static readonly List<Action> scenes = new List<Action>();
		public static bool quit;
		public static int loads;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int pending = -1;
		internal static int loadedLevel;
		static float fixedTime;

		/// <summary>
		/// Ends the run: every object goes, and the scenes, settings and input are cleared.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToArray())
				Object.Destroy(g);
			scenes.Clear();
			quit = false;
			loads = 0;
			pending = -1;
			loadedLevel = 0;
			fixedTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll();
			Input.touches = new Touch[0];
			Input.keys.Clear();
			Input.held.Clear();
			GUI.labels.Clear();
		}

		/// <summary>
		/// One frame: Start for new scripts, FixedUpdate in fixed steps of scaled time, Update, OnGUI,
		/// then a level load that a script asked for.
		/// </summary>
		public static void Frame(float seconds)
		{
			foreach (MonoBehaviour b in Behaviours(objects))
			{
				if (b && !b.started)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			fixedTime += seconds * Time.timeScale;
			while (fixedTime >= FixedStep * 0.999f)
			{
				fixedTime -= FixedStep;
				Time.deltaTime = FixedStep;
				CallAll("FixedUpdate");
			}
			Time.deltaTime = seconds * Time.timeScale;
			CallAll("Update");
			GUI.labels.Clear();
			CallAll("OnGUI");
			Input.held = new HashSet<KeyCode>(Input.keys);
			if (pending >= 0)
				Load(pending);
		}

		/// <summary>
		/// A contact between two objects, as the physics engine reports it to both.
		/// </summary>
		public static void Contact(GameObject a, GameObject b)
		{
			foreach (MonoBehaviour s in Behaviours(new[] { a }))
				Call(s, "OnCollisionEnter", new Collision { gameObject = b });
			foreach (MonoBehaviour s in Behaviours(new[] { b }))
				Call(s, "OnCollisionEnter", new Collision { gameObject = a });
		}

		static void Load(int level)
		{
			pending = -1;
			foreach (GameObject g in objects.ToArray())
			{
				if (!g.kept)
					Object.Destroy(g);
			}
			loadedLevel = level;
			loads++;
			int first = objects.Count;
			scenes[level]();
			foreach (MonoBehaviour b in Behaviours(objects.GetRange(first, objects.Count - first)))
			{
				if (b)
					Call(b, "Awake");
			}
		}

		static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> from)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject g in from)
			{
				foreach (Component c in g.components)
				{
					if (c is MonoBehaviour)
						list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		static void CallAll(string method)
		{
			foreach (MonoBehaviour b in Behaviours(objects))
			{
				if (b && b.started)
					Call(b, method);
			}
		}

		static void Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(method);
			try
			{
				if (m != null)
					m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static string persistentDataPath = ".";

		public static int loadedLevel { get { return Player.loadedLevel; } }
		public static int levelCount { get { return Player.scenes.Count; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Player.pending = index;
		}

		public static void Quit()
		{
			Player.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public int fingerId;
	}

	/// <summary>
	/// What the host set for this frame, and the keys held in the frame before.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !held.Contains(key); }
	}

	/// <summary>
	/// Kept in memory for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public class GUISkin
	{
	}

	public class GUIStyle
	{
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}

	/// <summary>
	/// Keeps what OnGUI drew this frame, so the host can show it.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;
		public static readonly List<KeyValuePair<Rect, string>> labels = new List<KeyValuePair<Rect, string>>();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			labels.Add(new KeyValuePair<Rect, string>(position, text));
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
