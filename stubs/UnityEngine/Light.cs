// Stands in for UnityEngine.Light and LightType: a light holds what is set on it; nothing is lit.
namespace UnityEngine
{
	public enum LightType
	{
		Spot,
		Directional,
		Point,
	}

	public class Light : Behaviour
	{
		public LightType type = LightType.Point;
		public int cullingMask = -1;
		public Color color = Color.white;
		public float intensity = 1f;
	}
}
