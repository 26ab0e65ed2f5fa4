namespace com.belvora.net.proto
{
	[global::ProtoBuf.ProtoContract(Name=@"SocialNetwork")]
	public enum SocialNetwork
	{
		GOOGLE = 1,
		NATIVE = 2,
		FACEBOOK = 3,
		WECHAT = 4,
		CORN_DEV = 5,
		IOS = 6,
		ANDROID = 7,
		KONGREGATE = 8,
		// The networks that the client code names; one each, numbered 1 up as UserAccountManager indexes them.
		BELVORA = NATIVE,
		NONE = WECHAT,
		MOCK = CORN_DEV,
		GAMECENTER = IOS,
		GUEST = ANDROID,
		STEAM = KONGREGATE
	}
}
