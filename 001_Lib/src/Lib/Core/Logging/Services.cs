using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Core.Logging
{
	/// <summary>
	/// The client's shared services. WebService is a component on an object of its own, made on
	/// first use.
	/// </summary>
	public class Services : Singleton<Services>
	{
		private WebService mWebService;

		public readonly DebugText DebugText = new DebugText();

		/// <summary>The device's mobile carrier and whether it is on wifi, as the platform reports them.</summary>
		public string MobileCarrier { get; set; }
		public bool WifiEnabled { get; set; }

		/// <summary>The application's facts (build, version, network) by name.</summary>
		public System.Collections.Generic.Dictionary<string, object> ApplicationInfoDictionary
		{
			get
			{
				var info = new System.Collections.Generic.Dictionary<string, object>();
				info["buildMark"] = Game.Config.BUILD_MARK;
				info["version"] = "v" + Game.Config.CLIENT_HARD_VERSION + ".v" + Game.Config.CLIENT_SOFT_VERSION;
				info["mobileCarrier"] = MobileCarrier;
				info["wifi"] = WifiEnabled;
				return info;
			}
		}

		/// <summary>The machine's facts (OS, processor count, memory) by name.</summary>
		public System.Collections.Generic.Dictionary<string, object> SystemInfoDictionary
		{
			get
			{
				var info = new System.Collections.Generic.Dictionary<string, object>();
				info["os"] = System.Runtime.InteropServices.RuntimeInformation.OSDescription;
				info["processors"] = System.Environment.ProcessorCount;
				info["memory"] = System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes;
				return info;
			}
		}

		public string ApplicationInfoString
		{
			get { return MiniJSON.Json.Serialize(ApplicationInfoDictionary); }
		}

		public WebService WebService
		{
			get
			{
				if (mWebService == null)
				{
					mWebService = new GameObject("WebService").AddComponent<WebService>();
				}
				return mWebService;
			}
		}
	}
}
