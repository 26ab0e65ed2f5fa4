using UnityEngine;

namespace Game.Controllers.Meta
{
	/// <summary>
	/// What a map view is opened with: its controller and the user coordinates to centre on.
	/// </summary>
	public class MetaInitParams
	{
		public MetaController Controller;
		public Vector2 StartCoords;
		public bool HasStartCoords;
	}
}
