// Stands in for UnityEngine.SleepTimeout (the screen sleep settings' values) and
// TouchScreenKeyboard (the on-screen keyboard; there is none, it only holds its setting).
namespace UnityEngine
{
	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public class TouchScreenKeyboard
	{
		public static bool hideInput { get; set; }
	}
}
