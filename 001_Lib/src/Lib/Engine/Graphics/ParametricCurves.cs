using Lib.Engine.Params;
using UnityEngine;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// Curves of a view parameter (the zoom), looked up by name: each evaluates its curve at the
	/// current zoom. A name with no curve (None among them) is the constant 1.
	/// </summary>
	public class ParametricCurves
	{
		public struct Value
		{
			public float Float;
			public byte Byte;
		}

		public ParametricCurvesParams Params;
		public float Zoom;

		public Value Get(ParametricCurvesParams.CurveName name)
		{
			float v = 1f;
			if (Params != null && Params.Curves != null)
			{
				foreach (var curve in Params.Curves)
				{
					if (curve.Name == name && curve.Curve != null)
					{
						v = curve.Curve.Evaluate(Zoom);
						break;
					}
				}
			}
			return new Value { Float = v, Byte = (byte)(Mathf.Clamp01(v) * 255f) };
		}
	}
}
