using Lib.Engine.GameData;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// An object standing on the base grid, sized and turned by its type data, at its cell.
	/// </summary>
	public interface IGridPositionableController
	{
		string Id { get; }
		bool IsDisposed { get; }
		string FullContextStr { get; }
		Context CurrentContext { get; }
		Vector2 GridPos { get; set; }
		int GridRot { get; set; }
		Vector2 GridSize { get; set; }
	}
}
