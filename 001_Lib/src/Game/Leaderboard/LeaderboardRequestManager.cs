using System.Collections.Generic;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;

namespace Game.Leaderboard
{
	/// <summary>
	/// Asks the map servers for leaderboards over the link Game hands it at start; a disconnect
	/// drops the link until the next Init. A request is the line "&lt;id&gt;,player,&lt;player id&gt;,&lt;rows&gt;";
	/// the answer "lbrd,&lt;id&gt;[,&lt;rank&gt;,&lt;player id&gt;]..." goes to the request's callback, unless
	/// the request was cancelled.
	/// </summary>
	public class LeaderboardRequestManager : Singleton<LeaderboardRequestManager>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(LeaderboardRequestManager));

		public const string RESPONSE = "lbrd";

		private ILeaderboardComms mComms;
		private readonly Dictionary<int, PlayerLeaderboardRequest> mPending = new Dictionary<int, PlayerLeaderboardRequest>();
		private int mNextRequestId = 1;

		public void Init(ILeaderboardComms comms)
		{
			mComms = comms;
		}

		public void OnGameDisconnected()
		{
			log.Info("OnGameDisconnected");
			mComms = null;
		}

		public PlayerLeaderboardRequest RequestLeaderboardByPlayer(int mapId, string playerId, int count, Call<LeaderboardResponse> callback)
		{
			PlayerLeaderboardRequest request = new PlayerLeaderboardRequest { Id = mNextRequestId++, MapId = mapId, PlayerId = playerId, Count = count, Callback = callback };
			if (mComms == null)
			{
				log.Warn("No leaderboard link for request ", request.Id);
				return request;
			}
			mPending[request.Id] = request;
			mComms.RequestLeaderBoard(mapId, request.Id + ",player," + playerId + "," + count);
			return request;
		}

		public void CancelRequest(PlayerLeaderboardRequest request)
		{
			mPending.Remove(request.Id);
		}

		/// <summary>
		/// A map server's leaderboard line, as tokens.
		/// </summary>
		public void OnLeaderboardResponse(string[] tokens)
		{
			PlayerLeaderboardRequest request;
			int id;
			if (tokens.Length < 2 || !int.TryParse(tokens[1], out id) || !mPending.TryGetValue(id, out request))
			{
				return;
			}
			mPending.Remove(id);
			PlayerLeaderboardResponse response = new PlayerLeaderboardResponse { RequestId = id, Rows = new LeaderboardRow[(tokens.Length - 2) / 2] };
			for (int i = 0; i < response.Rows.Length; i++)
			{
				response.Rows[i] = new LeaderboardRow { PlayerRank = int.Parse(tokens[2 + i * 2]), PlayerId = tokens[3 + i * 2] };
			}
			if (request.Callback != null)
			{
				request.Callback.Process(response);
			}
		}
	}
}
