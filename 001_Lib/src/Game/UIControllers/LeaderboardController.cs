using System.Text;
using Game.Entity;
using Game.Leaderboard;
using Lib.Core.Process;
using Lib.Engine.Entity.UI.UIManagement;
using UnityEngine;

namespace Game.UIControllers
{
	/// <summary>
	/// The leaderboard dialog, opened on one board ("Planet", "Sector", ...): the board of the
	/// player's home planet or home sector, ROWS rows from the player's place on, as the map server
	/// sends them ("#rank player" a line).
	/// </summary>
	public class LeaderboardController : DialogController
	{
		private const int ROWS = 10;

		[SerializeField]
		private UILabel mRanks;

		private string mBoard = string.Empty;
		private PlayerLeaderboardRequest mRequest;

		public void Init(string board)
		{
			mBoard = board;
			int mapId = board == "Sector" ? RootView.Inst.HomeSector : RootView.Inst.HomePlanet;
			mRequest = LeaderboardRequestManager.Inst.RequestLeaderboardByPlayer(mapId, Config.Inst.USER_ID, ROWS, Call<LeaderboardResponse>.Make(OnRows));
		}

		private void OnRows(LeaderboardResponse data)
		{
			mRequest = null;
			StringBuilder rows = new StringBuilder();
			foreach (LeaderboardRow row in ((PlayerLeaderboardResponse)data).Rows)
			{
				rows.Append(rows.Length > 0 ? "\n#" : "#").Append(row.PlayerRank).Append(' ').Append(row.PlayerId);
			}
			mRanks.text = rows.ToString();
		}

		protected override void OnDestroy()
		{
			if (mRequest != null)
			{
				LeaderboardRequestManager.Inst.CancelRequest(mRequest);
			}
			base.OnDestroy();
		}
	}
}
