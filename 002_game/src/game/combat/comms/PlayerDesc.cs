/*
 * Carries one optional unsigned user id as a protobuf-net message. The nullable backing field lets
 * userIDSpecified tell an absent id from 0, and ShouldSerializeuserID keeps an unset id off the
 * wire.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerDesc")]
	public class PlayerDesc : global::ProtoBuf.IExtensible
	{
		public PlayerDesc() {}

		private uint? _userID;
		/// <summary>
		/// Unsigned and written as a varint, so values above int.MaxValue still round-trip; an
		/// unset id reads as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"userID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint userID
		{
			get { return _userID ?? default(uint); }
			set { _userID = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool userIDSpecified
		{
			get { return _userID != null; }
			set { if (value == (_userID == null)) _userID = value ? this.userID : (uint?)null; }
		}
		private bool ShouldSerializeuserID() { return userIDSpecified; }
		private void ResetuserID() { userIDSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
