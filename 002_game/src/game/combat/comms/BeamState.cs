/*
 * Defines a protobuf-net message describing one beam: ids, flags, a fire position, a range and a
 * type string, each an optional field. Each field follows one pattern. A nullable backing field
 * records whether a value is present, and the public property reads it with a default fallback. A
 * Specified property exposes and toggles presence, and private ShouldSerialize and Reset methods
 * let protobuf-net decide by name whether to write the field. Fields read from the wire that match
 * no member are kept in the extension object, so they survive a read and re-write.
 */
using System;
using ProtoBuf;
 
namespace game.combat.comms {
  /// <summary>
  /// The wire format uses the contract name and the ProtoMember numbers, not the C# property names.
  /// Changing a number breaks reading by peers that still use the old one, while renaming a
  /// property does not.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"BeamState")]
  public class BeamState : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Null means the field was absent on read or never set, and this, not the value, decides
    /// whether the field is written.
    /// </summary>
    private uint? _id;
    /// <summary>
    /// FixedSize makes this uint go out as a 4-byte fixed32 instead of a varint. An id of 5 costs 4
    /// bytes rather than 1, and a large id never costs more than 4.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint id
    {
      // Unset reads as 0, so 0 here can mean either absent or explicitly zero; check idSpecified
      // to tell them apart.
      get { return _id ?? default(uint); }
      // Any assignment, even 0, makes the field present, so it will be written explicitly.
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified
    {
      get { return _id != null; }
      // Acts only when the requested state differs from the current one. With _id null, setting
      // true stores this.id, which is 0, so a zero is then written. With _id 7, setting false
      // nulls it and drops the field, while setting true leaves 7 untouched.
      set { if (value == (_id == null)) _id = value ? this.id : (uint?)null; }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize and Reset methods by the member name they carry, so these
    /// must be renamed together with the property.
    /// </summary>
    private bool ShouldSerializeid() { return idSpecified; }
    private void Resetid() { idSpecified = false; }

    /// <summary>
    /// Bool fields use the same nullable scheme. A false set on purpose is written, while an unset
    /// flag is omitted and still reads as false.
    /// </summary>
    private bool? _active;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool active
    {
      get { return _active ?? default(bool); }
      set { _active = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool activeSpecified
    {
      get { return _active != null; }
      set { if (value == (_active == null)) _active = value ? this.active : (bool?)null; }
    }
    private bool ShouldSerializeactive() { return activeSpecified; }
    private void Resetactive() { activeSpecified = false; }

    private uint? _targetId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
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

    private float? _firePosX;
    /// <summary>
    /// A float is always 4 bytes on the wire; FixedSize here names that fixed32 encoding.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"firePosX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float firePosX
    {
      get { return _firePosX ?? default(float); }
      set { _firePosX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool firePosXSpecified
    {
      get { return _firePosX != null; }
      // Same toggle as idSpecified: switching presence on for an unset coordinate stores 0f.
      set { if (value == (_firePosX == null)) _firePosX = value ? this.firePosX : (float?)null; }
    }
    private bool ShouldSerializefirePosX() { return firePosXSpecified; }
    private void ResetfirePosX() { firePosXSpecified = false; }

    private float? _firePosY;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"firePosY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float firePosY
    {
      get { return _firePosY ?? default(float); }
      set { _firePosY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool firePosYSpecified
    {
      get { return _firePosY != null; }
      set { if (value == (_firePosY == null)) _firePosY = value ? this.firePosY : (float?)null; }
    }
    private bool ShouldSerializefirePosY() { return firePosYSpecified; }
    private void ResetfirePosY() { firePosYSpecified = false; }

    private bool? _targetShielded;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"targetShielded", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool targetShielded
    {
      get { return _targetShielded ?? default(bool); }
      set { _targetShielded = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetShieldedSpecified
    {
      get { return _targetShielded != null; }
      set { if (value == (_targetShielded == null)) _targetShielded = value ? this.targetShielded : (bool?)null; }
    }
    private bool ShouldSerializetargetShielded() { return targetShieldedSpecified; }
    private void ResettargetShielded() { targetShieldedSpecified = false; }

    private bool? _shipVsShip;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"shipVsShip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool shipVsShip
    {
      get { return _shipVsShip ?? default(bool); }
      set { _shipVsShip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool shipVsShipSpecified
    {
      get { return _shipVsShip != null; }
      set { if (value == (_shipVsShip == null)) _shipVsShip = value ? this.shipVsShip : (bool?)null; }
    }
    private bool ShouldSerializeshipVsShip() { return shipVsShipSpecified; }
    private void ResetshipVsShip() { shipVsShipSpecified = false; }

    private bool? _targetIsShip;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"targetIsShip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool targetIsShip
    {
      get { return _targetIsShip ?? default(bool); }
      set { _targetIsShip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetIsShipSpecified
    {
      get { return _targetIsShip != null; }
      set { if (value == (_targetIsShip == null)) _targetIsShip = value ? this.targetIsShip : (bool?)null; }
    }
    private bool ShouldSerializetargetIsShip() { return targetIsShipSpecified; }
    private void ResettargetIsShip() { targetIsShipSpecified = false; }

    private bool? _maxRangeTargetPos;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"maxRangeTargetPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool maxRangeTargetPos
    {
      get { return _maxRangeTargetPos ?? default(bool); }
      set { _maxRangeTargetPos = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxRangeTargetPosSpecified
    {
      get { return _maxRangeTargetPos != null; }
      set { if (value == (_maxRangeTargetPos == null)) _maxRangeTargetPos = value ? this.maxRangeTargetPos : (bool?)null; }
    }
    private bool ShouldSerializemaxRangeTargetPos() { return maxRangeTargetPosSpecified; }
    private void ResetmaxRangeTargetPos() { maxRangeTargetPosSpecified = false; }

    private float? _maxRange;
    /// <summary>
    /// Tag numbers jump from 9 to 12. Incoming data with tag 10 or 11 maps to no property here and
    /// ends up in the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"maxRange", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float maxRange
    {
      get { return _maxRange ?? default(float); }
      set { _maxRange = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxRangeSpecified
    {
      get { return _maxRange != null; }
      set { if (value == (_maxRange == null)) _maxRange = value ? this.maxRange : (float?)null; }
    }
    private bool ShouldSerializemaxRange() { return maxRangeSpecified; }
    private void ResetmaxRange() { maxRangeSpecified = false; }

    private uint? _ownerId;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"ownerId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint ownerId
    {
      get { return _ownerId ?? default(uint); }
      set { _ownerId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ownerIdSpecified
    {
      get { return _ownerId != null; }
      set { if (value == (_ownerId == null)) _ownerId = value ? this.ownerId : (uint?)null; }
    }
    private bool ShouldSerializeownerId() { return ownerIdSpecified; }
    private void ResetownerId() { ownerIdSpecified = false; }

    private uint? _slotId;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"slotId", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint slotId
    {
      get { return _slotId ?? default(uint); }
      set { _slotId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool slotIdSpecified
    {
      get { return _slotId != null; }
      set { if (value == (_slotId == null)) _slotId = value ? this.slotId : (uint?)null; }
    }
    private bool ShouldSerializeslotId() { return slotIdSpecified; }
    private void ResetslotId() { slotIdSpecified = false; }

    /// <summary>
    /// A string is a reference type, so null itself marks absence and no nullable wrapper is
    /// needed.
    /// </summary>
    private string _beamtype;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"beamtype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string beamtype
    {
      // The getter never returns null; use beamtypeSpecified to distinguish unset from empty text.
      get { return _beamtype ?? ""; }
      // Unlike the value-type fields, assigning null here clears the field directly, the same as
      // setting beamtypeSpecified to false.
      set { _beamtype = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool beamtypeSpecified
    {
      get { return _beamtype != null; }
      // Switching presence on for an unset string stores the getter's fallback, so an empty string
      // is then written.
      set { if (value == (_beamtype == null)) _beamtype = value ? this.beamtype : null; }
    }
    private bool ShouldSerializebeamtype() { return beamtypeSpecified; }
    private void Resetbeamtype() { beamtypeSpecified = false; }

    /// <summary>
    /// Holds fields read from the wire that match no ProtoMember here.
    /// Extensible.GetExtensionObject creates it lazily when createIfMissing is true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
