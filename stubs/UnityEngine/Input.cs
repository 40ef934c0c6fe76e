// Stand-in for the game engine (not on these machines): touches, the mouse that follows the first
// touch as on a phone, the back key, tilt and the screen. The host sets them between frames.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public enum ScreenOrientation { Landscape, LandscapeLeft }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static int nextFinger;
		static Vector3 lastMouse;

		public static Vector3 acceleration;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static Vector3 mousePosition { get { return touches.Count > 0 ? touches[0].position : lastMouse; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touches.Count > 0 && touches[0].phase == TouchPhase.Began; }
		public static bool GetMouseButton(int button) { return button == 0 && touches.Count > 0 && touches[0].phase != TouchPhase.Ended; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touches.Count > 0 && touches[0].phase == TouchPhase.Ended; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		/// <summary>A finger touches the screen for the next frame; returns its id.</summary>
		public static int Press(Vector2 position)
		{
			touches.Add(new Touch { fingerId = nextFinger, position = position, phase = TouchPhase.Began });
			return nextFinger++;
		}

		/// <summary>Moves a finger that is down.</summary>
		public static void Move(int fingerId, Vector2 position)
		{
			int i = touches.FindIndex(t => t.fingerId == fingerId);
			if (i >= 0)
				touches[i] = new Touch { fingerId = fingerId, position = position, phase = touches[i].phase == TouchPhase.Began ? TouchPhase.Began : TouchPhase.Moved };
		}

		/// <summary>That finger, or every finger, lifts in the next frame.</summary>
		public static void Release(int fingerId = -1)
		{
			for (int i = 0; i < touches.Count; i++)
				if (fingerId < 0 || touches[i].fingerId == fingerId)
					touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Ended };
		}

		/// <summary>The key comes up in the next frame.</summary>
		public static void KeyUp(KeyCode key) { keysUp.Add(key); }

		internal static void EndFrame()
		{
			if (touches.Count > 0)
				lastMouse = touches[0].position;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { fingerId = touches[i].fingerId, position = touches[i].position, phase = TouchPhase.Stationary };
			keysUp.Clear();
		}

		internal static void Reset()
		{
			touches.Clear();
			keysUp.Clear();
			acceleration = Vector3.zero;
			lastMouse = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
		public static ScreenOrientation orientation;
	}
}
