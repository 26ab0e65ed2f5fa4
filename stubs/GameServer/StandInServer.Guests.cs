// Part of the server stand-in (StandInServer.cs): guests. A guest is known by its token, however
// the client hands it (the guest id it saved, or the launch's access token). A guest without one
// is a new guest: the gateway answers LOGIN_SUCCESS_GUEST with a new token, which the client saves
// and brings back to play as the same player. And the gateway going down, for the tests.
using System;
using com.belvora.net.proto;

namespace GameServer
{
	public partial class StandInServer
	{
		/// <summary>The login key of the guest with the token; for no token, a new one (newToken) is made.</summary>
		private static string GuestKey(string token, out string newToken)
		{
			newToken = null;
			if (string.IsNullOrEmpty(token))
			{
				newToken = token = Guid.NewGuid().ToString("N");
			}
			return SocialNetwork.GUEST + "::" + token;
		}

		/// <summary>Closes every gateway connection, as when the gateway goes down; the clients see their link drop.</summary>
		public void DropGatewayConnections()
		{
			foreach (Session s in Sessions())
			{
				s.Close();
			}
		}
	}
}
