using System.Collections.Generic;
using UnityEngine;

namespace Lib.Core.Math
{
	/// <summary>
	/// A 2D curve through its control points (Catmull-Rom form of a cubic Hermite spline, with
	/// end tangents taken from the neighbouring point), evaluated at t from 0 (first point) to 1
	/// (last point).
	/// </summary>
	public class Hermite2d
	{
		public List<Vector2> Points = new List<Vector2>();

		public Vector2 Evaluate(float t)
		{
			int count = Points.Count;
			if (count == 0) { return Vector2.zero; }
			if (count == 1) { return Points[0]; }

			float f = Mathf.Clamp01(t) * (count - 1);
			int i = Mathf.Min((int)f, count - 2);
			float u = f - i;

			Vector2 p0 = Points[i];
			Vector2 p1 = Points[i + 1];
			Vector2 m0 = (p1 - Points[i > 0 ? i - 1 : i]) * (i > 0 ? 0.5f : 1f);
			Vector2 m1 = (Points[i + 2 < count ? i + 2 : i + 1] - p0) * (i + 2 < count ? 0.5f : 1f);

			float u2 = u * u;
			float u3 = u2 * u;
			return p0 * (2 * u3 - 3 * u2 + 1) + m0 * (u3 - 2 * u2 + u) + p1 * (-2 * u3 + 3 * u2) + m1 * (u3 - u2);
		}
	}
}
