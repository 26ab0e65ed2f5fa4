using Lib.Core.Logging;
using Lib.Core.Utils;

namespace Lib.Engine.Entity.ReportMethods
{
	/// <summary>
	/// The players' avatar pictures. The device account's own picture comes from the platform's
	/// sign-in; with nobody signed in there is none to fetch, and none is kept.
	/// </summary>
	public class AvatarLoader : Singleton<AvatarLoader>
	{
		private static Logger log = Log.GetLoggerForClass(typeof(AvatarLoader));

		/// <summary>Time.time of the last refresh the player asked for.</summary>
		public float LastAvatarRefreshTime { get; set; } = float.MinValue;

		public void ClearAvatarImage(int userId)
		{
			log.Info("Avatar image of ", userId, " cleared");
		}

		public void GetNativeDeviceAccountImage()
		{
			log.Info("No device account signed in: no avatar image to download");
		}
	}
}
