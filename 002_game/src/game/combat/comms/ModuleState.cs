/*
 * Holds one module's combat state as a protobuf-net message: an entity state, grid coordinates,
 * several flags, a text tag and a minefield status. Each scalar field sits in a nullable backing
 * field, so the class can tell an unset field from one set to its default value. The public getter
 * hides that difference by returning the default. The matching Specified property and
 * ShouldSerialize method expose it, so the serializer writes only fields that were set. Fields
 * read from the wire that this class does not declare are kept in a lazily created extension
 * object.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ModuleState")]
	public class ModuleState : global::ProtoBuf.IExtensible
	{
		public ModuleState() {}

		/// <summary>
		/// Message field 1. Null means the field is absent and nothing is written for it. The
		/// getter returns null rather than an empty instance, so callers must check before
		/// dereferencing.
		/// </summary>
		private global::game.combat.comms.CombatEntityState _entity = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.CombatEntityState entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		/// <summary>
		/// Backing for field 2, where null means unset. The public getter returns 0 when unset, so
		/// a stored 0 and an absent value look the same unless gridXSpecified is checked.
		/// </summary>
		private int? _gridX;
		/// <summary>
		/// TwosComplement writes the int as a plain varint, so a negative coordinate takes the full
		/// ten bytes on the wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gridX", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gridX
		{
			get { return _gridX ?? default(int); }
			set { _gridX = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool gridXSpecified
		{
			get { return _gridX != null; }
			// Acts only when the request changes the state. With _gridX null, setting true stores
			// the getter's default of 0 and makes the field present. With _gridX at 7, setting
			// true leaves 7 untouched. Setting false clears it to null.
			set { if (value == (_gridX == null)) _gridX = value ? this.gridX : (int?)null; }
		}
		/// <summary>
		/// protobuf-net finds this method by name and skips field 2 when it returns false;
		/// ResetgridX clears the field back to absent.
		/// </summary>
		private bool ShouldSerializegridX() { return gridXSpecified; }
		private void ResetgridX() { gridXSpecified = false; }

		private int? _gridY;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gridY", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int gridY
		{
			get { return _gridY ?? default(int); }
			set { _gridY = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool gridYSpecified
		{
			get { return _gridY != null; }
			set { if (value == (_gridY == null)) _gridY = value ? this.gridY : (int?)null; }
		}
		private bool ShouldSerializegridY() { return gridYSpecified; }
		private void ResetgridY() { gridYSpecified = false; }

		/// <summary>
		/// Field 4 is a bool here, not a number, and is encoded as a varint 0 or 1; an unset value
		/// reads as false.
		/// </summary>
		private bool? _rotation;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rotation", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool rotation
		{
			get { return _rotation ?? default(bool); }
			set { _rotation = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool rotationSpecified
		{
			get { return _rotation != null; }
			set { if (value == (_rotation == null)) _rotation = value ? this.rotation : (bool?)null; }
		}
		private bool ShouldSerializerotation() { return rotationSpecified; }
		private void Resetrotation() { rotationSpecified = false; }

		private bool? _noPower;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"noPower", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool noPower
		{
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
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"unknownModule", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool unknownModule
		{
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

		/// <summary>
		/// The getter returns an empty string when unset, so tagSpecified is the only way to tell
		/// an explicit empty tag from no tag. Assigning null through the setter makes the field
		/// absent again.
		/// </summary>
		private string _tag;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
		/// When unset, the getter returns NOT_TRIGGERED, the enum's zero value. A state with no
		/// minefield status and one reporting no trigger therefore read the same unless
		/// minefieldStatusSpecified is checked.
		/// </summary>
		private global::game.combat.comms.ModuleState.MinefieldStatus? _minefieldStatus;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"minefieldStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::game.combat.comms.ModuleState.MinefieldStatus minefieldStatus
		{
			get { return _minefieldStatus ?? default(global::game.combat.comms.ModuleState.MinefieldStatus); }
			set { _minefieldStatus = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool minefieldStatusSpecified
		{
			get { return _minefieldStatus != null; }
			set { if (value == (_minefieldStatus == null)) _minefieldStatus = value ? this.minefieldStatus : (global::game.combat.comms.ModuleState.MinefieldStatus?)null; }
		}
		private bool ShouldSerializeminefieldStatus() { return minefieldStatusSpecified; }
		private void ResetminefieldStatus() { minefieldStatusSpecified = false; }

		/// <summary>
		/// Created on first request when createIfMissing is true. It holds fields whose numbers
		/// this class does not declare, so they survive a read followed by a write.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Members are sent as their numbers, not their names, so changing a number changes what
		/// existing data decodes to.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"MinefieldStatus")]
		public enum MinefieldStatus
		{
			NOT_TRIGGERED = 0,
			TRIGGERED_FAILED = 1,
			TRIGGERED_SUCCEEDED = 2,
			TRIGGERED_CONTINUING = 3
		}
	}
}
