using UnityEngine;

namespace Game.Params
{
	/// <summary>
	/// The fire arc shown around modules; its radius is set from the grid's tile size for a
	/// module of 2x2 cells (the distance from its centre to a corner).
	/// </summary>
	public static class ModuleFireArcMesh
	{
		public static float Module2x2Radius;

		public static void InitModule2x2(float tileSize)
		{
			Module2x2Radius = tileSize * Mathf.Sqrt(2f);
		}
	}
}
