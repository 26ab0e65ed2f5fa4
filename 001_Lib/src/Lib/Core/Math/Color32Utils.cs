using UnityEngine;

namespace Lib.Core.Math
{
	public static class Color32Utils
	{
		public static readonly Color32 Black = new Color32(0, 0, 0, 255);
		public static readonly Color32 White = new Color32(255, 255, 255, 255);
	}
}
