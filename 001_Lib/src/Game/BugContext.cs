using System;
using System.Runtime.InteropServices;
using Game.Utils;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// The facts about this client and session that go with a bug or client-info report, taken
	/// when Create is called.
	/// </summary>
	public class BugContext
	{
		private static readonly string sClientSessionGUID = Guid.NewGuid().ToString();

		public string uuid;
		public string arch;
		public string os;
		public string ip;
		public string process;
		public string buildMark;
		public string model;
		public string buildId;
		public bool developmentBuild;
		public string userId;
		/// <summary>The gateway session; Create leaves it to the caller, who holds it.</summary>
		public string sessionId;
		public string clientSessionGUID;
		public string socialNet;
		public string environment;
		public string date;
		/// <summary>Seconds of game time since the start.</summary>
		public long gameUpTime;
		public int FrameIndex;
		/// <summary>The app store bundle id; this build has none, so it stays null.</summary>
		public string bundleId;
		public string version;

		public static BugContext Create()
		{
			Config config = Config.Inst;
			BugContext c = new BugContext();
			c.uuid = DeviceInformation.Inst.IDFV;
			c.arch = RuntimeInformation.ProcessArchitecture.ToString();
			c.os = RuntimeInformation.OSDescription;
			c.ip = config.CLIENT_IP;
			c.process = Environment.Is64BitProcess ? "64" : "32";
			c.buildMark = Config.BUILD_MARK;
			c.model = Environment.MachineName;
			c.buildId = Config.CLIENT_HARD_VERSION + "." + Config.CLIENT_SOFT_VERSION;
			c.developmentBuild = Debug.isDebugBuild;
			c.userId = config.USER_ID;
			c.clientSessionGUID = sClientSessionGUID;
			c.socialNet = config.SOCIAL_NETWORK.ToString();
			c.environment = config.BUILD_ENV;
			c.date = DateTime.UtcNow.ToString("u");
			c.gameUpTime = (long)Time.time;
			c.FrameIndex = Time.frameCount;
			c.version = "v" + Config.CLIENT_HARD_VERSION + ".v" + Config.CLIENT_SOFT_VERSION;
			return c;
		}
	}
}
