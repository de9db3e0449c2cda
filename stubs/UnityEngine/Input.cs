// Stand-in for the Unity 4 engine (UnityEngine): Input, the player's device as the host sets it through StandIn
// (keys, axes, touches, mouse); one-frame events are latched at the start of the next frame and cleared after it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
		public int tapCount { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2, Menu = 319
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static HashSet<KeyCode> nextDown = new HashSet<KeyCode>(), nextUp = new HashSet<KeyCode>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> buttonsDown = new HashSet<string>(), nextButtonsDown = new HashSet<string>();
		static Touch[] current = new Touch[0], next = new Touch[0];
		static bool mouseHeld, mouseDown, mouseUp, nextMouseDown, nextMouseUp;

		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get { return (Touch[])current.Clone(); } }
		public static int touchCount { get { return current.Length; } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// Only mouse button 0 is tracked, so buttons 1 and 2 always give false here; Unity reports
		/// them too.
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		/// <summary>
		/// There is no smoothing: this returns the raw value, while Unity eases keyboard-driven
		/// axes toward it over several frames.
		/// </summary>
		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }
		/// <summary>
		/// An axis that was never set gives 0 here; Unity throws ArgumentException for a name
		/// missing from its input settings.
		/// </summary>
		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		// A button is an axis the host sets: it goes down in the frame its value leaves 0.
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

		internal static void SetKey(KeyCode key, bool isDown)
		{
			if (isDown ? held.Add(key) : held.Remove(key)) (isDown ? nextDown : nextUp).Add(key);
		}
		internal static void SetAxis(string name, float value)
		{
			if (GetAxisRaw(name) == 0 && value != 0) nextButtonsDown.Add(name);
			axes[name] = value;
		}
		internal static void SetTouches(Touch[] touches) { next = touches; }
		internal static void SetMouse(Vector3 position, bool buttonDown)
		{
			mousePosition = position;
			if (buttonDown != mouseHeld) { if (buttonDown) nextMouseDown = true; else nextMouseUp = true; }
			mouseHeld = buttonDown;
		}

		internal static void Latch()
		{
			(down, nextDown) = (nextDown, down);
			(up, nextUp) = (nextUp, up);
			(buttonsDown, nextButtonsDown) = (nextButtonsDown, buttonsDown);
			(current, next) = (next, new Touch[0]);
			(mouseDown, mouseUp, nextMouseDown, nextMouseUp) = (nextMouseDown, nextMouseUp, false, false);
		}
		internal static void EndFrame()
		{
			down.Clear(); up.Clear(); buttonsDown.Clear();
			current = new Touch[0];
			mouseDown = mouseUp = false;
		}
		internal static void Reset()
		{
			EndFrame();
			held.Clear(); nextDown.Clear(); nextUp.Clear(); nextButtonsDown.Clear(); axes.Clear();
			next = new Touch[0];
			mouseHeld = nextMouseDown = nextMouseUp = false;
			mousePosition = Vector3.zero;
			multiTouchEnabled = true;
		}
	}
}
