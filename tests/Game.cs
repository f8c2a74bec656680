// Test helper: starts a scene the way the example does, drives it with the example's commands and
// captures what the program prints. The engine is one per process, so tests run one at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Game : IDisposable
{
	readonly TextWriter pOut = Console.Out;
	protected readonly StringWriter Printed = new StringWriter();

	// Each test starts with no preferences saved and with normal vision, as a new run does.
	protected Game()
	{
		sctGUI.sintVisionSetting = 0;
		Console.SetOut(Printed);
		File.Delete(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
	}
	public void Dispose() => Console.SetOut(pOut);

	protected static void Begin(string scene, int flyland = 0) => Host.Begin(scene, flyland);
	protected static void Do(params string[] commands) { foreach (string c in commands) Host.Do(c); }
	protected static GameObject Find(string name) => Engine.ActiveObjects.FirstOrDefault(g => g.name == name);
	protected static T Get<T>(string name) where T : Component => Find(name).GetComponent<T>();
	protected static Transform Flier => Find("Flier").transform;
	protected static GameObject[] Spheres => Engine.ActiveObjects.Where(g => g.name == "Sphere").ToArray();
	protected static string[] Drawn(string start) => GUI.Drawn.Select(l => l.TrimStart()).Where(l => l.StartsWith(start)).ToArray();

	// A script's private field.
	static FieldInfo Member(object script, string name) => script.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
	protected static T Field<T>(object script, string name) => (T)Member(script, name).GetValue(script);
	protected static void SetField(object script, string name, object value) => Member(script, name).SetValue(script, value);
}
