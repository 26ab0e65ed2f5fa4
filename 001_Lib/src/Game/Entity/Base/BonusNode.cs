namespace Game.Entity.Base
{
	/// <summary>
	/// A bonus node on the base grid: it powers the modules near it.
	/// </summary>
	public class BonusNode : BaseObject
	{
	}
}
