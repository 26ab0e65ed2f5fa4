using com.belvora.net.proto;
using Lib.Core.Logging;

namespace Game.Comms.Platform.Implementation
{
	/// <summary>
	/// The iOS platform. This build has no native plug-in behind it: the carrier is unknown, wifi
	/// is reported off, bragging is unavailable, and the push, engagement, install-tracking and
	/// achievements calls are only logged.
	/// </summary>
	public class IOSPlatformComms : IPlatformComms
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(IOSPlatformComms));

		public virtual SocialNetwork PlatformType
		{
			get { return SocialNetwork.IOS; }
		}

		public bool CanBrag
		{
			get { return false; }
		}

		public string GetNetworkOperatorName()
		{
			return string.Empty;
		}

		public bool IsWifiEnabled()
		{
			return false;
		}

		public void SetSenderId()
		{
			log.Info("SetSenderId");
		}

		public void SetPlayerId(string playerId)
		{
			log.Info("SetPlayerId: ", playerId);
		}

		public void SetAppboyUserid(string userId)
		{
			log.Info("SetAppboyUserid: ", userId);
		}

		public void CallInstallPixels(string playerId)
		{
			log.Info("CallInstallPixels: ", playerId);
		}

		/// <summary>The platform's achievements window: the native plug-in isn't there, so only logged.</summary>
		public void ShowAchievementWindow()
		{
			log.Info("ShowAchievementWindow");
		}
	}
}
