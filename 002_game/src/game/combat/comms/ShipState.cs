/*
 * Reports a ship's changing combat state as a protobuf-net message: an entity state, x, y and z
 * floats, a rotation, a movement status, a tag, a warp time and a list of bounding polygons. Each
 * scalar keeps a nullable backing field, so the Specified properties can tell unset from zero. The
 * serializer writes only fields whose ShouldSerialize method returns true. The bounds list is
 * created with the object and filled by appending.
 */
namespace game.combat.comms
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShipState")]
	public class ShipState : global::ProtoBuf.IExtensible
	{
		public ShipState() {}

		private global::game.combat.comms.CombatEntityState _entity = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::game.combat.comms.CombatEntityState entity
		{
			get { return _entity; }
			set { _entity = value; }
		}

		/// <summary>
		/// Four-byte float. An unset x reads as 0.0, so a ship at x 0 and one with no x sent look
		/// the same unless xSpecified is checked.
		/// </summary>
		private float? _x;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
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
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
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

		private float? _rotation;
		/// <summary>
		/// Unlike ModuleState's bool rotation, this one is a four-byte float; an unset value reads
		/// as 0.0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rotation", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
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
		/// An unset movement reads as FORWARD, the zero value, which TO_POINT shares. Check
		/// movementSpecified to tell a ship with no reported movement from one with FORWARD.
		/// </summary>
		private global::game.combat.comms.ShipState.MovementStatus? _movement;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"movement", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::game.combat.comms.ShipState.MovementStatus movement
		{
			get { return _movement ?? default(global::game.combat.comms.ShipState.MovementStatus); }
			set { _movement = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool movementSpecified
		{
			get { return _movement != null; }
			set { if (value == (_movement == null)) _movement = value ? this.movement : (global::game.combat.comms.ShipState.MovementStatus?)null; }
		}
		private bool ShouldSerializemovement() { return movementSpecified; }
		private void Resetmovement() { movementSpecified = false; }

		/// <summary>
		/// z uses field number 6, so it comes after movement in field order rather than next to x
		/// and y.
		/// </summary>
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
		/// Unsigned varint; an unset warp time reads as 0, so check warpTimeSpecified to see
		/// whether one was sent.
		/// </summary>
		private uint? _warpTime;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"warpTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public uint warpTime
		{
			get { return _warpTime ?? default(uint); }
			set { _warpTime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool warpTimeSpecified
		{
			get { return _warpTime != null; }
			set { if (value == (_warpTime == null)) _warpTime = value ? this.warpTime : (uint?)null; }
		}
		private bool ShouldSerializewarpTime() { return warpTimeSpecified; }
		private void ResetwarpTime() { warpTimeSpecified = false; }

		/// <summary>
		/// Readonly and never null. Decoded polygons are appended, so a reused instance collects
		/// bounds from each read unless the list is cleared first.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::game.combat.comms.Polygon2DState> _bounds = new global::System.Collections.Generic.List<global::game.combat.comms.Polygon2DState>();
		[global::ProtoBuf.ProtoMember(9, Name=@"bounds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::game.combat.comms.Polygon2DState> bounds
		{
			get { return _bounds; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

		/// <summary>
		/// Three names are aliases that share a number with another member: TO_POINT equals FORWARD
		/// (0), ARRIVED equals STOP (4) and WARP_ACTION equals WARP (5). Only the number is sent,
		/// so a receiver cannot tell an alias from its partner. A test such as movement == ARRIVED
		/// is also true for STOP.
		/// </summary>
		[global::ProtoBuf.ProtoContract(Name=@"MovementStatus")]
		public enum MovementStatus
		{
			FORWARD = 0,
			FORBACK = 1,
			LEFT = 2,
			RIGHT = 3,
			STOP = 4,
			WARP = 5,
			TO_POINT = FORWARD,
			ARRIVED = STOP,
			WARP_ACTION = WARP
		}
	}
}
