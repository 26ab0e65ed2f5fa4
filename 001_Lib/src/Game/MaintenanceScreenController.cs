using System;
using Lib.Core.Logging;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The maintenance screen: which kind of maintenance runs, from when to when (device local
	/// time) and the page that tells more. Its bypass gesture is kept in PageBypass.
	/// </summary>
	public class MaintenanceScreenController : MonoBehaviour
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(MaintenanceScreenController));

		public MonoBehaviour PageBypass { get; set; }

		public string MaintenanceType { get; private set; }
		public DateTime StartTime { get; private set; }
		public DateTime EndTime { get; private set; }
		public string MoreInfoUrl { get; private set; }

		public void Init(string type, DateTime start, DateTime end, string moreInfoUrl)
		{
			MaintenanceType = type;
			StartTime = start;
			EndTime = end;
			MoreInfoUrl = moreInfoUrl;
			log.Info("Maintenance screen: ", type, " from ", start, " to ", end, " (", moreInfoUrl, ")");
		}
	}
}
