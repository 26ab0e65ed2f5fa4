namespace Game.Entity.Meta
{
	/// <summary>
	/// A Fleet shown on a sector or planet map.
	/// </summary>
	public class MetaFleet : MetaObject
	{
	}
}
