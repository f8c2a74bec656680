// The host's part, which Unity would play: takes the input commands, runs the frames through the
// engine stand-in and prints what the screen would show.
using System;
using System.Linq;
using UnityEngine;

public static class Host
{
	// The scene starts, with the pointer at the centre, and shows its first frame; the KongregateAPI
	// object is made once and lives on, and runs after the other scripts, so that its Update sees
	// what sctFly.LevelLoad publishes before the next flier's Start clears it.
	public static void Begin(string scene, int flyland)
	{
		Engine.ScriptOrder[typeof(KongregateAPI)] = 100;
		Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
		Scenes.Flyland = flyland;
		Engine.Scenes = Scenes.Find;
		Engine.Start(scene);
		new GameObject("KongregateAPI").AddComponent<KongregateAPI>();
		Engine.Frame();
	}

	public static void Do(string command)
	{
		string[] words = command.Trim().Split(' ', 2);
		string strArg = words.Length > 1 ? words[1] : string.Empty;
		switch (words[0])
		{
			case "mouse":
				string[] xy = strArg.Split(' ');
				Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
				break;
			case "click":
				Hold(strArg == "left" ? KeyCode.Mouse0 : strArg == "right" ? KeyCode.Mouse1 : KeyCode.Mouse2);
				break;
			case "key":
				Hold(Input.Key(strArg));
				break;
			case "scroll":
				Input.Scroll(float.Parse(strArg));
				Engine.Frame();
				break;
			case "wait":
				for (int i = int.Parse(strArg); i > 0 && !Engine.Quitting; i--) Engine.Frame();
				break;
			case "kong":
				Engine.ActiveObjects.First(g => g.name == "KongregateAPI").SendMessage("OnKongregateAPILoaded", strArg);
				break;
			case "show":
				Console.WriteLine(Show());
				break;
			case "":
				break;
			default:
				Console.WriteLine("Unknown command: " + command);
				break;
		}
	}

	static void Hold(KeyCode key)
	{
		Input.Press(key);
		Engine.Frame();
		Input.Release(key);
	}

	// The GUI drawn in the last frame, every active object with its position (and its playing clip,
	// its light and its look), then the ambient light and the fog.
	public static string Show() => string.Join(Environment.NewLine, GUI.Drawn
		.Concat(Engine.ActiveObjects.Select(g => "Object: " + g.name + " " + g.transform.position
			+ Playing(g.GetComponent<AudioSource>()) + Lit(g.GetComponent<Light>()) + Look(g.renderer)))
		.Append("Ambient light " + RenderSettings.ambientLight + ", fog " + (RenderSettings.fog ? "on" : "off")));

	static string Playing(AudioSource a) => a != null && a.isPlaying && a.clip != null ? ", playing " + a.clip.name + " at " + a.volume.ToString("0.###") : string.Empty;
	static string Lit(Light l) => l == null ? string.Empty : ", light " + (l.enabled ? "on" : "off") + " with " + l.shadows + " shadows";

	static string Look(Renderer r) =>
		r == null ? string.Empty
		: !r.enabled ? ", hidden"
		: r.material == null ? ", no material"
		: r.material.mainTexture != null ? ", texture " + r.material.mainTexture.name
		: r.material.color.ToString() != Color.white.ToString() ? ", colour " + r.material.color
		: string.Empty;
}
