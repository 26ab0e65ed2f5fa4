// Stands in for UnityEngine.Input: the mouse position in screen pixels, set by the host or a test,
// and the keys pressed this frame (Engine.PressKey, for the host and tests only: a key pressed
// before a frame is down for that one frame, as a device's press is).
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;

		internal static readonly List<KeyCode> sKeysDown = new List<KeyCode>();

		/// <summary>True during the frame in which the key was pressed.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return sKeysDown.Contains(key);
		}
	}
}
