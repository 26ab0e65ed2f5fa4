/*
 * Protocol Buffers message pairing an optional signed ship id with an optional float health. Each
 * field has a nullable backing field, a defaulting getter and a Specified flag that protobuf-net
 * consults to skip the field while unset.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FinalShipHealth")]
	public class FinalShipHealth : global::ProtoBuf.IExtensible
	{
		public FinalShipHealth() {}

		private int? _shipId;
		/// <summary>
		/// TwosComplement on a signed int writes negative values as ten-byte varints. -1 takes ten
		/// bytes, where ZigZag would take one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int shipId
		{
			// An unset id reads as 0, so an id of 0 is only distinguishable from absence through
			// shipIdSpecified.
			get { return _shipId ?? default(int); }
			set { _shipId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool shipIdSpecified
		{
			get { return _shipId != null; }
			// Setting true on an unset id stores 0 and makes it serialize. Setting false nulls it.
			// A request that matches the current presence changes nothing.
			set { if (value == (_shipId == null)) _shipId = value ? this.shipId : (int?)null; }
		}
		private bool ShouldSerializeshipId() { return shipIdSpecified; }
		private void ResetshipId() { shipIdSpecified = false; }

		private float? _shipHealth;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shipHealth", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float shipHealth
		{
			get { return _shipHealth ?? default(float); }
			// Reads 0 when unset, which looks the same as a recorded health of 0 unless
			// shipHealthSpecified is checked.
			set { _shipHealth = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool shipHealthSpecified
		{
			get { return _shipHealth != null; }
			set { if (value == (_shipHealth == null)) _shipHealth = value ? this.shipHealth : (float?)null; }
		}
		private bool ShouldSerializeshipHealth() { return shipHealthSpecified; }
		private void ResetshipHealth() { shipHealthSpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
