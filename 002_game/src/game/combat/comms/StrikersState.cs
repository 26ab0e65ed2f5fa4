namespace game.combat.comms
{
	/// <summary>
	/// All fields are optional scalars. Each getter returns the type default when unset, and
	/// protobuf-net writes a field only when its ShouldSerialize method returns true.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StrikersState")]
	public class StrikersState : global::ProtoBuf.IExtensible
	{
		public StrikersState() {}

		private float? _x;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float x
		{
			get { return _x ?? default(float); }
			set { _x = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool xSpecified
		{
			get { return _x != null; }
			set { if (value == (_x == null)) _x = value ? this.x : (float?)null; }
		}
		private bool ShouldSerializex() { return xSpecified; }
		private void Resetx() { xSpecified = false; }

		private float? _y;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float y
		{
			get { return _y ?? default(float); }
			set { _y = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ySpecified
		{
			get { return _y != null; }
			set { if (value == (_y == null)) _y = value ? this.y : (float?)null; }
		}
		private bool ShouldSerializey() { return ySpecified; }
		private void Resety() { ySpecified = false; }

		private uint? _id;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint id
		{
			get { return _id ?? default(uint); }
			set { _id = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool idSpecified
		{
			get { return _id != null; }
			set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
		}
		private bool ShouldSerializeid() { return idSpecified; }
		private void Resetid() { idSpecified = false; }

		private bool? _isLanding;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isLanding", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool isLanding
		{
			get { return _isLanding ?? default(bool); }
			set { _isLanding = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool isLandingSpecified
		{
			get { return _isLanding != null; }
			set { if (value == (_isLanding == null)) _isLanding = value ? this.isLanding : (bool?)null; }
		}
		private bool ShouldSerializeisLanding() { return isLandingSpecified; }
		private void ResetisLanding() { isLandingSpecified = false; }

		private float? _health;
		/// <summary>
		/// FixedSize always writes four bytes per float. With the one-byte key, health, fuel, x, y
		/// and z each cost five bytes when present.
		/// </summary>
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"health", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float health
		{
			get { return _health ?? default(float); }
			set { _health = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool healthSpecified
		{
			get { return _health != null; }
			set { if (value == (_health == null)) _health = value ? this.health : (float?)null; }
		}
		private bool ShouldSerializehealth() { return healthSpecified; }
		private void Resethealth() { healthSpecified = false; }

		private float? _z;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float z
		{
			get { return _z ?? default(float); }
			set { _z = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool zSpecified
		{
			get { return _z != null; }
			set { if (value == (_z == null)) _z = value ? this.z : (float?)null; }
		}
		private bool ShouldSerializez() { return zSpecified; }
		private void Resetz() { zSpecified = false; }

		/// <summary>
		/// An unset hit reads as RUNNING (0), which is also NONE.
		/// </summary>
		private global::game.combat.comms.StrikersState.StrikersHitState? _hit;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"hit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::game.combat.comms.StrikersState.StrikersHitState hit
		{
			get { return _hit ?? default(global::game.combat.comms.StrikersState.StrikersHitState); }
			set { _hit = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool hitSpecified
		{
			get { return _hit != null; }
			// Turning this on for an unset field stores the current getter value, RUNNING, so
			// RUNNING is then written. Turning it off clears the value. Setting it to its current
			// state does nothing.
			set { if (value == (_hit == null)) _hit = value ? this.hit : (global::game.combat.comms.StrikersState.StrikersHitState?)null; }
		}
		private bool ShouldSerializehit() { return hitSpecified; }
		private void Resethit() { hitSpecified = false; }

		/// <summary>
		/// An unset usageLimit reads as 0. Check usageLimitSpecified to tell "no limit sent" from a
		/// limit of 0.
		/// </summary>
		private uint? _usageLimit;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"usageLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint usageLimit
		{
			get { return _usageLimit ?? default(uint); }
			set { _usageLimit = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool usageLimitSpecified
		{
			get { return _usageLimit != null; }
			set { if (value == (_usageLimit == null)) _usageLimit = value ? this.usageLimit : (uint?)null; }
		}
		private bool ShouldSerializeusageLimit() { return usageLimitSpecified; }
		private void ResetusageLimit() { usageLimitSpecified = false; }

		private uint? _targetId;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint targetId
		{
			get { return _targetId ?? default(uint); }
			set { _targetId = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool targetIdSpecified
		{
			get { return _targetId != null; }
			set { if (value == (_targetId == null)) _targetId = value ? this.targetId : (uint?)null; }
		}
		private bool ShouldSerializetargetId() { return targetIdSpecified; }
		private void ResettargetId() { targetIdSpecified = false; }

		private float? _fuel;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"fuel", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float fuel
		{
			get { return _fuel ?? default(float); }
			set { _fuel = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool fuelSpecified
		{
			get { return _fuel != null; }
			set { if (value == (_fuel == null)) _fuel = value ? this.fuel : (float?)null; }
		}
		private bool ShouldSerializefuel() { return fuelSpecified; }
		private void Resetfuel() { fuelSpecified = false; }

		/// <summary>
		/// Tags jump from 10 to 15, and this class does not use 11 to 14. Tag numbers are what
		/// travel on the wire, so reusing or renumbering them breaks reading by peers built against
		/// this layout.
		/// </summary>
		private string _strikerstype;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"strikerstype", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string strikerstype
		{
			get { return _strikerstype ?? ""; }
			set { _strikerstype = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool strikerstypeSpecified
		{
			get { return _strikerstype != null; }
			set { if (value == (_strikerstype == null)) _strikerstype = value ? this.strikerstype : (string)null; }
		}
		private bool ShouldSerializestrikerstype() { return strikerstypeSpecified; }
		private void Resetstrikerstype() { strikerstypeSpecified = false; }

		private uint? _ownerInd;
		/// <summary>
		/// ownerInd and slotInd have tags above 15, so each field key takes two bytes instead of
		/// one.
		/// </summary>
		[global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"ownerInd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ownerInd
		{
			get { return _ownerInd ?? default(uint); }
			set { _ownerInd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ownerIndSpecified
		{
			get { return _ownerInd != null; }
			set { if (value == (_ownerInd == null)) _ownerInd = value ? this.ownerInd : (uint?)null; }
		}
		private bool ShouldSerializeownerInd() { return ownerIndSpecified; }
		private void ResetownerInd() { ownerIndSpecified = false; }

		private uint? _slotInd;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"slotInd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint slotInd
		{
			get { return _slotInd ?? default(uint); }
			set { _slotInd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool slotIndSpecified
		{
			get { return _slotInd != null; }
			set { if (value == (_slotInd == null)) _slotInd = value ? this.slotInd : (uint?)null; }
		}
		private bool ShouldSerializeslotInd() { return slotIndSpecified; }
		private void ResetslotInd() { slotIndSpecified = false; }

		/// <summary>
		/// Fields with unknown tags read from the wire are kept here and written back, so a message
		/// from a peer with more fields round-trips.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// The aliases collapse onto the first five values: NONE is 0, SPLODE 1, RELEASE 2,
		/// DETONATE 3, and FINISHED and PARENT_DEATH are both 4. Only the number is sent, so a
		/// receiver cannot tell FINISHED from PARENT_DEATH or FAILED. A switch cannot list two
		/// names with the same value.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"StrikersHitState")]
		public enum StrikersHitState
		{
			RUNNING = 0,
			UNDERPOSITION = 1,
			MISSED = 2,
			HIT = 3,
			FAILED = 4,
			NONE = RUNNING,
			SPLODE = UNDERPOSITION,
			RELEASE = MISSED,
			DETONATE = HIT,
			FINISHED = FAILED,
			PARENT_DEATH = FAILED
		}
	}
}
