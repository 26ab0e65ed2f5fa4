/*
 * Defines a protobuf-net message describing one projectile: an id, start and target coordinates,
 * timing and progress values, several boolean flags, hit, parent and chain ids, an explosion state
 * and a type string. All twenty fields are optional. Each is held in a nullable or reference
 * backing field, and null means the field is absent from the wire. Each public property reads that
 * field or a default, and its Specified companion reports or toggles presence. The private
 * ShouldSerialize and Reset pairs let the serializer skip absent fields and clear them, while the
 * extension object lets the library keep fields it does not recognize.
 */
namespace game.combat.comms {
  /// <summary>
  /// Serializable lets runtime field serialization capture the nullable backing fields and
  /// extensionObject directly, while ProtoContract names the contract that protobuf-net reads
  /// through the properties.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ProjectileState")]
  public class ProjectileState : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Every backing field starts null, so a new instance has nothing specified and, without
    /// extensions, serializes to zero bytes.
    /// </summary>
    public ProjectileState() {}
    
    /// <summary>
    /// A stored 0 and an absent id both read as 0 through id, so only idSpecified tells them apart.
    /// </summary>
    private uint? _id;
    /// <summary>
    /// The tag number, not the name, identifies the field on the wire, so renumbering breaks
    /// existing peers; TwosComplement writes the uint as a varint.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint id {
      get { return _id ?? default(uint); }
      // Any assignment, including 0, makes the field present and so written out.
      set { _id = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this presence flag out of XML output and designer
    /// property lists, since it is bookkeeping rather than data.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool idSpecified {
      get { return _id != null; }
      // Acts only when the request changes presence. True on an unset id stores the getter's
      // fallback, 0, making it present. False on a set id nulls it. Otherwise nothing happens, so
      // setting true when id is 7 leaves 7 in place.
      set { if (value == (_id == null)) _id = value ? id : (uint?)null; }
    }
  
    private float? _targetX;
    /// <summary>
    /// FixedSize writes each float as four bytes whatever its value, unlike the varint fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"targetX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float targetX {
      get { return _targetX ?? default(float); }
      set { _targetX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetXSpecified {
      get { return _targetX != null; }
      // Works like idSpecified, so setting true on an unset coordinate makes it present as 0.0f.
      set { if (value == (_targetX == null)) _targetX = value ? targetX : (float?)null; }
    }
  
    private float? _targetY;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"targetY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float targetY {
      get { return _targetY ?? default(float); }
      set { _targetY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetYSpecified {
      get { return _targetY != null; }
      set { if (value == (_targetY == null)) _targetY = value ? targetY : (float?)null; }
    }
  
    private float? _targetZ;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"targetZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float targetZ {
      get { return _targetZ ?? default(float); }
      set { _targetZ = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetZSpecified {
      get { return _targetZ != null; }
      set { if (value == (_targetZ == null)) _targetZ = value ? targetZ : (float?)null; }
    }
  
    private float? _timeToTarget;
    /// <summary>
    /// Also a four-byte float. Unset reads as 0, which cannot be told from a present zero without
    /// timeToTargetSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"timeToTarget", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float timeToTarget {
      get { return _timeToTarget ?? default(float); }
      set { _timeToTarget = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeToTargetSpecified {
      get { return _timeToTarget != null; }
      set { if (value == (_timeToTarget == null)) _timeToTarget = value ? timeToTarget : (float?)null; }
    }
  
    private bool? _targetShielded;
    /// <summary>
    /// Default format writes the bool as a varint 0 or 1. An unset flag reads false, the same as a
    /// present false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"targetShielded", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool targetShielded {
      get { return _targetShielded ?? default(bool); }
      set { _targetShielded = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetShieldedSpecified {
      get { return _targetShielded != null; }
      // Setting true on an unset flag stores false and marks it present, so it is then written as
      // an explicit false.
      set { if (value == (_targetShielded == null)) _targetShielded = value ? targetShielded : (bool?)null; }
    }
  
    private bool? _shipVsShip;
    /// <summary>
    /// ProtoMemberAttribute is the same attribute as ProtoMember under its full class name; tag 7
    /// is what matters.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = @"shipVsShip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool shipVsShip {
      get { return _shipVsShip ?? default(bool); }
      set { _shipVsShip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool shipVsShipSpecified {
      get { return _shipVsShip != null; }
      set { if (value == (_shipVsShip == null)) _shipVsShip = value ? shipVsShip : (bool?)null; }
    }
  
    private bool? _targetIsShip;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = @"targetIsShip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool targetIsShip {
      get { return _targetIsShip ?? default(bool); }
      set { _targetIsShip = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetIsShipSpecified {
      get { return _targetIsShip != null; }
      set { if (value == (_targetIsShip == null)) _targetIsShip = value ? targetIsShip : (bool?)null; }
    }
  
    private ProjectileState.ExplosionState? _state;
    /// <summary>
    /// The enum is written as its numeric value in a varint, so because of the aliases below, HIT,
    /// START and EXPLODING all travel as 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ProjectileState.ExplosionState state {
      // The fallback NONE has value 0, so an absent state and a present NONE read the same;
      // stateSpecified separates them.
      get { return _state ?? ProjectileState.ExplosionState.NONE; }
      set { _state = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool stateSpecified {
      get { return _state != null; }
      set { if (value == (_state == null)) _state = value ? state : (ProjectileState.ExplosionState?)null; }
    }
  
    private uint? _hitId;
    /// <summary>
    /// Another uint varint; unset reads 0, so 0 alone does not show whether a hit id was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"hitId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint hitId {
      get { return _hitId ?? default(uint); }
      set { _hitId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool hitIdSpecified {
      get { return _hitId != null; }
      set { if (value == (_hitId == null)) _hitId = value ? hitId : (uint?)null; }
    }
  
    private float? _progress;
    /// <summary>
    /// Four-byte float like the coordinates; the code places no range on it, so values outside any
    /// expected range pass through unchanged.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"progress", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float progress {
      get { return _progress ?? default(float); }
      set { _progress = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool progressSpecified {
      get { return _progress != null; }
      set { if (value == (_progress == null)) _progress = value ? progress : (float?)null; }
    }
  
    private float? _startX;
    /// <summary>
    /// The start coordinates, tags 12 to 14, pair with the target coordinates, tags 2 to 4, and
    /// each is optional independently, so a message may carry only some axes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"startX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float startX {
      get { return _startX ?? default(float); }
      set { _startX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool startXSpecified {
      get { return _startX != null; }
      set { if (value == (_startX == null)) _startX = value ? startX : (float?)null; }
    }
  
    private float? _startY;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"startY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float startY {
      get { return _startY ?? default(float); }
      set { _startY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool startYSpecified {
      get { return _startY != null; }
      set { if (value == (_startY == null)) _startY = value ? startY : (float?)null; }
    }
  
    private float? _startZ;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name = @"startZ", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float startZ {
      get { return _startZ ?? default(float); }
      set { _startZ = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool startZSpecified {
      get { return _startZ != null; }
      set { if (value == (_startZ == null)) _startZ = value ? startZ : (float?)null; }
    }
  
    private string _projectiletype;
    /// <summary>
    /// Default format for a string writes it length-prefixed as UTF-8.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name = @"projectiletype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string projectiletype {
      // The getter never returns null, so callers need projectiletypeSpecified to know whether a
      // type was sent.
      get { return _projectiletype ?? ""; }
      // Unlike the value-type fields, assigning null here stores null, which unsets the field
      // instead of marking it present.
      set { _projectiletype = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool projectiletypeSpecified {
      get { return _projectiletype != null; }
      // Setting true on an unset string stores the getter's fallback, making the field present
      // with that value.
      set { if (value == (_projectiletype == null)) _projectiletype = value ? projectiletype : (string)null; }
    }
  
    private float? _modaoesize;
    /// <summary>
    /// Four-byte float like the other float fields; unset reads 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name = @"modaoesize", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float modaoesize {
      get { return _modaoesize ?? default(float); }
      set { _modaoesize = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool modaoesizeSpecified {
      get { return _modaoesize != null; }
      set { if (value == (_modaoesize == null)) _modaoesize = value ? modaoesize : (float?)null; }
    }
  
    private uint? _parentProjectileId;
    /// <summary>
    /// Unset reads 0, the same as a present 0, so parentProjectileIdSpecified is needed to see
    /// whether a parent id was sent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name = @"parentProjectileId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint parentProjectileId {
      get { return _parentProjectileId ?? default(uint); }
      set { _parentProjectileId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool parentProjectileIdSpecified {
      get { return _parentProjectileId != null; }
      set { if (value == (_parentProjectileId == null)) _parentProjectileId = value ? parentProjectileId : (uint?)null; }
    }
  
    private bool? _explosion;
    /// <summary>
    /// Tag 18 is a bool separate from the state field at tag 9; the code does not link the two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name = @"explosion", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool explosion {
      get { return _explosion ?? default(bool); }
      set { _explosion = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool explosionSpecified {
      get { return _explosion != null; }
      set { if (value == (_explosion == null)) _explosion = value ? explosion : (bool?)null; }
    }
  
    private uint? _chain;
    /// <summary>
    /// Plain uint varint with no bound checked here.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name = @"chain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint chain {
      get { return _chain ?? default(uint); }
      set { _chain = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool chainSpecified {
      get { return _chain != null; }
      set { if (value == (_chain == null)) _chain = value ? chain : (uint?)null; }
    }
  
    private bool? _ricochet;
    /// <summary>
    /// The last tag in the message is 20; a new field needs an unused number above the ones in use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name = @"ricochet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool ricochet {
      get { return _ricochet ?? default(bool); }
      set { _ricochet = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ricochetSpecified {
      get { return _ricochet != null; }
      set { if (value == (_ricochet == null)) _ricochet = value ? ricochet : (bool?)null; }
    }
  
    /// <summary>
    /// Stays null until the library asks for it with createIfMissing true, so messages without
    /// unknown fields carry no extension store.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// The ShouldSerialize and Reset methods follow the naming patterns that protobuf-net finds by
    /// reflection, which is why they can stay private with no callers here.
    /// </summary>
    private bool ShouldSerializeid() { return idSpecified; }
    /// <summary>
    /// Each Reset goes through the Specified setter, so it nulls the backing field rather than
    /// writing a default value.
    /// </summary>
    private void Resetid() { idSpecified = false; }
  
    private bool ShouldSerializetargetX() { return targetXSpecified; }
    private void ResettargetX() { targetXSpecified = false; }
  
    private bool ShouldSerializetargetY() { return targetYSpecified; }
    private void ResettargetY() { targetYSpecified = false; }
  
    private bool ShouldSerializetargetZ() { return targetZSpecified; }
    private void ResettargetZ() { targetZSpecified = false; }
  
    private bool ShouldSerializetimeToTarget() { return timeToTargetSpecified; }
    private void ResettimeToTarget() { timeToTargetSpecified = false; }
  
    private bool ShouldSerializetargetShielded() { return targetShieldedSpecified; }
    private void ResettargetShielded() { targetShieldedSpecified = false; }
  
    private bool ShouldSerializeshipVsShip() { return shipVsShipSpecified; }
    private void ResetshipVsShip() { shipVsShipSpecified = false; }
  
    private bool ShouldSerializetargetIsShip() { return targetIsShipSpecified; }
    private void ResettargetIsShip() { targetIsShipSpecified = false; }
  
    private bool ShouldSerializestate() { return stateSpecified; }
    private void Resetstate() { stateSpecified = false; }
  
    private bool ShouldSerializehitId() { return hitIdSpecified; }
    private void ResethitId() { hitIdSpecified = false; }
  
    private bool ShouldSerializeprogress() { return progressSpecified; }
    private void Resetprogress() { progressSpecified = false; }
  
    private bool ShouldSerializestartX() { return startXSpecified; }
    private void ResetstartX() { startXSpecified = false; }
  
    private bool ShouldSerializestartY() { return startYSpecified; }
    private void ResetstartY() { startYSpecified = false; }
  
    private bool ShouldSerializestartZ() { return startZSpecified; }
    private void ResetstartZ() { startZSpecified = false; }
  
    private bool ShouldSerializeprojectiletype() { return projectiletypeSpecified; }
    private void Resetprojectiletype() { projectiletypeSpecified = false; }
  
    private bool ShouldSerializemodaoesize() { return modaoesizeSpecified; }
    private void Resetmodaoesize() { modaoesizeSpecified = false; }
  
    private bool ShouldSerializeparentProjectileId() { return parentProjectileIdSpecified; }
    private void ResetparentProjectileId() { parentProjectileIdSpecified = false; }
  
    private bool ShouldSerializeexplosion() { return explosionSpecified; }
    private void Resetexplosion() { explosionSpecified = false; }
  
    private bool ShouldSerializechain() { return chainSpecified; }
    private void Resetchain() { chainSpecified = false; }
  
    private bool ShouldSerializericochet() { return ricochetSpecified; }
    private void Resetricochet() { ricochetSpecified = false; }
  
    /// <summary>
    /// The field is passed by ref so the library can store a newly created extension in it, and
    /// later calls then return that same object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    /// <summary>
    /// Values are shared across names, so a value cannot be mapped back to one name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ExplosionState")]
    public enum ExplosionState
    {
            
      /// <summary>
      /// Only the first four members carry ProtoEnum attributes, and they are the names the
      /// serializer maps to 0 through 3.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"NONE", Value=0)]
      NONE = 0,
            
      [global::ProtoBuf.ProtoEnum(Name=@"HIT", Value=1)]
      HIT = 1,
            
      [global::ProtoBuf.ProtoEnum(Name=@"MAX_DIST", Value=2)]
      MAX_DIST = 2,
            
      /// <summary>
      /// PIERCING_HIT is the highest value, 3; no member uses a larger number.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"PIERCING_HIT", Value=3)]
      PIERCING_HIT = 3,
      // The serializer's names for the same numbers, and the client's.
      START = 1,
      /// <summary>
      /// MID equals MAX_DIST and END equals PIERCING_HIT, so one switch cannot hold case labels for
      /// both names of the same value.
      /// </summary>
      MID = 2,
      END = 3,
      /// <summary>
      /// EXPLODING is a third name for 1, beside HIT and START. Equality tests cannot tell them
      /// apart, and turning 1 back into text may produce any of the three.
      /// </summary>
      EXPLODING = 1
    }
  
  }
}
