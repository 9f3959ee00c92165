// Stand-in for Unity's player loop: frames, the lifecycle calls, destroys, the log; Time, Input, Debug, Screen, SystemInfo, Application.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// What the host and tests drive: Reset, Frame, Run, the log and the back key.
	/// </summary>
	public static class Engine
	{
		public const double FrameTime = 1.0 / 30.0;

		public static bool Echo;

		internal static int building;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool pendingBack;
		internal static bool backDown;
		static readonly List<string> log = new List<string>();
		static readonly HashSet<string> errors = new HashSet<string>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public static List<GameObject> Roots
		{
			get
			{
				var roots = new List<GameObject>();
				foreach (var go in objects)
				{
					if (!go.destroyed && go.scene && go.transform.parent == null)
					{
						roots.Add(go);
					}
				}
				return roots;
			}
		}

		public static void Print(string line)
		{
			log.Add(line);
			if (Echo)
			{
				Console.WriteLine(line);
			}
		}

		public static string[] TakeLog()
		{
			var lines = log.ToArray();
			log.Clear();
			errors.Clear();
			return lines;
		}

		public static void PressBack()
		{
			pendingBack = true;
		}

		public static string PathOf(GameObject go)
		{
			string path = go.name;
			for (var t = go.transform.parent; t != null; t = t.parent)
			{
				path = t.gameObject.name + "/" + path;
			}
			return path;
		}

		/// <summary>Destroys every live object and starts time, input, the log and the loaded resources anew.</summary>
		public static void Reset()
		{
			foreach (var go in Roots)
			{
				DestroyNow(go);
			}
			objects.Clear();
			behaviours.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			Time.Reset();
			pendingBack = false;
			backDown = false;
			Random.seed = 1;
			Resources.Clear();
			PrefabBuilder.Clear();
			log.Clear();
			errors.Clear();
		}

		/// <summary>Brings a tree built outside the scene (a built prefab) into the scene: Awake and OnEnable run.</summary>
		public static void AddToScene(GameObject go)
		{
			go.transform.Detach();
			go.scene = true;
			Refresh(go);
		}

		public static void Run(float realSeconds)
		{
			int frames = (int)Math.Round(realSeconds / FrameTime);
			for (int i = 0; i < frames; ++i)
			{
				Frame();
			}
		}

		/// <summary>One frame of 1/30 s real time.</summary>
		public static void Frame()
		{
			Time.Advance(FrameTime);
			backDown = pendingBack;
			pendingBack = false;
			var list = behaviours.ToArray();
			foreach (var b in list)
			{
				if (b.enabledCalled && !b.started && b is MonoBehaviour)
				{
					b.started = true;
					var r = Call(b, "Start");
					if (r is IEnumerator e)
					{
						((MonoBehaviour)b).StartCoroutine(e);
					}
				}
			}
			foreach (var b in list)
			{
				if (b.enabledCalled && b.started)
				{
					Call(b, "Update");
				}
			}
			foreach (var c in coroutines.ToArray())
			{
				c.Step(false);
			}
			foreach (var b in list)
			{
				if (b.enabledCalled && b.started)
				{
					Call(b, "LateUpdate");
				}
				// Animations step here, after each behaviour's LateUpdate, while Unity advances
				// them after Update and before LateUpdate.
				if (b.enabledCalled && b is Animation a)
				{
					a.Advance(Time.deltaTime);
				}
			}
			ProcessDestroys();
			behaviours.RemoveAll(b => b.destroyed);
			objects.RemoveAll(o => o.destroyed);
			backDown = false;
		}

		internal static void ProcessDestroys()
		{
			while (pendingDestroy.Count > 0)
			{
				var o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
		}

		/// <summary>Calls a lifecycle method found by name (private or public, on the class or its bases); logs what it throws.</summary>
		internal static object Call(object target, string name, params object[] args)
		{
			var m = Find(target.GetType(), name, args.Length);
			if (m == null)
			{
				return null;
			}
			try
			{
				return m.Invoke(target, args.Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				PrintException(target.GetType().Name + "." + name + ": " + Describe(e.InnerException));
				return null;
			}
		}

		internal static MethodInfo Find(Type type, string name, int argCount)
		{
			string key = type.FullName + ":" + name + ":" + argCount;
			if (methods.TryGetValue(key, out var found))
			{
				return found;
			}
			for (var t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition)
					{
						found = m;
						break;
					}
				}
			}
			methods[key] = found;
			return found;
		}

		/// <summary>An exception the game's code threw into the engine; one that repeats is logged once until the log is taken.</summary>
		internal static void PrintException(string what)
		{
			if (errors.Add(what))
			{
				Print("[exception] " + what);
			}
		}

		/// <summary>"Type: message at Class.Method" for a log line, naming the innermost method of the game's assembly.</summary>
		public static string Describe(Exception e)
		{
			var frames = new System.Diagnostics.StackTrace(e).GetFrames();
			MethodBase at = null;
			foreach (var frame in frames ?? new System.Diagnostics.StackFrame[0])
			{
				var m = frame.GetMethod();
				if (m != null && (at == null || (m.DeclaringType != null && m.DeclaringType.Assembly == typeof(Engine).Assembly && at.DeclaringType?.Assembly != typeof(Engine).Assembly)))
				{
					at = m;
				}
			}
			return e.GetType().Name + ": " + e.Message + (at == null ? "" : " at " + (at.DeclaringType != null ? at.DeclaringType.Name + "." : "") + at.Name);
		}

		internal static void Register(GameObject go)
		{
			go.scene = building == 0;
			objects.Add(go);
		}

		/// <summary>Brings every component under go up to date with its object's state: Awake, OnEnable, OnDisable.</summary>
		internal static void Refresh(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				Apply(c);
			}
			foreach (var child in go.transform.children.ToArray())
			{
				Refresh(child.gameObject);
			}
		}

		internal static void Apply(Component c)
		{
			var b = c as Behaviour;
			if (b == null || b.destroyed)
			{
				return;
			}
			if (!b.awoken && b.gameObject.activeInHierarchy)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			bool want = b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
			if (want && !b.enabledCalled)
			{
				b.enabledCalled = true;
				Call(b, "OnEnable");
			}
			else if (!want && b.enabledCalled)
			{
				b.enabledCalled = false;
				Call(b, "OnDisable");
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o is GameObject go)
			{
				if (go.destroyed)
				{
					return;
				}
				Callbacks(go);
				Mark(go);
				go.transform.Detach();
			}
			else if (o is Component c && !(c is Transform))
			{
				if (c.destroyed)
				{
					return;
				}
				Gone(c);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if (o != null)
			{
				o.destroyed = true;
			}
		}

		static void Callbacks(GameObject go)
		{
			foreach (var c in go.components.ToArray())
			{
				Gone(c);
			}
			foreach (var child in go.transform.children.ToArray())
			{
				Callbacks(child.gameObject);
			}
		}

		static void Gone(Component c)
		{
			var b = c as Behaviour;
			if (b == null)
			{
				return;
			}
			if (b.enabledCalled)
			{
				b.enabledCalled = false;
				Call(b, "OnDisable");
			}
			if (b.awoken && !b.destroyCalled)
			{
				b.destroyCalled = true;
				Call(b, "OnDestroy");
			}
		}

		static void Mark(GameObject go)
		{
			go.destroyed = true;
			foreach (var c in go.components)
			{
				c.destroyed = true;
			}
			foreach (var child in go.transform.children)
			{
				Mark(child.gameObject);
			}
		}

		/// <summary>Every live, non-destroyed object in the scene, parents before children.</summary>
		public static List<GameObject> SceneObjects()
		{
			var stack = new List<GameObject>();
			foreach (var root in Roots)
			{
				Walk(root, stack);
			}
			return stack;
		}

		static void Walk(GameObject go, List<GameObject> into)
		{
			into.Add(go);
			foreach (var child in go.transform.children)
			{
				Walk(child.gameObject, into);
			}
		}
	}

	public static class Time
	{
		static double scaled;
		static double real = 1.5;

		public static float timeScale = 1f;
		/// <summary>
		/// Always 1/30 s times timeScale, since Engine.Frame passes a fixed step; Unity's follows
		/// the real length of each frame.
		/// </summary>
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get { return (float)scaled; } }
		public static float realtimeSinceStartup { get { return (float)real; } }
		public static int frameCount { get; private set; }

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = 0f;
			unscaledDeltaTime = 0f;
			scaled = 0.0;
			real = 1.5;
			frameCount = 0;
		}

		internal static void Advance(double dt)
		{
			frameCount++;
			unscaledDeltaTime = (float)dt;
			deltaTime = (float)(dt * timeScale);
			scaled += dt * timeScale;
			real += dt;
		}
	}

	public enum KeyCode
	{
		None,
		Backspace,
		Tab,
		Return,
		Escape,
		Space,
		Menu
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>The only input is the Android back key (Escape), down for one frame after Engine.PressBack.</summary>
	public static class Input
	{
		public static int touchCount { get { return 0; } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Escape && Engine.backDown;
		}

		public static bool GetKey(KeyCode key)
		{
			return GetKeyDown(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return false;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return false;
		}

		public static bool GetMouseButton(int button)
		{
			return false;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return false;
		}

		public static Touch GetTouch(int index)
		{
			return new Touch();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Print(message == null ? "Null" : message.ToString());
		}

		public static void LogWarning(object message)
		{
			Engine.Print("[warning] " + message);
		}

		public static void LogError(object message)
		{
			Engine.Print("[error] " + message);
		}

		/// <summary>
		/// Writes one line naming the innermost method of the game's code, where Unity logs the
		/// exception with its full stack trace.
		/// </summary>
		public static void LogException(Exception e)
		{
			Engine.Print("[exception] " + Engine.Describe(e));
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 960 by 640 and writable here; Unity reports the real screen size through
		/// read-only properties.
		/// </summary>
		public static int width = 960;
		public static int height = 640;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Fixed at 2048 here, where Unity reports the device's memory in megabytes.
		/// </summary>
		public static int systemMemorySize = 2048;
	}

	public static class Application
	{
		/// <summary>
		/// Only logs: the program keeps running, whereas Unity's player exits (the editor ignores
		/// the call).
		/// </summary>
		public static void Quit()
		{
			Engine.Print("[app] quit");
		}

		/// <summary>
		/// Only logs the name: no scene is loaded and the current objects stay, whereas Unity
		/// replaces the scene with the named level.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.Print("[app] load level " + name);
		}
	}
}
