// Stands in for UnityEngine.Random: uniform random values from one shared generator (settable seed).
namespace UnityEngine
{
	public static class Random
	{
		private static System.Random sRandom = new System.Random();

		public static void InitState(int seed) { sRandom = new System.Random(seed); }

		public static float value { get { return (float)sRandom.NextDouble(); } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static Vector2 insideUnitCircle
		{
			get
			{
				float angle = value * Mathf.PI * 2f;
				float r = Mathf.Sqrt(value);
				return new Vector2(Mathf.Cos(angle) * r, Mathf.Sin(angle) * r);
			}
		}
	}
}
