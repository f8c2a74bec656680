// Engine stand-in (not Unity): the input that the host sets for each frame, and the immediate-mode GUI,
// which keeps what it drew in a frame for the host to print. GUI rects count y from the top.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape, Quote, DoubleQuote, Mouse0, Mouse1, Mouse2 }

	public static class Input
	{
		static readonly HashSet<KeyCode> Held = new HashSet<KeyCode>(), Down = new HashSet<KeyCode>(), Up = new HashSet<KeyCode>();
		static float pfltWheel;
		static bool pbooReset;

		// The pointer in pixels, origin bottom-left.
		public static Vector3 mousePosition { get; set; }

		// The host's part: a key or button goes down, is let go (seen by GetKeyUp on the next frame),
		// and the wheel moves for a frame.
		public static void Press(KeyCode key) { Held.Add(key); Down.Add(key); }
		public static void Release(KeyCode key) { if (Held.Remove(key)) Up.Add(key); }
		public static void Scroll(float notches) => pfltWheel = notches;
		public static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);

		public static bool GetKey(KeyCode key) => !pbooReset && Held.Contains(key);
		public static bool GetKey(string name) => GetKey(Key(name));
		public static bool GetKeyDown(KeyCode key) => !pbooReset && Down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !pbooReset && Up.Contains(key);
		public static bool GetButtonDown(string buttonName) => buttonName == "Fire2" && GetKeyDown(KeyCode.Mouse1);
		public static float GetAxisRaw(string axisName) => axisName == "Mouse ScrollWheel" && !pbooReset ? pfltWheel : 0;

		// Drops all input for the rest of the frame.
		public static void ResetInputAxes() => pbooReset = true;

		internal static void EndFrame()
		{
			Down.Clear();
			Up.Clear();
			pfltWheel = 0;
			pbooReset = false;
		}

		internal static void Reset()
		{
			Held.Clear();
			EndFrame();
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);
		internal static readonly List<string> Drawing = new List<string>();
		static Vector2 pvc2Origin;
		static string pstrIndent = string.Empty;

		// What the GUI drew in the last frame, a line each.
		public static List<string> Drawn { get; internal set; } = new List<string>();

		// Calls its function at once; inside it rects are relative to the window.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Drawing.Add("Window: " + text);
			Vector2 vc2Outer = pvc2Origin;
			pvc2Origin = new Vector2(vc2Outer.x + clientRect.x, vc2Outer.y + clientRect.y);
			pstrIndent = "  ";
			func(id);
			pstrIndent = string.Empty;
			pvc2Origin = vc2Outer;
			return clientRect;
		}

		// True when the left button went down this frame inside it.
		public static bool Button(Rect position, string text)
		{
			Drawing.Add(pstrIndent + "Button: " + text);
			Vector3 vecMouse = Input.mousePosition;
			return Input.GetKeyDown(KeyCode.Mouse0) && new Rect(position.x + pvc2Origin.x, position.y + pvc2Origin.y, position.width, position.height)
				.Contains(new Vector2(vecMouse.x, Screen.height - vecMouse.y));
		}

		public static void Label(Rect position, string text) => Drawing.Add(pstrIndent + "Label: " + text);

		public static string TextArea(Rect position, string text)
		{
			Drawing.Add(pstrIndent + "TextArea: " + text);
			return text;
		}

		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;
		public static void EndScrollView() { }
	}
}
