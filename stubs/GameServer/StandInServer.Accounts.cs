// Part of the server stand-in (StandInServer.cs): the studio's web login and the framework's
// account links, from the players that the gateway keeps for the run.
// - GET /auth: the login page as the web view shows it once the player has signed in, with a new
//   hex token as its title (CANCEL while LoginCancelled is set, as when the player cancels).
// - framework endpoint getAccountLink [platform, authType, authData]: the saves, as JSON keyed by
//   user id, of the asking player and of the player that the login signs in to, if another. The
//   stand-in keeps no progress, so each save is a new one: level 1, no planet, no coins.
// - framework endpoint putAccountLink {keepingUserid, platform, auth_type, auth_data}: the login
//   signs in to keepingUserid from then on (answered with that id); an id that is neither of those
//   two players fails.
// The platform is the framework's name of the network (fbid, gpid, stid, gcid, kxid).
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		public const string LOGIN_PAGE_PATH = "/auth";

		private static readonly Dictionary<string, SocialNetwork> sFrameworkNetworks = new Dictionary<string, SocialNetwork>
		{
			{ "fbid", SocialNetwork.FACEBOOK }, { "gpid", SocialNetwork.GOOGLE }, { "stid", SocialNetwork.STEAM },
			{ "gcid", SocialNetwork.GAMECENTER }, { "kxid", SocialNetwork.BELVORA }
		};

		public volatile bool LoginCancelled;

		public string LoginPageUrl
		{
			get { return "http://127.0.0.1:" + HttpPort + LOGIN_PAGE_PATH; }
		}

		private string LoginPage()
		{
			string title = LoginCancelled ? "CANCEL" : Guid.NewGuid().ToString("N");
			return "<html><head><title>" + title + "</title></head><body>Signed in</body></html>";
		}

		/// <summary>The answer of an account-link endpoint; null for other endpoints.</summary>
		private GPFrameworkApiResponse AnswerAccountLink(string playerId, GPFrameworkApiMessage msg)
		{
			GPFrameworkApiResponse response = new GPFrameworkApiResponse();
			response.correlationId = msg.correlationId;
			lock (mLock)
			{
				if (msg.endpointId == "getAccountLink")
				{
					string linked = LinkedPlayer(msg.@params[0], msg.@params[1], msg.@params[2]);
					StringBuilder saves = new StringBuilder("{").Append(Save(playerId));
					if (linked != null && linked != playerId)
					{
						saves.Append(',').Append(Save(linked));
					}
					response.success = true;
					response.data = saves.Append('}').ToString();
				}
				else if (msg.endpointId == "putAccountLink")
				{
					JsonElement link = JsonDocument.Parse(msg.data).RootElement;
					string keeping = link.GetProperty("keepingUserid").GetString();
					string platform = link.GetProperty("platform").GetString();
					string authType = link.GetProperty("auth_type").GetString();
					string authData = link.GetProperty("auth_data").GetString();
					string linked = LinkedPlayer(platform, authType, authData);
					response.success = keeping == playerId || keeping == linked;
					if (response.success)
					{
						mPlayers[LoginKey(platform, authType, authData)] = keeping;
						response.data = keeping;
					}
					else
					{
						response.data = "user " + keeping + " is neither " + playerId + " nor " + (linked ?? "a player of that login");
					}
				}
				else
				{
					return null;
				}
			}
			return response;
		}

		private static string LoginKey(string platform, string authType, string authData)
		{
			// As PlayerFor keys a login; an unknown platform name matches no player.
			SocialNetwork network;
			return (sFrameworkNetworks.TryGetValue(platform, out network) ? network.ToString() : "?" + platform) + ":" + authType + ":" + authData;
		}

		private string LinkedPlayer(string platform, string authType, string authData)
		{
			string id;
			return mPlayers.TryGetValue(LoginKey(platform, authType, authData), out id) ? id : null;
		}

		private static string Save(string playerId)
		{
			return "\"" + playerId + "\":{\"nickname\":\"Player " + playerId + "\",\"level\":1,\"planetId\":0,\"totalCoins\":0}";
		}
	}
}
