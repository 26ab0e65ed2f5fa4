using com.belvora.net.proto;

namespace Game.Comms.Platform.Implementation
{
	/// <summary>
	/// The web player's platform: its type is the social network the page launched it with.
	/// </summary>
	public class WebPlatformComms : IOSPlatformComms
	{
		private SocialNetwork mPlatformType = SocialNetwork.FACEBOOK;

		public override SocialNetwork PlatformType
		{
			get { return mPlatformType; }
		}

		public void SetPlatformType(SocialNetwork platformType)
		{
			mPlatformType = platformType;
		}
	}
}
