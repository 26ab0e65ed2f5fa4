using Game.Controllers;

namespace Game
{
	/// <summary>
	/// The game view of the player's own base, whose modules the player can move about. An object
	/// that the base gets while the view is up is made and placed as those there before it.
	/// </summary>
	public class BaseView : GameView
	{
		protected override void RegisterForControllerEvents()
		{
			((BaseController)Controller).OnNewObject += OnCreateControllerObject;
		}

		protected override void ClearControllerEvents()
		{
			((BaseController)Controller).OnNewObject -= OnCreateControllerObject;
		}
	}
}
