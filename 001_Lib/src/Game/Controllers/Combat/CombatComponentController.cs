using game.combat.comms;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// A component fitted to a ship or module of the battle; follows the facing the server gives.
	/// </summary>
	public class CombatComponentController : CombatObjectController
	{
		private float mDirection;

		public float Direction { get { return mDirection; } }

		public virtual void ProcessState(ComponentState componentState)
		{
			if (componentState.directionSpecified)
			{
				mDirection = componentState.direction;
			}
		}
	}
}
