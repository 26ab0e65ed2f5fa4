using game.combat.comms.client;

namespace Game.Comms
{
	/// <summary>
	/// The link to the combat server that the player's commands go out on.
	/// </summary>
	public interface IBattleComms
	{
		void SendCommand(Command command);
	}
}
