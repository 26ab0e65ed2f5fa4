using Lib.Engine.Entity.UI.UIManagement;

namespace Game.UIControllers
{
	/// <summary>
	/// The leaderboard dialog, opened on one board ("Planet", "Sector", ...).
	/// </summary>
	public class LeaderboardController : DialogController
	{
		private string mBoard = string.Empty;

		public void Init(string board)
		{
			mBoard = board;
		}
	}
}
