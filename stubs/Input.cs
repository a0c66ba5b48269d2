// Stand-in for the Unity engine's Input: the host sets touches, the mouse, keys and axes each frame;
// the mouse's down and up and the keys last only for their frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Input
	{
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static bool mouseHeld;
		public static bool mouseUp;
		public static List<KeyCode> keysUp = new List<KeyCode>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}

		public static bool GetMouseButton(int button)
		{
			return button == 0 && mouseHeld;
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}
}
