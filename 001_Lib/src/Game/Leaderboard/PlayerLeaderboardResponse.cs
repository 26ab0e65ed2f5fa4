namespace Game.Leaderboard
{
	/// <summary>
	/// The rows of a leaderboard around a player, best rank first; none when the player isn't on
	/// the board.
	/// </summary>
	public class PlayerLeaderboardResponse : LeaderboardResponse
	{
		public LeaderboardRow[] Rows;
	}
}
