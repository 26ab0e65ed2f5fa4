using game.combat.comms;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// A weapon component of a ship. Its state comes with the ship's state and is applied at once;
	/// what it asks its view to show goes out through OnMessageForView, which the ship passes on.
	/// </summary>
	public class CombatShipComponentController : CombatTurretComponentController
	{
		public event System.Action<MessageForView, CombatShipController> OnMessageForView;

		public void ProcessState(ComponentState componentState, ShipState shipState)
		{
			ProcessState(componentState);
		}
	}
}
