using Lib.Engine.GameData;

namespace Game.Controllers.Base
{
	/// <summary>
	/// A hull of the base: one the player has built (an available ship, context "available" 1) or a
	/// template the ship factory builds from.
	/// </summary>
	public class BaseShipController : BaseObjectController
	{
		public bool IsAvailableShip
		{
			get { return CurrentContext.GetValueOrElse("available", 0) == 1; }
		}
	}
}
