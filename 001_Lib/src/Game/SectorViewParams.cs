/*
 * Holds the tuning data the sector view reads at runtime: orbit ring shapes, zoom-driven ring fade
 * curves and the tilt angles of its two 3D cameras. The view lerps the camera angles by a
 * smoothstepped zoom value, and evaluates each fade curve at the zoom on every update.
 */
namespace Game {
	using System.Collections.Generic;
	using Lib;
	using Lib.Core;
	using Lib.Core.Data;
	using Lib.Core.Math;
	using Lib.Core.Utils;
	using Lib.Core.Process;
	using Lib.Engine.Entity;
	using GameObject = UnityEngine.GameObject;
	using Color = UnityEngine.Color;
	using Mathf = UnityEngine.Mathf;
	using Vector3 = UnityEngine.Vector3;
	using Vector2 = UnityEngine.Vector2;
	using UnityEngine;
	using Visual;
	using System;

	public class SectorViewParams : CommonViewParams {
		public OrbitsParams Orbits;

		public SectorCamera3DParam Camera3D;

		[System.Serializable]
		public class OrbitParams {

			public string Name = null;
			public int OrbitIndex = 0;
			public string Shape = string.Empty;
			public Color32 Color;
			public Color32 ColorHome;
			public int FadeCurve = -1;
			public float Width = 10;
			public float WidthHome = 10;
			public int NumQuads = 50;
			public float ArcAngle = 0.5f;
			public Vector2 TexCoordRepeat = new Vector2 (1f, 1f);
			public bool OrbitOffsetFixed = false;
			public float OrbitOffset;
		}

		[System.Serializable]
			public class AnimCurveParam {
				public AnimationCurve Curve;
			}

		[System.Serializable]
		public class OrbitsParams {
			public OrbitParams[] Shapes;
			/// <summary>
			/// An empty list leaves the ring fades unchanged; otherwise RingFades is resized to one
			/// color per curve, and each curve sets the alpha of its color.
			/// </summary>
			public List<AnimCurveParam> FadeCurves = new List<AnimCurveParam>();
		}

		[System.Serializable]
		public class SectorCamera3DParam {
			/// <summary>
			/// These are degrees about the x axis; with the defaults, the camera tilts 55 degrees
			/// when fully zoomed in and not at all when fully zoomed out.
			/// </summary>
			public float AngleZoomOut = 0.0f;
			public float BackgroundAngleZoomOut = 0.0f;
			public float AngleZoomIn = 55.0f;
			public float BackgroundAngleZoomIn = 20.0f;
		}		
		}
}
