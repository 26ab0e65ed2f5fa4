// Stands in for UnityEngine.Input: the mouse position in screen pixels, set by the host or a test.
namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
	}
}
