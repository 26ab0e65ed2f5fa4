using com.belvora.net.proto;

namespace Game.Comms.Platform
{
	/// <summary>
	/// The device platform's services: which platform the client signs in from, the network it
	/// is on, and the platform's push, install-tracking and engagement services.
	/// </summary>
	public interface IPlatformComms
	{
		SocialNetwork PlatformType { get; }
		bool CanBrag { get; }
		string GetNetworkOperatorName();
		bool IsWifiEnabled();
		void SetSenderId();
		void SetPlayerId(string playerId);
		void SetAppboyUserid(string userId);
		void CallInstallPixels(string playerId);
		void ShowAchievementWindow();
	}
}
