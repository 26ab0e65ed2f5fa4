using game.combat.comms;

namespace Game.Controllers
{
	/// <summary>
	/// The queue of battle states received from the combat server, taken in order by the combat
	/// controller.
	/// </summary>
	public interface IBattleStateListener
	{
		int NumQueuedStates { get; }

		/// <summary>
		/// Takes the oldest queued state off the queue.
		/// </summary>
		BattleState NextBattleState { get; }

		/// <summary>
		/// The battle time in ms that the queued states cover.
		/// </summary>
		uint CalculateQueuedTime();
	}
}
