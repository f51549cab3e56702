// Stand-in for the Unity engine (UnityEngine): the player loop that runs a scene's scripts frame by
// frame, and the engine's static services (time, screen, input, application, preferences,
// resources, log). The host program builds the scenes and feeds the input. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// What the host sees of the engine: the scene's objects, the levels it builds, a frame, and the
	/// lines that tell what happened (scenes, logs, sounds, URLs, plug-in calls).
	/// </summary>
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float due;
			public float repeatRate;
		}

		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> log = new List<string>();
		// What the last frame's OnGUI drew, a line each.
		public static List<string> screen = new List<string>();
		// Build order: each action builds the scene of its index.
		public static Action[] levels;
		internal static bool building;
		public static bool quit;
		internal static float time;
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<Invocation> invocations = new List<Invocation>();
		internal static int levelToLoad = -1;

		/// <summary>
		/// Starts as a new process would: nothing loaded, no preferences, no input, time running,
		/// the plug-ins' stand-ins as new.
		/// </summary>
		public static void Reset ()
		{
			foreach (GameObject o in objects.ToArray())
			{
				o.DestroyNow();
			}
			log.Clear();
			screen.Clear();
			invocations.Clear();
			toDestroy.Clear();
			PlayerPrefs.values.Clear();
			AdMobAndroid.interstitialReady = false;
			PlayGameServices.signedIn = false;
			PlayGameServices.bestScores.Clear();
			Input.Reset();
			Random.generator = new System.Random(0);
			levelToLoad = -1;
			time = 0;
			Time.timeScale = 1;
			quit = false;
		}

		/// <summary>
		/// Drops the scene's objects and builds the level; once all of its objects are wired, their
		/// behaviours wake.
		/// </summary>
		public static void LoadLevel (int index)
		{
			foreach (GameObject o in objects.ToArray())
			{
				o.DestroyNow();
			}
			invocations.Clear();
			log.Add("scene " + index + " " + levels[index].Method.Name);
			building = true;
			levels[index]();
			building = false;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				behaviour.Call("Awake");
			}
		}

		/// <summary>
		/// One frame as Unity runs it: Start before a behaviour's first Update, Update, animations,
		/// due Invoke calls, OnGUI; then pending Destroy calls and a requested level.
		/// </summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && Running(behaviour))
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Running(behaviour))
				{
					behaviour.Call("Update");
				}
			}
			foreach (GameObject o in objects.ToArray())
			{
				Animation animation = o.animation;
				if (animation && o.activeInHierarchy)
				{
					animation.Advance(Time.deltaTime);
				}
			}
			foreach (Invocation invocation in invocations.ToArray())
			{
				if (invocation.due <= time && invocations.Contains(invocation))
				{
					if (invocation.repeatRate > 0)
					{
						invocation.due += invocation.repeatRate;
					}
					else
					{
						invocations.Remove(invocation);
					}
					if (invocation.behaviour)
					{
						invocation.behaviour.Call(invocation.method);
					}
				}
			}
			screen.Clear();
			GUI.BeginFrame();
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.started && Running(behaviour))
				{
					behaviour.Call("OnGUI");
				}
			}
			foreach (Object o in toDestroy.ToArray())
			{
				o.DestroyNow();
			}
			toDestroy.Clear();
			invocations.RemoveAll(i => !i.behaviour);
			if (levelToLoad >= 0)
			{
				int level = levelToLoad;
				levelToLoad = -1;
				LoadLevel(level);
			}
		}

		private static bool Running (MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		private static List<MonoBehaviour> Behaviours ()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject o in objects.ToArray())
			{
				behaviours.AddRange(o.GetComponents<MonoBehaviour>());
			}
			return behaviours;
		}
	}

	public static class Time
	{
		// The last frame's length in game time: the real frame times timeScale.
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static int sleepTimeout;
	}

	public enum KeyCode
	{
		Return,
		Escape,
		Pause,
		LeftShift,
		RightShift,
		LeftArrow,
		RightArrow
	}

	/// <summary>
	/// The host sets the input of each frame: keys going down and up, the pointer (the left mouse
	/// button or a finger; y up from the bottom of the screen) and the accelerometer.
	/// </summary>
	public static class Input
	{
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static List<KeyCode> keysUp = new List<KeyCode>();
		public static bool buttonDown, buttonHeld, buttonUp;
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		internal static void Reset ()
		{
			keysDown.Clear();
			keysUp.Clear();
			buttonDown = buttonHeld = buttonUp = false;
			mousePosition = acceleration = Vector3.zero;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && buttonDown;
		}

		public static bool GetMouseButton (int button)
		{
			return button == 0 && buttonHeld;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && buttonUp;
		}
	}

	public enum RuntimePlatform
	{
		Android,
		IPhonePlayer
	}

	public enum SystemLanguage
	{
		Spanish,
		German,
		French,
		Italian,
		Portuguese,
		Turkish,
		Unknown
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;

		// From the process's UI culture, so LANG=es_ES.UTF-8 gives Spanish.
		public static SystemLanguage systemLanguage
		{
			get
			{
				SystemLanguage language;
				string name = CultureInfo.CurrentUICulture.EnglishName.Split(' ')[0];
				return Enum.TryParse(name, out language) ? language : SystemLanguage.Unknown;
			}
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel (int index)
		{
			Engine.levelToLoad = index;
		}

		public static void Quit ()
		{
			Engine.log.Add("quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			Engine.log.Add("url " + url);
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey (string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt (string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static string GetString (string key)
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
		}
	}

	public static class Resources
	{
		// The game ships no art here: each path loads a blank texture named by it.
		public static Object Load (string path)
		{
			return new Texture2D(64, 64) { name = path };
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Engine.log.Add("log " + message);
		}
	}
}
