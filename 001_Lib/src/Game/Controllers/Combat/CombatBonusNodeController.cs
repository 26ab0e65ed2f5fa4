using game.combat.comms;
using UnityEngine;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// A bonus node in a base battle: it stands at the grid cell its state gives.
	/// </summary>
	public class CombatBonusNodeController : CombatGridPositionalController
	{
		public void ProcessState(ModuleState state)
		{
			if (state.gridXSpecified && state.gridYSpecified)
			{
				GridPos = new Vector2(state.gridX, state.gridY);
			}
		}
	}
}
