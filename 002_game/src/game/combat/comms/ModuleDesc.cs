/*
 * Protocol Buffers message mapped by protobuf-net. It describes a module through a nested
 * CombatEntityDesc, a signed x and y position, a base index, a resource amount, three bool flags,
 * a minimum health, a tag string and a damage scaler. The entity is a plain reference. Every
 * scalar uses the presence pattern: a nullable backing field, a getter that returns 0, false or ""
 * when unset, and a Specified flag that protobuf-net reads through ShouldSerialize so that unset
 * fields are skipped.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModuleDesc")]
	public class ModuleDesc : global::ProtoBuf.IExtensible
	{
		public ModuleDesc() {}

		/// <summary>
		/// null by default, and DefaultValue(null) together with a null reference means nothing is
		/// written for field 1. Callers must null-check entity before reading it, since the getter
		/// does not create one.
		/// </summary>
		private global::game.combat.comms.CombatEntityDesc _entity = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.CombatEntityDesc entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		private int? _x;
		/// <summary>
		/// Optional here, unlike Coord's required x. Unset reads 0 and is omitted. ZigZag keeps
		/// small negatives short: -1 encodes as 1 and 3 as 6.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int x
		{
			get { return _x ?? default(int); }
			set { _x = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool xSpecified
		{
			get { return _x != null; }
			// Setting true on an unset x stores 0, placing the module at x 0 on the next write.
			// Setting false removes the coordinate. Repeating the current state is a no-op.
			set { if (value == (_x == null)) _x = value ? this.x : (int?)null; }
		}
		private bool ShouldSerializex() { return xSpecified; }
		private void Resetx() { xSpecified = false; }

		private int? _y;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
		public int y
		{
			get { return _y ?? default(int); }
			// The getter returns 0 for an unset y, so a module at y 0 and one without y look the
			// same unless ySpecified is checked.
			set { _y = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool ySpecified
		{
			get { return _y != null; }
			set { if (value == (_y == null)) _y = value ? this.y : (int?)null; }
		}
		private bool ShouldSerializey() { return ySpecified; }
		private void Resety() { ySpecified = false; }

		private uint? _baseInd;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"baseInd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint baseInd
		{
			// Unsigned varint. Unset reads 0, and baseIndSpecified is needed to tell that apart
			// from index 0.
			get { return _baseInd ?? default(uint); }
			set { _baseInd = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool baseIndSpecified
		{
			get { return _baseInd != null; }
			set { if (value == (_baseInd == null)) _baseInd = value ? this.baseInd : (uint?)null; }
		}
		private bool ShouldSerializebaseInd() { return baseIndSpecified; }
		private void ResetbaseInd() { baseIndSpecified = false; }

		private float? _resource;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"resource", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float resource
		{
			// Written as a four-byte float when present. Unset reads 0.
			get { return _resource ?? default(float); }
			set { _resource = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool resourceSpecified
		{
			get { return _resource != null; }
			set { if (value == (_resource == null)) _resource = value ? this.resource : (float?)null; }
		}
		private bool ShouldSerializeresource() { return resourceSpecified; }
		private void Resetresource() { resourceSpecified = false; }

		private bool? _rotation;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rotation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool rotation
		{
			// Stored as a bool. An unset rotation reads false, the same as an explicit false, but
			// only the explicit one is written.
			get { return _rotation ?? default(bool); }
			set { _rotation = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool rotationSpecified
		{
			get { return _rotation != null; }
			// For bools the stored default is false, so enabling presence here writes rotation as
			// false, not true.
			set { if (value == (_rotation == null)) _rotation = value ? this.rotation : (bool?)null; }
		}
		private bool ShouldSerializerotation() { return rotationSpecified; }
		private void Resetrotation() { rotationSpecified = false; }

		private bool? _noPower;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"noPower", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool noPower
		{
			// Defaults to false while unset. Assigning false marks it present and writes it.
			get { return _noPower ?? default(bool); }
			set { _noPower = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool noPowerSpecified
		{
			get { return _noPower != null; }
			set { if (value == (_noPower == null)) _noPower = value ? this.noPower : (bool?)null; }
		}
		private bool ShouldSerializenoPower() { return noPowerSpecified; }
		private void ResetnoPower() { noPowerSpecified = false; }

		private bool? _unknownModule;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"unknownModule", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool unknownModule
		{
			// Unset reads false. The flag is written only after an explicit assignment or after
			// unknownModuleSpecified is set true.
			get { return _unknownModule ?? default(bool); }
			set { _unknownModule = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool unknownModuleSpecified
		{
			get { return _unknownModule != null; }
			set { if (value == (_unknownModule == null)) _unknownModule = value ? this.unknownModule : (bool?)null; }
		}
		private bool ShouldSerializeunknownModule() { return unknownModuleSpecified; }
		private void ResetunknownModule() { unknownModuleSpecified = false; }

		private float? _minHealth;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"minHealth", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float minHealth
		{
			// Reads 0 when unset, which callers cannot tell from an explicit minimum of 0 without
			// minHealthSpecified.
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
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public string tag
		{
			// Returns "" when unset. Assigning null clears presence, and assigning "" keeps it.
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

		private float? _damageScaler;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"damageScaler", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
		public float damageScaler
		{
			// An unset scaler reads 0, not 1, so code that applies it must consult
			// damageScalerSpecified to know whether a value was sent.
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
		/// Preserves fields with numbers not declared here across a decode-encode cycle. It is
		/// reachable only through an IExtensible cast, because the interface method is implemented
		/// explicitly.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
