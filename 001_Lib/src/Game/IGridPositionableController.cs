using Lib.Engine.GameData;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// An object standing on the base grid, sized and turned by its type data.
	/// </summary>
	public interface IGridPositionableController
	{
		Context CurrentContext { get; }
		int GridRot { get; set; }
		Vector2 GridSize { get; set; }
	}
}
