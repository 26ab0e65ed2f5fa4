namespace Game.Controllers.Base
{
	/// <summary>
	/// The copy of a hull that the ship factory edits.
	/// </summary>
	public class EditHullController : BaseShipController
	{
	}
}
