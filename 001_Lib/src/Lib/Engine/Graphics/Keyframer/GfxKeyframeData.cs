using System;
using UnityEngine;

namespace Lib.Engine.Graphics.Keyframer
{
	/// <summary>
	/// One keyed component of a target: a constant Value, or a Curve evaluated at the chosen
	/// interpolator (the game time in seconds for Timer).
	/// </summary>
	[Serializable]
	public class GfxKeyframeData
	{
		public enum ComponentType
		{
			PosValueX,
			PosValueY,
			PosCurveX,
			PosCurveY,
			RotValue,
			RotCurve,
			ScaleValue,
			ScaleCurve,
			ColorValueR,
			ColorCurveR,
			ColorValueG,
			ColorCurveG,
			ColorValueB,
			ColorCurveB,
			ColorValueA,
			ColorCurveA,
			ColorValueIntensity,
			ColorCurveIntensity,
		}

		public enum InterpolatorType
		{
			Timer,
			Zoom,
		}

		public ComponentType Component;
		public InterpolatorType Interpolator;
		public float Value;
		public AnimationCurve Curve;
	}
}
