namespace Game.Leaderboard
{
	/// <summary>
	/// A link that can ask a map's server for a leaderboard.
	/// </summary>
	public interface ILeaderboardComms
	{
		void RequestLeaderBoard(int mapId, string query);
	}
}
