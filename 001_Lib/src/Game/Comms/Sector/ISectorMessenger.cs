namespace Game.Comms.Sector
{
	/// <summary>
	/// Takes each sector (meta) line from the server: the whole line, its comma-separated tokens
	/// and the map it came from.
	/// </summary>
	public interface ISectorMessenger
	{
		void DispatchMeta(string fullMsg, string[] tokens, int mapId);
	}
}
