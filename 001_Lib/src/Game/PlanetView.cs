using Game.Controllers.Meta;
using Game.Entity;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The map view of one planet's surroundings, a meta view like the sector's.
	/// </summary>
	public class PlanetView : MetaView
	{
		public PlanetView(MetaConnectionHandle handle, MetaInitParams initParams)
			: base(handle, initParams)
		{
		}

		/// <summary>
		/// Moves the camera to the player's base, at its user coordinates on the planet (the base's
		/// "x" and "y").
		/// </summary>
		public void ScrollToBase()
		{
			Context baseContext = RootView.Inst.BaseControl.CurrentContext;
			Vector2 userCoords = new Vector2(baseContext.GetValueOrElse("x", 0), baseContext.GetValueOrElse("y", 0));
			mScrollCamera.LerpTo(FromUserCoords(userCoords), 0.5f);
		}
	}
}
