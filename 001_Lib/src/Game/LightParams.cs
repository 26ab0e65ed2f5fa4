using UnityEngine;

namespace Game
{
	/// <summary>
	/// A directional light: colour, intensity and its Euler angles; SectorColors, when given,
	/// colour it by sector instead.
	/// </summary>
	[System.Serializable]
	public class LightParams
	{
		public Color Color = Color.white;
		public float Intensity = 1f;
		public Vector3 Rotation;
		public Color[] SectorColors;
	}

	/// <summary>
	/// The tints of the foreground's lighting.
	/// </summary>
	[System.Serializable]
	public class LightingParams
	{
		public Color TintShadow = Color.grey;
		public Color TintHighlight = Color.grey;
	}
}
