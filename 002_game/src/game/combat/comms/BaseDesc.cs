/*
 * Describes a base in a combat message. It holds an owner id, a list of ModuleDesc entries, and an
 * x and y position as unsigned ints, tags 1 to 4. The scalar fields keep their presence in
 * nullable backing values and are written only when set. The module list is always present as an
 * object, is filled in place during decoding and is written as repeated tag 2 fields. BattleDesc
 * refers to one of these through its base field.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BaseDesc")]
	public class BaseDesc : global::ProtoBuf.IExtensible
	{
		public BaseDesc() {}

		private uint? _ownerID;
		/// <summary>
		/// For a uint, TwosComplement is a plain varint. For example, 300 takes two bytes, and the
		/// largest values take five.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ownerID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint ownerID
		{
			// An unset owner reads as 0, so ownerIDSpecified is the only way to tell a missing
			// owner from an owner id of 0.
			get { return _ownerID ?? default(uint); }
			set { _ownerID = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ownerIDSpecified
		{
			get { return _ownerID != null; }
			set { if (value == (_ownerID == null)) _ownerID = value ? this.ownerID : (uint?)null; }
		}
		private bool ShouldSerializeownerID() { return ownerIDSpecified; }
		private void ResetownerID() { ownerIDSpecified = false; }

		/// <summary>
		/// The list cannot be replaced; decoding adds modules to this same instance, and callers
		/// add with Add.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.ModuleDesc> _modules = new global::System.Collections.Generic.List<global::game.combat.comms.ModuleDesc>();
		/// <summary>
		/// Each module is a separate tag 2 field. An empty list writes nothing, so it decodes the
		/// same as a list never sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"modules", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.ModuleDesc> modules
		{
			get { return _modules; }
		}

		private uint? _posx;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint posx
		{
			// Positions are unsigned, so they cannot be negative; an unset x reads as 0, the same
			// as a real 0.
			get { return _posx ?? default(uint); }
			set { _posx = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posxSpecified
		{
			get { return _posx != null; }
			// Setting the flag to true on an unset x stores 0 and sends it, which places the base
			// at x 0.
			set { if (value == (_posx == null)) _posx = value ? this.posx : (uint?)null; }
		}
		private bool ShouldSerializeposx() { return posxSpecified; }
		private void Resetposx() { posxSpecified = false; }

		private uint? _posy;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"posy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint posy
		{
			// Like posx, this reads as 0 when unset; check posySpecified before trusting a 0.
			get { return _posy ?? default(uint); }
			set { _posy = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool posySpecified
		{
			get { return _posy != null; }
			set { if (value == (_posy == null)) _posy = value ? this.posy : (uint?)null; }
		}
		private bool ShouldSerializeposy() { return posySpecified; }
		private void Resetposy() { posySpecified = false; }

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
