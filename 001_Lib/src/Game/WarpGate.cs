using Game.Entity.Meta;

namespace Game
{
	/// <summary>
	/// A warp gate on the sector map; its controller names the sector it leads to.
	/// </summary>
	public class WarpGate : MetaObject
	{
	}
}
