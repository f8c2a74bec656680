// Engine stand-in (not Unity): runs the frames that Unity would run, loads levels through the host's
// scene builders, and holds the engine's global services that the scripts call (Time, Screen,
// Application, Debug, RenderSettings). Each frame is 0.02 s times Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		// The host's part: the builder of the scene of that name, or null where it has none.
		public static Func<string, Action> Scenes;
		// The host's part, as Unity's project setting for script execution order: a script type's
		// place, lower first; a type not named here runs at 0, in the order its object was made.
		public static readonly Dictionary<Type, int> ScriptOrder = new Dictionary<Type, int>();
		public static bool Quitting;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Object> Doomed = new List<Object>();
		internal static string LevelAsked;
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float wake, int frame)> Routines = new();
		static int pintFrame;

		public static IEnumerable<GameObject> ActiveObjects => Objects.Where(g => g.activeInHierarchy && !g.dead).ToList();

		internal static void Print(string line) => Console.WriteLine(line);

		// Every object goes, with the clock, the input and the level; then the named scene loads.
		public static void Start(string level)
		{
			foreach (GameObject gob in Objects.ToList()) Kill(gob);
			Doomed.Clear();
			Routines.Clear();
			Physics.Reset();
			Input.Reset();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			RenderSettings.fog = false;
			LevelAsked = null;
			Quitting = false;
			Load(level);
		}

		public static void Frame()
		{
			pintFrame++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Scripts())
				if (!b.pbooStarted)
				{
					b.pbooStarted = true;
					Send(b, "Start", null);
				}
			if (Time.timeScale > 0)
			{
				Each("FixedUpdate");
				Physics.Step();
			}
			Each("Update");
			foreach (var r in Routines.ToList())
				if (r.frame < pintFrame && Time.time >= r.wake - 1e-4f)
				{
					Routines.Remove(r);
					if (!r.owner.dead) Resume(r.owner, r.routine);
				}
			foreach (GameObject gob in ActiveObjects)
				foreach (AudioSource a in gob.components.OfType<AudioSource>()) a.Tick();
			GUI.Drawing.Clear();
			Each("OnGUI");
			GUI.Drawn = GUI.Drawing.ToList();
			foreach (Object obj in Doomed.ToList())
				if (obj is GameObject gob) Kill(gob);
				else if (obj is Component c && !(c is Transform))
				{
					c.destroyed = true;
					c.gameObject.components.Remove(c);
				}
			Doomed.Clear();
			Input.EndFrame();
			if (LevelAsked != null)
			{
				string strLevel = LevelAsked;
				LevelAsked = null;
				Load(strLevel);
			}
		}

		// A name that the host has no scene for loads nothing; otherwise every object but the
		// DontDestroyOnLoad ones goes.
		static void Load(string level)
		{
			Action build = Scenes?.Invoke(level);
			if (build == null) return;
			foreach (GameObject gob in Objects.ToList()) if (!Kept(gob)) Kill(gob);
			Physics.Reset();
			Application.loadedLevelName = level;
			build();
		}

		static bool Kept(GameObject gob)
		{
			for (Transform t = gob.transform; t != null; t = t.parent) if (t.gameObject.pbooKeep) return true;
			return false;
		}

		static void Kill(GameObject gob)
		{
			foreach (Transform t in gob.transform.children.ToArray()) Kill(t.gameObject);
			gob.destroyed = true;
			Objects.Remove(gob);
		}

		static List<MonoBehaviour> Scripts() => ActiveObjects.SelectMany(g => g.components.OfType<MonoBehaviour>())
			.Where(b => b.enabled && !b.destroyed).OrderBy(b => ScriptOrder.TryGetValue(b.GetType(), out int n) ? n : 0).ToList();

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Scripts()) if (b.pbooStarted && !b.dead) Send(b, message, null);
		}

		// Messages are found by name; the method may take the argument or none.
		internal static void Send(MonoBehaviour b, string message, object value)
		{
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == message && x.GetParameters().Length <= 1);
			if (m == null) return;
			try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext()) return;
			float fltWait = routine.Current is WaitForSeconds w ? w.seconds : 0;
			Routines.Add((owner, routine, Time.time + fltWait, pintFrame));
		}

		internal static Type ScriptType(string className) => AppDomain.CurrentDomain.GetAssemblies()
			.Select(a => a.GetType(className)).First(t => t != null);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static bool fog;
		public static Color fogColor;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("Debug.Log: " + message);
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;

		public static void LoadLevel(string name)
		{
			Engine.Print("LoadLevel " + name);
			Engine.LevelAsked = name;
		}

		public static void Quit()
		{
			Engine.Print("Quit");
			Engine.Quitting = true;
		}

		// What the game's web page would receive.
		public static void ExternalEval(string script) => Engine.Print("ExternalEval: " + script);
		public static void ExternalCall(string functionName, params object[] args) =>
			Engine.Print("ExternalCall: " + functionName + "(" + string.Join(", ", args.Select(a => a is string s ? "\"" + s + "\"" : a)) + ")");
	}
}
