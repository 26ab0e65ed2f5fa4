namespace Game.Entity
{
	/// <summary>
	/// What a battle view is opened with: whether the player only watches it.
	/// </summary>
	public class CombatParams
	{
		public bool IsSpectator;
	}
}
