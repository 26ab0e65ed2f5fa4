using game.combat.comms;
using Lib.Engine.GameData;

namespace Game.Controllers.Interfaces
{
	/// <summary>
	/// A weapon fitted to a ship or module: its type data, firing state, range and slot.
	/// </summary>
	public interface IWeaponComponentController
	{
		Context CurrentContext { get; }
		ComponentState.FireStatus FireStatus { get; }
		float RangeMin { get; }
		float RangeMax { get; }
		string SlotName();
	}
}
