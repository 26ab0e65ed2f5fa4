/*
 * A combat response with two optional strings, userId as field 1 and payload as field 2, each null
 * until set or received. The getters turn null into an empty string, the Specified flags report
 * presence, and the ShouldSerialize methods keep unset fields off the wire.
 */
namespace com.belvora.net.proto
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPCombatBaseResponse")]
	public class GPCombatBaseResponse : global::ProtoBuf.IExtensible
	{
		public GPCombatBaseResponse() {}

		/// <summary>
		/// userId and payload are independent: either may arrive without the other, so check each
		/// Specified flag on its own.
		/// </summary>
		private string _userId;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userId", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string userId
		{
			get { return _userId ?? ""; }
			set { _userId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool userIdSpecified
		{
			get { return _userId != null; }
			set { if (value == (_userId == null)) _userId = value ? this.userId : (string)null; }
		}
		private bool ShouldSerializeuserId() { return userIdSpecified; }
		private void ResetuserId() { userIdSpecified = false; }

		private string _payload;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string payload
		{
			get { return _payload ?? ""; }
			set { _payload = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool payloadSpecified
		{
			get { return _payload != null; }
			// Setting false drops a received payload; setting true on an absent one makes an empty
			// payload that is then sent.
			set { if (value == (_payload == null)) _payload = value ? this.payload : (string)null; }
		}
		private bool ShouldSerializepayload() { return payloadSpecified; }
		private void Resetpayload() { payloadSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
