namespace Game.Entity.Meta
{
	/// <summary>
	/// A Planet shown on a sector or planet map.
	/// </summary>
	public class MetaPlanet : MetaObject
	{
	}
}
