namespace Game.Controllers.Meta
{
	/// <summary>
	/// The link of a map view to its map on the sector server.
	/// </summary>
	public class MetaConnectionHandle
	{
		public readonly int MapId;

		public MetaConnectionHandle(int mapId)
		{
			MapId = mapId;
		}
	}
}
