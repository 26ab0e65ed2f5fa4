namespace Game
{
	/// <summary>
	/// The game view of the player's own base, whose modules the player can move about.
	/// </summary>
	public class BaseView : GameView
	{
	}
}
