/*
 * Describes a connecting client as a protobuf-net message with ten optional fields, tags 1 to 10.
 * These cover a SocialNetwork value, auth type and auth data strings, a client IP string, a
 * tracking id string, an int client version, a technology string, auth and device platforms as
 * SocialNetwork values, and a build version string. Every field keeps a nullable backing value, so
 * protobuf-net writes only the fields a sender set. Readers must use the Specified flags to tell
 * an absent value from 0 or an empty string. The same SocialNetwork enum types three separate
 * fields here.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"UserInfo")]
	public class UserInfo : global::ProtoBuf.IExtensible
	{
		public UserInfo() {}

		private global::com.belvora.net.proto.SocialNetwork? _socialNetwork;
		/// <summary>
		/// The enum is written as a varint of its number; SocialNetwork members that share a number
		/// go out the same on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"socialNetwork", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::com.belvora.net.proto.SocialNetwork socialNetwork
		{
			// An unset network returns the enum's default 0. The SocialNetwork members run from 1
			// up, so 0 matches none of them and signals that no network was sent.
			get { return _socialNetwork ?? default(global::com.belvora.net.proto.SocialNetwork); }
			set { _socialNetwork = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool socialNetworkSpecified
		{
			get { return _socialNetwork != null; }
			// Turning the flag on for an unset network stores the enum's 0, not a named network.
			set { if (value == (_socialNetwork == null)) _socialNetwork = value ? this.socialNetwork : (global::com.belvora.net.proto.SocialNetwork?)null; }
		}
		private bool ShouldSerializesocialNetwork() { return socialNetworkSpecified; }
		private void ResetsocialNetwork() { socialNetworkSpecified = false; }

		private string _authType;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"authType", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string authType
		{
			// The auth type and the auth data below are separate strings; nothing here ties one to
			// the other.
			get { return _authType ?? ""; }
			set { _authType = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool authTypeSpecified
		{
			get { return _authType != null; }
			set { if (value == (_authType == null)) _authType = value ? this.authType : (string)null; }
		}
		private bool ShouldSerializeauthType() { return authTypeSpecified; }
		private void ResetauthType() { authTypeSpecified = false; }

		private string _authData;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"authData", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string authData
		{
			// An unset value reads as an empty string. Check authDataSpecified to tell a missing
			// value from an empty one.
			get { return _authData ?? ""; }
			set { _authData = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool authDataSpecified
		{
			get { return _authData != null; }
			set { if (value == (_authData == null)) _authData = value ? this.authData : (string)null; }
		}
		private bool ShouldSerializeauthData() { return authDataSpecified; }
		private void ResetauthData() { authDataSpecified = false; }

		private string _clientIp;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"clientIp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string clientIp
		{
			// The IP is stored as a string with no parsing or format check; any format is up to
			// the code that fills it.
			get { return _clientIp ?? ""; }
			set { _clientIp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientIpSpecified
		{
			get { return _clientIp != null; }
			set { if (value == (_clientIp == null)) _clientIp = value ? this.clientIp : (string)null; }
		}
		private bool ShouldSerializeclientIp() { return clientIpSpecified; }
		private void ResetclientIp() { clientIpSpecified = false; }

		private string _trackingIds;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"trackingIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string trackingIds
		{
			// The field is one string, not a list. Any splitting of several ids is left to the
			// code that reads it.
			get { return _trackingIds ?? ""; }
			set { _trackingIds = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool trackingIdsSpecified
		{
			get { return _trackingIds != null; }
			set { if (value == (_trackingIds == null)) _trackingIds = value ? this.trackingIds : (string)null; }
		}
		private bool ShouldSerializetrackingIds() { return trackingIdsSpecified; }
		private void ResettrackingIds() { trackingIdsSpecified = false; }

		private int? _clientVersion;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"clientVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int clientVersion
		{
			// Tag 6 matches GPHelloWorld's clientVersion in type but not in number, which uses tag
			// 1 there. An unset version reads as 0.
			get { return _clientVersion ?? default(int); }
			set { _clientVersion = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientVersionSpecified
		{
			get { return _clientVersion != null; }
			// Setting the flag to true on an unset version stores 0, so the message then reports
			// version 0 as sent.
			set { if (value == (_clientVersion == null)) _clientVersion = value ? this.clientVersion : (int?)null; }
		}
		private bool ShouldSerializeclientVersion() { return clientVersionSpecified; }
		private void ResetclientVersion() { clientVersionSpecified = false; }

		private string _clientTechnology;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"clientTechnology", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string clientTechnology
		{
			// An unset technology reads as an empty string, the same as in GPHelloWorld.
			get { return _clientTechnology ?? ""; }
			set { _clientTechnology = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientTechnologySpecified
		{
			get { return _clientTechnology != null; }
			set { if (value == (_clientTechnology == null)) _clientTechnology = value ? this.clientTechnology : (string)null; }
		}
		private bool ShouldSerializeclientTechnology() { return clientTechnologySpecified; }
		private void ResetclientTechnology() { clientTechnologySpecified = false; }

		private global::com.belvora.net.proto.SocialNetwork? _authPlatform;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"authPlatform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::com.belvora.net.proto.SocialNetwork authPlatform
		{
			// Like socialNetwork, an unset auth platform reads as the enum's 0, which no
			// SocialNetwork member uses.
			get { return _authPlatform ?? default(global::com.belvora.net.proto.SocialNetwork); }
			set { _authPlatform = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool authPlatformSpecified
		{
			get { return _authPlatform != null; }
			set { if (value == (_authPlatform == null)) _authPlatform = value ? this.authPlatform : (global::com.belvora.net.proto.SocialNetwork?)null; }
		}
		private bool ShouldSerializeauthPlatform() { return authPlatformSpecified; }
		private void ResetauthPlatform() { authPlatformSpecified = false; }

		private global::com.belvora.net.proto.SocialNetwork? _devicePlatform;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"devicePlatform", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::com.belvora.net.proto.SocialNetwork devicePlatform
		{
			// The device platform is typed as SocialNetwork as well, so it draws from the same set
			// of numbers as the two network fields above.
			get { return _devicePlatform ?? default(global::com.belvora.net.proto.SocialNetwork); }
			set { _devicePlatform = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool devicePlatformSpecified
		{
			get { return _devicePlatform != null; }
			// Clearing the flag nulls the platform, and ShouldSerializedevicePlatform then keeps
			// tag 9 out of the output.
			set { if (value == (_devicePlatform == null)) _devicePlatform = value ? this.devicePlatform : (global::com.belvora.net.proto.SocialNetwork?)null; }
		}
		private bool ShouldSerializedevicePlatform() { return devicePlatformSpecified; }
		private void ResetdevicePlatform() { devicePlatformSpecified = false; }

		private string _clientBuildVersion;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"clientBuildVersion", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string clientBuildVersion
		{
			// The build version is free text in tag 10, separate from the int clientVersion in tag
			// 6; both can be set at once.
			get { return _clientBuildVersion ?? ""; }
			set { _clientBuildVersion = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool clientBuildVersionSpecified
		{
			get { return _clientBuildVersion != null; }
			set { if (value == (_clientBuildVersion == null)) _clientBuildVersion = value ? this.clientBuildVersion : (string)null; }
		}
		private bool ShouldSerializeclientBuildVersion() { return clientBuildVersionSpecified; }
		private void ResetclientBuildVersion() { clientBuildVersionSpecified = false; }

		/// <summary>
		/// Tags outside 1 to 10 sent by a newer peer are kept here and written back out on
		/// re-serialisation.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
