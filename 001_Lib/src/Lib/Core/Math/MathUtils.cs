using UnityEngine;

namespace Lib.Core.Math
{
	public static class MathUtils
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : (value > max ? max : value);
		}

		public static float ToRadians(float degrees)
		{
			return degrees * Mathf.Deg2Rad;
		}

		/// <summary>The unit vector at the given angle in radians from the x axis.</summary>
		public static Vector2 Vec2FromAngle(float radians)
		{
			return new Vector2(Mathf.Cos(radians), Mathf.Sin(radians));
		}
	}
}
