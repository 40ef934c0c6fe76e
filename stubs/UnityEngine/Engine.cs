// Stand-in for the game engine (not on these machines): the frame loop, the clock, coroutines,
// Invoke and scene loading. The host registers the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances the clock by exactly this unscaled step, and the fixed step uses
		/// the same length, unlike Unity, where frame time follows the real clock and the fixed
		/// step is a separate setting (0.02 s by default).
		/// </summary>
		public const float Step = 1f / 30f;

		internal class Routine
		{
			public MonoBehaviour owner;
			public Stack<IEnumerator> stack;
			public string method;
			public double wakeAt;
			public int frame;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> all = new List<Component>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Routine> invokes = new List<Routine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static int pendingScene = -1;
		static bool building;
		static double fixedTime;
		static int frameCount;

		/// <summary>Registers the builder of the next scene in build order.</summary>
		public static void AddScene(string name, Action build) { scenes.Add((name, build)); }

		/// <summary>Forgets every object, scene, prefs cache and clock, as a fresh start of the app.</summary>
		public static void Reset()
		{
			objects.Clear(); all.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear(); scenes.Clear();
			pendingScene = -1;
			frameCount = 0;
			fixedTime = 0;
			Time.Reset();
			Input.Reset();
			GUI.Reset();
			PlayerPrefs.Reload();
			Physics.Reset();
		}

		internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed); }

		/// <summary>Every object of the scene, active or not, for the host to look at.</summary>
		public static GameObject[] Objects { get { return Live().ToArray(); } }

		internal static int SceneIndex(string name) { return scenes.FindIndex(s => s.name == name); }

		internal static void Load(int index)
		{
			if (index < 0 || index >= scenes.Count)
				Debug.Log("Scene " + index + " couldn't be loaded: it is not in the build");
			else
				pendingScene = index;
		}

		/// <summary>Runs one frame: fixed steps, Start, Update, coroutines, LateUpdate, OnGUI, then destroys and loads.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.Advance(Step);
			foreach (Component c in Running().Where(c => !c.started))
			{
				c.started = true;
				Call(c, "Start", null);
			}
			fixedTime += Time.deltaTime;
			while (fixedTime >= Step - 1e-6)
			{
				fixedTime -= Step;
				Physics.Simulate(Step);
				Broadcast("FixedUpdate");
			}
			Broadcast("Update");
			foreach (Routine r in routines.ToList())
				if (r.frame < frameCount && Time.time >= r.wakeAt && routines.Contains(r))
					Resume(r);
			foreach (Routine r in invokes.Where(r => Time.time >= r.wakeAt).ToList())
			{
				invokes.Remove(r);
				if (r.owner && r.owner.gameObject.activeInHierarchy)
					Call(r.owner, r.method, null);
			}
			Broadcast("LateUpdate");
			GUI.Reset();
			Broadcast("OnGUI");
			Input.EndFrame();
			foreach (Object o in doomed.ToList())
				Remove(o);
			doomed.Clear();
			if (pendingScene >= 0)
				LoadNow();
		}

		static void LoadNow()
		{
			int index = pendingScene;
			pendingScene = -1;
			foreach (GameObject g in Live().Where(g => !g.transform.root.gameObject.kept).ToList())
				Remove(g);
			Application.loadedLevel = index;
			Time.LevelLoaded();
			Debug.Log("Scene loaded: " + index + " " + scenes[index].name);
			int first = all.Count;
			building = true;
			try
			{
				scenes[index].build();
			}
			finally
			{
				building = false;
			}
			foreach (Component c in all.Skip(first).ToList())
				if (c.gameObject.activeInHierarchy)
					ActiveChanged(c, true);
		}

		static IEnumerable<Component> Running()
		{
			return all.ToList().Where(c => !c.destroyed && c.gameObject.activeInHierarchy && (c is not Behaviour b || b.enabled));
		}

		static void Broadcast(string method)
		{
			foreach (Component c in Running())
				if (c.started)
					Call(c, method, null);
		}

		internal static void Added(Component c)
		{
			all.Add(c);
			if (!building && c.gameObject.activeInHierarchy)
				ActiveChanged(c, true);
		}

		internal static void ActiveChanged(Component c, bool active)
		{
			if (active)
			{
				if (!c.awoken)
				{
					c.awoken = true;
					Call(c, "Awake", null);
				}
				if (c is not Behaviour b || b.enabled)
					Call(c, "OnEnable", null);
			}
			else
			{
				routines.RemoveAll(r => r.owner == c);
				Call(c, "OnDisable", null);
			}
		}

		internal static void Destroy(Object obj)
		{
			if (obj && !doomed.Contains(obj))
				doomed.Add(obj);
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject g)
			{
				foreach (Transform child in g.transform.Tree().Skip(1).ToList())
					Remove(child.gameObject);
				foreach (Component c in g.components.ToList())
					Remove(c);
				g.transform.parent = null;
				objects.Remove(g);
			}
			else if (obj is Component c)
			{
				if (c.gameObject.activeInHierarchy && c.awoken)
					ActiveChanged(c, false);
				c.gameObject.components.Remove(c);
				all.Remove(c);
				invokes.RemoveAll(r => r.owner == c);
			}
			obj.destroyed = true;
		}

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name) ?? a.GetType("UnityEngine." + name)).First(t => t != null);
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderByDescending(m => m.GetParameters().Length).FirstOrDefault();
				methods[(type, name)] = found;
			}
			return found;
		}

		/// <summary>Calls a script's method by name, as the engine does; an exception is logged and the frame goes on.</summary>
		internal static bool Call(Component c, string name, object arg)
		{
			MethodInfo m = Method(c.GetType(), name);
			if (m == null)
				return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { arg };
			if (args != null && arg != null && !m.GetParameters()[0].ParameterType.IsInstanceOfType(arg))
				args[0] = Convert.ChangeType(arg, m.GetParameters()[0].ParameterType);
			try
			{
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e)
			{
				LogException(c, name, e.InnerException);
			}
			return true;
		}

		static void LogException(Component c, string method, Exception e)
		{
			Debug.Log("Exception in " + c.GetType().Name + "." + method + ": " + e.GetType().Name + ": " + e.Message);
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Routine r = new Routine { owner = owner, stack = new Stack<IEnumerator>() };
			r.stack.Push(routine);
			routines.Add(r);
			Resume(r);
			// The returned Coroutine is an empty handle tied to nothing, so a routine that yields
			// it waits only one frame, unlike Unity, which resumes it when the started routine has
			// finished.
			return new Coroutine();
		}

		static void Resume(Routine r)
		{
			r.frame = frameCount;
			r.wakeAt = 0;
			try
			{
				while (r.stack.Count > 0)
				{
					if (!r.stack.Peek().MoveNext())
					{
						r.stack.Pop();
						continue;
					}
					object current = r.stack.Peek().Current;
					if (current is WaitForSeconds wait)
						r.wakeAt = Time.time + wait.seconds;
					else if (current is IEnumerator nested)
					{
						r.stack.Push(nested);
						continue;
					}
					return;
				}
			}
			catch (Exception e)
			{
				LogException(r.owner, "coroutine", e);
			}
			routines.Remove(r);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeSinceLevelLoad { get; private set; }
		internal static float unscaledTime { get; private set; }

		internal static void Reset() { timeScale = 1f; deltaTime = 0; time = 0; timeSinceLevelLoad = 0; unscaledTime = 0; }
		internal static void LevelLoaded() { timeSinceLevelLoad = 0; }

		internal static void Advance(float step)
		{
			deltaTime = step * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			unscaledTime += step;
		}
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android }

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Fixed at Android in this stub, unlike Unity, which reports the platform actually
		/// running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isEditor { get { return false; } }

		public static void LoadLevel(int index) { Engine.Load(index); }
		public static void LoadLevel(string name) { Engine.Load(Engine.SceneIndex(name)); }
		/// <summary>
		/// Only logs the address, unlike Unity, which opens it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
	}
}
