/*
 * Describes a ship for a battle as a protobuf-net message: an entity description, a position, and
 * an optional rotation, fleet index, minimum health, tag and damage scaler. Sub-messages are
 * absent when null. Scalars sit in nullable backing fields whose getters return 0 or an empty
 * string when unset, and the Specified and ShouldSerialize members let the serializer write only
 * what was set.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShipDesc")]
	public class ShipDesc : global::ProtoBuf.IExtensible
	{
		public ShipDesc() {}

		private global::game.combat.comms.CombatEntityDesc _entity = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.CombatEntityDesc entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		/// <summary>
		/// Position comes as a Coord sub-message, not as the separate x and y floats that ShipState
		/// uses. A null pos is absent and is not replaced with a default point.
		/// </summary>
		private global::game.combat.comms.Coord _pos = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.Coord pos
		{
			get { return _pos; }
			set { _pos = value; }
		}

		/// <summary>
		/// Written as a four-byte float; an unset rotation reads as 0.0.
		/// </summary>
		private float? _rotation;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rotation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float rotation
		{
			get { return _rotation ?? default(float); }
			set { _rotation = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool rotationSpecified
		{
			get { return _rotation != null; }
			set { if (value == (_rotation == null)) _rotation = value ? this.rotation : (float?)null; }
		}
		private bool ShouldSerializerotation() { return rotationSpecified; }
		private void Resetrotation() { rotationSpecified = false; }

		/// <summary>
		/// Unsigned varint. An unset index reads as 0, the same as an explicit 0, so check
		/// fleetIndSpecified to tell them apart.
		/// </summary>
		private uint? _fleetInd;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"fleetInd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint fleetInd
		{
			get { return _fleetInd ?? default(uint); }
			set { _fleetInd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fleetIndSpecified
		{
			get { return _fleetInd != null; }
			set { if (value == (_fleetInd == null)) _fleetInd = value ? this.fleetInd : (uint?)null; }
		}
		private bool ShouldSerializefleetInd() { return fleetIndSpecified; }
		private void ResetfleetInd() { fleetIndSpecified = false; }

		/// <summary>
		/// An unset value reads as 0.0, so the getter alone cannot show whether a minimum health
		/// was sent; check minHealthSpecified.
		/// </summary>
		private float? _minHealth;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"minHealth", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float minHealth
		{
			get { return _minHealth ?? default(float); }
			set { _minHealth = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool minHealthSpecified
		{
			get { return _minHealth != null; }
			set { if (value == (_minHealth == null)) _minHealth = value ? this.minHealth : (float?)null; }
		}
		private bool ShouldSerializeminHealth() { return minHealthSpecified; }
		private void ResetminHealth() { minHealthSpecified = false; }

		private string _tag;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string tag
		{
			get { return _tag ?? ""; }
			set { _tag = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool tagSpecified
		{
			get { return _tag != null; }
			set { if (value == (_tag == null)) _tag = value ? this.tag : (string)null; }
		}
		private bool ShouldSerializetag() { return tagSpecified; }
		private void Resettag() { tagSpecified = false; }

		/// <summary>
		/// An unset scaler reads as 0.0, not 1.0. Multiplying by the getter's value without
		/// checking damageScalerSpecified would make the result zero whenever the field was not
		/// sent.
		/// </summary>
		private float? _damageScaler;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"damageScaler", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float damageScaler
		{
			get { return _damageScaler ?? default(float); }
			set { _damageScaler = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool damageScalerSpecified
		{
			get { return _damageScaler != null; }
			set { if (value == (_damageScaler == null)) _damageScaler = value ? this.damageScaler : (float?)null; }
		}
		private bool ShouldSerializedamageScaler() { return damageScalerSpecified; }
		private void ResetdamageScaler() { damageScalerSpecified = false; }

		/// <summary>
		/// Lazily created store for incoming fields this class does not declare, kept so they
		/// round-trip.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
