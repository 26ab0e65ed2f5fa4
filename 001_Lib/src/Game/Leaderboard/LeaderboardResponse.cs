namespace Game.Leaderboard
{
	/// <summary>
	/// A map server's answer to a leaderboard request.
	/// </summary>
	public class LeaderboardResponse
	{
		public int RequestId;
	}
}
