// Engine stand-in (not Unity): renderers, lights, cameras, particles, audio, and the assets and
// preferences kept in files beside the program (Resources/, PlayerPrefs.txt). Nothing is drawn or
// heard: fields are plain values, and a clip that starts prints a line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum LightShadows { None, Hard, Soft }
	public enum AudioRolloffMode { Logarithmic, Linear }

	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	// Each Renderer has its own Material.
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public LightShadows shadows;
	}

	public class Camera : Behaviour
	{
		public float farClipPlane = 1000;

		// From the camera through the screen point, with a 60 degree vertical view.
		public Ray ScreenPointToRay(Vector3 position)
		{
			float fltTan = (float)Math.Tan(Math.PI / 6);
			Vector3 vecLocal = new Vector3((position.x / Screen.width * 2 - 1) * fltTan * Screen.width / Screen.height, (position.y / Screen.height * 2 - 1) * fltTan, 1);
			return new Ray(transform.position, transform.rotation * vecLocal);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; internal set; }
	}

	public class AudioSource : Behaviour
	{
		float pfltVolume = 1;
		float pfltStartAt = -1;
		public AudioClip clip;
		public bool loop;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		public float dopplerLevel = 1;
		public bool isPlaying { get; private set; }
		public float volume { get => pfltVolume; set => pfltVolume = Math.Clamp(value, 0, 1); }

		public void Play() => PlayDelayed(0);

		public void PlayDelayed(float delay)
		{
			isPlaying = true;
			pfltStartAt = Time.time + delay;
			if (delay == 0) Tick();
		}

		public void Stop()
		{
			isPlaying = false;
			pfltStartAt = -1;
		}

		internal void Tick()
		{
			if (pfltStartAt < 0 || Time.time < pfltStartAt - 1e-4f) return;
			pfltStartAt = -1;
			if (clip != null) Engine.Print("Clip " + clip.name + " starts on " + name);
		}
	}

	public static class Resources
	{
		// Resources/path.* beside the program: a .wav gives an AudioClip, a .png a Texture2D; no file gives null.
		public static Object Load(string path)
		{
			string strFull = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string strDir = Path.GetDirectoryName(strFull);
			string strFile = Directory.Exists(strDir) ? Directory.GetFiles(strDir, Path.GetFileName(strFull) + ".*").FirstOrDefault() : null;
			if (strFile == null) return null;
			string strName = Path.GetFileNameWithoutExtension(strFile);
			if (strFile.EndsWith(".png")) return new Texture2D { name = strName };
			return new AudioClip { name = strName, length = WaveLength(File.ReadAllBytes(strFile)) };
		}

		// Seconds from the WAV header: the data chunk's size over the bytes per second.
		static float WaveLength(byte[] wav)
		{
			int intByteRate = BitConverter.ToInt32(wav, 28);
			for (int i = 12; i + 8 <= wav.Length; i += 8 + BitConverter.ToInt32(wav, i + 4))
				if (wav[i] == 'd' && wav[i + 1] == 'a' && wav[i + 2] == 't' && wav[i + 3] == 'a') return BitConverter.ToInt32(wav, i + 4) / (float)intByteRate;
			return 0;
		}
	}

	// Ints kept in a file beside the program, so they hold from one run to the next.
	public static class PlayerPrefs
	{
		static string File => Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read() => System.IO.File.Exists(File)
			? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) => Read().ContainsKey(key);
		public static int GetInt(string key) => Read().TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}
}
