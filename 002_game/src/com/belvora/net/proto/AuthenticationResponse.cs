/*
 * The authentication reply as protobuf-net reads and writes it: six optional fields, numbered 1 to
 * 6, each kept in a nullable backing field so that a field that was never sent stays distinct from
 * one sent with its default. Each field has a getter that gives false or an empty string while
 * unset, a Specified flag that reports and switches presence, and a ShouldSerialize/Reset pair
 * that the serializer calls to decide whether to write the field and to clear it.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AuthenticationResponse")]
	public class AuthenticationResponse : global::ProtoBuf.IExtensible
	{
		public AuthenticationResponse() {}

		/// <summary>
		/// Null means not received or never set; the getter then returns false, so read
		/// authenticatedSpecified to tell an unsent flag from a sent false.
		/// </summary>
		private bool? _authenticated;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"authenticated", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool authenticated
		{
			get { return _authenticated ?? default(bool); }
			set { _authenticated = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool authenticatedSpecified
		{
			get { return _authenticated != null; }
			// Acts only when presence changes: true on an unset field stores false, false on a set
			// field clears it to null, and true on a set field keeps its value.
			set { if (value == (_authenticated == null)) _authenticated = value ? this.authenticated : (bool?)null; }
		}
		/// <summary>
		/// protobuf-net writes field 1 only while this returns true, so an unset field adds no
		/// bytes to the message.
		/// </summary>
		private bool ShouldSerializeauthenticated() { return authenticatedSpecified; }
		private void Resetauthenticated() { authenticatedSpecified = false; }

		private string _code;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string code
		{
			// An unset code and a sent empty code both read as an empty string here; only
			// codeSpecified tells them apart.
			get { return _code ?? ""; }
			set { _code = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool codeSpecified
		{
			get { return _code != null; }
			set { if (value == (_code == null)) _code = value ? this.code : (string)null; }
		}
		private bool ShouldSerializecode() { return codeSpecified; }
		private void Resetcode() { codeSpecified = false; }

		private string _playerid;
		/// <summary>
		/// Values travel by field number, not by name, so changing these numbers breaks exchange
		/// with any peer built from the same contract.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerid", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string playerid
		{
			get { return _playerid ?? ""; }
			set { _playerid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool playeridSpecified
		{
			get { return _playerid != null; }
			set { if (value == (_playerid == null)) _playerid = value ? this.playerid : (string)null; }
		}
		private bool ShouldSerializeplayerid() { return playeridSpecified; }
		private void Resetplayerid() { playeridSpecified = false; }

		private bool? _isNew;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isNew", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isNew
		{
			get { return _isNew ?? default(bool); }
			set { _isNew = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isNewSpecified
		{
			get { return _isNew != null; }
			set { if (value == (_isNew == null)) _isNew = value ? this.isNew : (bool?)null; }
		}
		private bool ShouldSerializeisNew() { return isNewSpecified; }
		private void ResetisNew() { isNewSpecified = false; }

		private string _redirectNodeId;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"redirectNodeId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string redirectNodeId
		{
			get { return _redirectNodeId ?? ""; }
			set { _redirectNodeId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool redirectNodeIdSpecified
		{
			get { return _redirectNodeId != null; }
			set { if (value == (_redirectNodeId == null)) _redirectNodeId = value ? this.redirectNodeId : (string)null; }
		}
		private bool ShouldSerializeredirectNodeId() { return redirectNodeIdSpecified; }
		private void ResetredirectNodeId() { redirectNodeIdSpecified = false; }

		private string _sessionId;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sessionId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string sessionId
		{
			get { return _sessionId ?? ""; }
			set { _sessionId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool sessionIdSpecified
		{
			get { return _sessionId != null; }
			set { if (value == (_sessionId == null)) _sessionId = value ? this.sessionId : (string)null; }
		}
		private bool ShouldSerializesessionId() { return sessionIdSpecified; }
		private void ResetsessionId() { sessionIdSpecified = false; }

		/// <summary>
		/// Built on demand by Extensible.GetExtensionObject when createIfMissing is true; it keeps
		/// fields read from the wire that this contract does not name, so they are written back
		/// out.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
