using Game.Entity;
using UnityEngine;

namespace Game.Entity.Base
{
	/// <summary>
	/// An object standing on the base grid: it takes its cell and footprint from its controller
	/// and stands at the footprint's centre in the view.
	/// </summary>
	public class BaseObject : ControlledEntity
	{
		private GameView mGameView;

		public Vector2 GridPos
		{
			get { IGridPositionableController c = Controller as IGridPositionableController; return c != null ? c.GridPos : Vector2.zero; }
		}

		public Vector2 GridSize
		{
			get { IGridPositionableController c = Controller as IGridPositionableController; return c != null ? c.GridSize : Vector2.one; }
		}

		protected GameView View { get { return mGameView; } }

		public void SetGameView(GameView gameView)
		{
			mGameView = gameView;
		}

		public override void Init()
		{
			if (mGameView != null)
			{
				Pos = mGameView.Iso.cartGridToIsoCellCenter(GridPos, GridSize.x, GridSize.y);
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			if (mGameView != null)
			{
				mGameView.OnBaseObjectDisposing(this);
			}
		}
	}
}
