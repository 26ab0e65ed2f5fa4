using Lib.Core.Process;

namespace Game.Leaderboard
{
	/// <summary>
	/// A request for a map's leaderboard around a player; its callback hears the answer once.
	/// </summary>
	public class PlayerLeaderboardRequest
	{
		public int Id;
		public int MapId;
		public string PlayerId;
		public int Count;
		public Call<LeaderboardResponse> Callback;
	}
}
