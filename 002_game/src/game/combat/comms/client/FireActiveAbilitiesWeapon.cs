namespace game.combat.comms.client
{
	/// <summary>
	/// Protocol buffer message whose fields are all optional: each is held as a nullable and left
	/// out of the encoding when never set.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FireActiveAbilitiesWeapon")]
	public class FireActiveAbilitiesWeapon : global::ProtoBuf.IExtensible
	{
		public FireActiveAbilitiesWeapon() {}

		private uint? _slotInd;
		/// <summary>
		/// TwosComplement on an unsigned field is a plain varint, so slot 3 takes one byte and slot
		/// 300 takes two.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"slotInd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint slotInd
		{
			// An unset slot reads as 0, the same as slot 0; slotIndSpecified tells them apart.
			get { return _slotInd ?? default(uint); }
			set { _slotInd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool slotIndSpecified
		{
			get { return _slotInd != null; }
			// True marks the field present with its current value, which is 0 if it was unset;
			// false clears it. Setting the state it already has does nothing.
			set { if (value == (_slotInd == null)) _slotInd = value ? this.slotInd : (uint?)null; }
		}
		/// <summary>
		/// protobuf-net and System.ComponentModel find these by name, so they must be renamed along
		/// with the property.
		/// </summary>
		private bool ShouldSerializeslotInd() { return slotIndSpecified; }
		private void ResetslotInd() { slotIndSpecified = false; }

		private float? _posX;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"posX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posX
		{
			get { return _posX ?? default(float); }
			set { _posX = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posXSpecified
		{
			get { return _posX != null; }
			set { if (value == (_posX == null)) _posX = value ? this.posX : (float?)null; }
		}
		private bool ShouldSerializeposX() { return posXSpecified; }
		private void ResetposX() { posXSpecified = false; }

		private float? _posY;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float posY
		{
			get { return _posY ?? default(float); }
			set { _posY = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posYSpecified
		{
			get { return _posY != null; }
			set { if (value == (_posY == null)) _posY = value ? this.posY : (float?)null; }
		}
		private bool ShouldSerializeposY() { return posYSpecified; }
		private void ResetposY() { posYSpecified = false; }

		private float? _direction;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float direction
		{
			get { return _direction ?? default(float); }
			set { _direction = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool directionSpecified
		{
			get { return _direction != null; }
			set { if (value == (_direction == null)) _direction = value ? this.direction : (float?)null; }
		}
		private bool ShouldSerializedirection() { return directionSpecified; }
		private void Resetdirection() { directionSpecified = false; }

		private int? _target;
		/// <summary>
		/// A negative target is a ten-byte varint under TwosComplement, and both ends must use the
		/// same format.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int target
		{
			get { return _target ?? default(int); }
			set { _target = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool targetSpecified
		{
			get { return _target != null; }
			set { if (value == (_target == null)) _target = value ? this.target : (int?)null; }
		}
		private bool ShouldSerializetarget() { return targetSpecified; }
		private void Resettarget() { targetSpecified = false; }

		/// <summary>
		/// Keeps fields whose numbers are not declared here; it is created only when asked for.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
