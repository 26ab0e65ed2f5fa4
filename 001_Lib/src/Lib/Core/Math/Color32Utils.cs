/*
 * Opaque Color32 constants, all with alpha 255, plus an extension that drops a Vector3's z to give
 * its x and y as a Vector2.
 */
using UnityEngine;

namespace Lib.Core.Math
{
	public static class Color32Utils
	{
		public static readonly Color32 Black = new Color32(0, 0, 0, 255);
		public static readonly Color32 White = new Color32(255, 255, 255, 255);
		public static readonly Color32 SpringGreen = new Color32(0, 255, 127, 255);
		public static readonly Color32 Pink = new Color32(255, 192, 203, 255);
		public static readonly Color32 Magenta = new Color32(255, 0, 255, 255);
		public static readonly Color32 Orange = new Color32(255, 165, 0, 255);
		public static readonly Color32 DarkRed = new Color32(139, 0, 0, 255);

		/// <summary>
		/// Callable as pos.ToVector2() on any Vector3, since the class is static and the parameter
		/// takes this.
		/// </summary>
		public static Vector2 ToVector2(this Vector3 v)
		{
			return new Vector2(v.x, v.y);
		}
	}
}
