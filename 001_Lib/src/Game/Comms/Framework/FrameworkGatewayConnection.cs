using System.Collections.Generic;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Engine.Comms;

namespace Game.Comms.Framework
{
	/// <summary>
	/// Calls the framework (the studio's account and content service) through the gateway's
	/// framework messages. Each call gets its own correlation id, and its answer goes to the call's
	/// callback as a FrameworkResponse.
	/// </summary>
	public class FrameworkGatewayConnection : GameGatewayConnection
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(FrameworkGatewayConnection));

		private const string ENDPOINT_GET_ACCOUNT_LINK = "getAccountLink";
		private const string ENDPOINT_PUT_ACCOUNT_LINK = "putAccountLink";
		private const string ENDPOINT_SET_LANGUAGE = "setLanguage";
		private const string ENDPOINT_SET_PUSH = "setPush";
		private const string ENDPOINT_PUT_AUTH_CODE = "putAuthorisationCode";
		private const string ENDPOINT_KEEP_ALIVE = "keepAlive";
		private const string ENDPOINT_GET_RELEASE_NOTES = "getReleaseNotes";

		private readonly Dictionary<string, Call<FrameworkResponse>> mPending = new Dictionary<string, Call<FrameworkResponse>>();
		private int mNextCorrelationId = 1;

		public FrameworkGatewayConnection(GameServiceProvider gatewayComms) : base(gatewayComms)
		{
			mGatewayProvider.OnFrameworkMessage += OnFrameworkMessage;
		}

		public override void Dispose()
		{
			if (mGatewayProvider != null)
			{
				mGatewayProvider.OnFrameworkMessage -= OnFrameworkMessage;
			}
			mPending.Clear();
			base.Dispose();
		}

		/// <summary>
		/// The saves of this player and of the player signed in with the given login, as JSON keyed
		/// by user id.
		/// </summary>
		public void GetAccountLink(string platform, string authType, string authData, Call<FrameworkResponse> callback)
		{
			Send(ENDPOINT_GET_ACCOUNT_LINK, new[] { platform, authType, authData }, null, callback);
		}

		/// <summary>Links the login in the JSON to the account that it names to keep.</summary>
		public void PutAccountLink(string linkingDataJson, Call<FrameworkResponse> callback)
		{
			Send(ENDPOINT_PUT_ACCOUNT_LINK, null, linkingDataJson, callback);
		}

		/// <summary>The release notes page with the id ("-1" for the newest), as JSON.</summary>
		public void GetReleaseNotes(string noteId, Call<FrameworkResponse> callback)
		{
			Send(ENDPOINT_GET_RELEASE_NOTES, new[] { noteId }, null, callback);
		}

		/// <summary>Saves the player's UI language, JSON {"language": ...}.</summary>
		public void SetLanguage(string languageJson)
		{
			Send(ENDPOINT_SET_LANGUAGE, null, languageJson, null);
		}

		/// <summary>Registers the device's push token, JSON {"token": ..., "platform": ...}.</summary>
		public void SetPush(string pushJson)
		{
			Send(ENDPOINT_SET_PUSH, null, pushJson, null);
		}

		/// <summary>Hands the framework a refresh token, JSON {"auth_code": ..., "auth_platform": ...}.</summary>
		public void PutAuthorisationCode(string authJson, Call<FrameworkResponse> callback)
		{
			Send(ENDPOINT_PUT_AUTH_CODE, null, authJson, callback);
		}

		/// <summary>Keeps the framework session alive every interval seconds.</summary>
		public RepeatingSendHandle KeepAliveRepeating(int interval)
		{
			if (mGatewayProvider == null)
			{
				return RepeatingSendHandle.Empty;
			}
			return mGatewayProvider.SendFrameworkMessageRepeating(interval, ENDPOINT_KEEP_ALIVE);
		}

		private void Send(string endPoint, string[] paramData, string data, Call<FrameworkResponse> callback)
		{
			if (mGatewayProvider == null)
			{
				log.Warn("Comms have been disposed");
				return;
			}
			string correlationId = (mNextCorrelationId++).ToString();
			mPending[correlationId] = callback;
			log.Info("SendFrameworkMessage[", correlationId, "] ", endPoint);
			mGatewayProvider.SendFrameworkMessage(correlationId, endPoint, paramData, data);
		}

		private void OnFrameworkMessage(string correlationId, bool successful, string data)
		{
			Call<FrameworkResponse> callback;
			if (correlationId == null || !mPending.TryGetValue(correlationId, out callback))
			{
				log.Warn("Framework response for no pending call: ", correlationId);
				return;
			}
			mPending.Remove(correlationId);
			FrameworkResponse response = new FrameworkResponse();
			response.Successful = successful;
			response.Data = data;
			if (callback != null)
			{
				callback.Process(response);
			}
		}
	}
}
