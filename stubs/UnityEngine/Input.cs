// Stand-in for UnityEngine.Input, fed by the host: keys released (Engine.KeyUp), the mouse
// button (Engine.MouseButton), and the settable mouse position and tilt.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		internal static bool mouseHeld;
		internal static bool mouseDown;

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static bool multiTouchEnabled { get; set; }

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		internal static void EndFrame()
		{
			keysUp.Clear();
			mouseDown = false;
		}

		internal static void Reset()
		{
			EndFrame();
			mouseHeld = false;
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}
	}
}
