namespace Game.Controllers
{
	/// <summary>
	/// The phase of a battle on the client, in the order they come. It is named inside
	/// Game.Controllers so that it, not the CombatState message of game.combat.comms, is the
	/// CombatState of the controllers; the message is reached by its full name.
	/// </summary>
	public enum CombatState
	{
		CountDown,
		Begun,
		End
	}
}
