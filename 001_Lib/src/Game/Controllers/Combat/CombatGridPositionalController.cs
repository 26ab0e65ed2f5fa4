using UnityEngine;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// A battle object standing on the base grid: its cell, its size in cells and its turn.
	/// </summary>
	public class CombatGridPositionalController : CombatObjectController, IGridPositionableController
	{
		private Vector2 mGridPos;
		private Vector2 mGridSize = Vector2.one;
		private int mGridRot;

		public Vector2 GridPos
		{
			get { return mGridPos; }
			set { mGridPos = value; }
		}

		public Vector2 GridSize
		{
			get { return mGridSize; }
			set { mGridSize = value; }
		}

		public int GridRot
		{
			get { return mGridRot; }
			set { mGridRot = value; }
		}
	}
}
