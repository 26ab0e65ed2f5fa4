using System.Collections.Generic;
using Lib.Core.Logging;
using Lib.Core.Utils;
using Lib.Engine.Event;

namespace Lib.Engine.Analytics
{
	/// <summary>
	/// Takes the client's analytics events. An event goes to the server as a generic event (its
	/// tag and its values as a JSON object) when the link can carry one; otherwise it is dropped.
	/// </summary>
	public class AnalyticsService : Singleton<AnalyticsService>
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(AnalyticsService));

		private ILogGenericEventComms mComms;

		public void Init(ILogGenericEventComms comms)
		{
			mComms = comms;
		}

		/// <summary>
		/// The two flags are the SDK's (send at once, with the session); the server link sends every
		/// event at once with the player's session, so they change nothing here.
		/// </summary>
		public void LogEvent(string tag, AnalyticEventData[] data, bool immediate, bool withSession)
		{
			if (mComms == null || !mComms.CanLogGenericEvent)
			{
				log.Trace("Analytics event dropped (no link): ", tag);
				return;
			}
			Dictionary<string, object> values = new Dictionary<string, object>();
			foreach (AnalyticEventData d in data)
			{
				values[d.Key] = d.Value;
			}
			mComms.LogGenericEvent(tag, MiniJSON.Json.Serialize(values));
		}

		public void OnGameDisconnected()
		{
			mComms = null;
		}
	}
}
