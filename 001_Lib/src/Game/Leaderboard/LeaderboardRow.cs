namespace Game.Leaderboard
{
	/// <summary>
	/// One player's place on a leaderboard.
	/// </summary>
	public class LeaderboardRow
	{
		public int PlayerRank;
		public string PlayerId;
	}
}
