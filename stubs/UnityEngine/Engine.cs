// Stand-in for the engine (UnityEngine), not the engine itself: the frame loop, scenes, time, input,
// the screen, the application, the log and saved preferences, written from what the game's scripts
// and the host example call. Engine is the host's side of it; what happens is printed to its output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's side: a builder for each scene name, the frame loop, one frame's input and what the
	/// last frame drew.
	/// </summary>
	public static class Engine
	{
		public const float step = 1f / 30f;
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static TextWriter output = Console.Out;
		public static string prefsFile => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>
		/// A tap for OnGUI, origin at the top left.
		/// </summary>
		public static Vector2? click;
		public static List<Drawn> drawn = new List<Drawn>();
		public static bool quit;
		public static string loadedLevel;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> toDestroy = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static string nextLevel;
		static AsyncOperation nextLevelLoad;
		static double clock;
		static string lastLine;

		public static void Print(string line)
		{
			lastLine = line;
			output.WriteLine(line);
		}

		internal static string Number(float value) => value.ToString("0.##", CultureInfo.InvariantCulture);

		public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

		/// <summary>
		/// The scene's objects that are active.
		/// </summary>
		internal static IEnumerable<GameObject> Live() => objects.Where(o => o.live && o.activeInHierarchy);

		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			toDestroy.Clear();
			nextLevel = null;
			loadedLevel = null;
			quit = false;
			clock = 0;
			Time.time = 0f;
			Time.frameCount = 0;
			Time.timeScale = 1f;
			PlayerPrefs.Reload();
		}

		internal static bool Known(string level)
		{
			if (level != null && scenes.ContainsKey(level))
				return true;
			Debug.LogError("Level '" + level + "' couldn't be loaded: it is not a scene of this build");
			return false;
		}

		internal static void LoadAtEndOfFrame(string level, AsyncOperation load)
		{
			if (Known(level))
			{
				nextLevel = level;
				nextLevelLoad = load;
			}
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene and wakes it.
		/// </summary>
		public static void Load(string level)
		{
			if (!Known(level))
				return;
			foreach (GameObject o in objects.Where(o => !o.root.kept).ToArray())
				Remove(o);
			loadedLevel = level;
			Print("scene: " + level);
			building = true;
			scenes[level]();
			building = false;
			foreach (GameObject o in objects.ToArray())
				Wake(o);
			if (nextLevelLoad != null)
				nextLevelLoad.isDone = true;
			nextLevelLoad = null;
		}

		public static void Frame()
		{
			Time.deltaTime = step * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			Time.frameCount++;
			MonoBehaviour[] scripts = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => s.enabled).ToArray();
			foreach (MonoBehaviour s in scripts.Where(s => !s.started))
			{
				s.started = true;
				if (Call(s, Method(s.GetType(), "Start"), null) is IEnumerator routine)
					StartRoutine(s, routine);
			}
			foreach (MonoBehaviour s in scripts.Where(s => s.alive))
				Call(s, Method(s.GetType(), "Update"), null);
			foreach (Routine r in routines.ToArray())
				if (r.owner.alive && r.ready && !r.Next())
					routines.Remove(r);
			drawn.Clear();
			GUI.matrix = Matrix4x4.identity;
			foreach (MonoBehaviour s in scripts.Where(s => s.alive))
				Call(s, Method(s.GetType(), "OnGUI"), null);
			touches = new Touch[0];
			keys.Clear();
			click = null;
			foreach (Object o in toDestroy.ToArray())
				Remove(o);
			toDestroy.Clear();
			if (nextLevel != null)
			{
				string level = nextLevel;
				nextLevel = null;
				Load(level);
			}
		}

		static void Remove(Object target)
		{
			if (target is Component c)
				c.gameObject.components.Remove(c);
			if (!(target is GameObject go))
				return;
			go.transform.parent?.children.Remove(go.transform);
			foreach (GameObject o in go.Tree())
			{
				o.destroyed = true;
				objects.Remove(o);
			}
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
		}

		/// <summary>
		/// Awake for the object's scripts once it is in the scene and active; deferred while a scene is
		/// built, so the builder's field values are in place.
		/// </summary>
		internal static void Wake(GameObject o)
		{
			if (building || !o.live || !o.activeInHierarchy)
				return;
			foreach (MonoBehaviour s in o.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToArray())
			{
				s.awoken = true;
				Call(s, Method(s.GetType(), "Awake"), null);
			}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return m;
		}

		/// <summary>
		/// A script's exception is logged, as the engine does, and the game goes on.
		/// </summary>
		internal static object Call(MonoBehaviour script, MethodInfo method, object value)
		{
			if (method == null)
				return null;
			try
			{
				return method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException.GetType().Name + " in " + script.GetType().Name + "." + method.Name + ": " + e.InnerException.Message);
				return null;
			}
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			if (r.Next())
				routines.Add(r);
		}

		/// <summary>
		/// A coroutine goes on after Update: yield null in the next frame, WaitForSeconds after that
		/// much game time, an AsyncOperation once its scene has loaded.
		/// </summary>
		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			int frame;
			double due;
			AsyncOperation load;

			public bool ready => load != null ? load.isDone : Time.frameCount > frame && clock + 1E-04 >= due;

			public bool Next()
			{
				try
				{
					if (!body.MoveNext())
						return false;
				}
				catch (Exception e)
				{
					Debug.LogError(e.GetType().Name + " in " + owner.GetType().Name + ": " + e.Message);
					return false;
				}
				frame = Time.frameCount;
				load = body.Current as AsyncOperation;
				due = clock + ((body.Current as WaitForSeconds)?.seconds ?? 0f);
				return true;
			}
		}

		/// <summary>
		/// Repeats of the same log line in a row are printed once.
		/// </summary>
		internal static void Log(string line)
		{
			if (line != lastLine)
				Print(line);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AsyncOperation
	{
		public bool isDone;
	}

	/// <summary>
	/// A fixed step per frame times timeScale; a timeScale of 0 freezes game time.
	/// </summary>
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1f;
		public static int frameCount;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
		public float deltaTime;
	}

	/// <summary>
	/// Set by the host for one frame; positions have their origin at the bottom left.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches => Engine.touches;
		public static int touchCount => Engine.touches.Length;

		public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
	}

	public static class Screen
	{
		public static int width = 1024, height = 768, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		/// <summary>
		/// Takes effect at the end of the current frame.
		/// </summary>
		public static void LoadLevel(string name) => Engine.LoadAtEndOfFrame(name, null);

		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation load = new AsyncOperation();
			Engine.LoadAtEndOfFrame(levelName, load);
			return load;
		}

		public static void OpenURL(string url) => Engine.Print("url: " + url);

		public static void Quit()
		{
			Engine.quit = true;
			Engine.Print("quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log("log: " + message);

		public static void LogError(object message) => Engine.Print("error: " + message);
	}

	/// <summary>
	/// Kept in a file, PLAYERPREFS_FILE or playerprefs.txt in the working folder, one "key type value"
	/// a line.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;

		static Dictionary<string, object> saved
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					foreach (string[] p in File.Exists(Engine.prefsFile) ? File.ReadAllLines(Engine.prefsFile).Select(l => l.Split(' ')) : new string[0][])
						values[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture) : (object)float.Parse(p[2], CultureInfo.InvariantCulture);
				}
				return values;
			}
		}

		internal static void Reload() => values = null;

		public static bool HasKey(string key) => saved.ContainsKey(key);

		public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out object v) && v is int i ? i : defaultValue;

		public static float GetFloat(string key, float defaultValue = 0f) => saved.TryGetValue(key, out object v) && v is float f ? f : defaultValue;

		public static void SetInt(string key, int value) => Save(key, value);

		public static void SetFloat(string key, float value) => Save(key, value);

		public static void DeleteAll()
		{
			saved.Clear();
			Save(null, null);
		}

		static void Save(string key, object value)
		{
			if (key != null)
				saved[key] = value;
			File.WriteAllLines(Engine.prefsFile, saved.OrderBy(p => p.Key, StringComparer.Ordinal)
				.Select(p => p.Key + (p.Value is int ? " int " : " float ") + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
	}
}
