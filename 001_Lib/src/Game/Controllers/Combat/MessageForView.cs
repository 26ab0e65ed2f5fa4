namespace Game.Controllers.Combat
{
	/// <summary>
	/// What a ship tells its view to show or play.
	/// </summary>
	public enum MessageForView
	{
		MoveStart,
		MoveStop,
		MoveTurn,
		ShieldDestroyed,
		ShieldRecharged
	}
}
