/*
 * Defines combat messages in the client namespace: a move with position, direction and strafe
 * flag, an empty cancel, a debug stop with outcome and star count, and an AI mode selector. Scalar
 * fields use a nullable-backed presence pattern. Each property falls back to a default, its
 * Specified property toggles presence, and private ShouldSerialize methods, found by name, tell
 * protobuf-net what to write. Every class keeps fields it does not recognise in its extension
 * object.
 */
using System;
using ProtoBuf;
 
namespace game.combat.comms.client {
  [global::System.Serializable, ProtoContract(Name=@"Move")]
  public class Move : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A nested message held by reference. Null marks it absent and protobuf-net writes nothing for
    /// it, so it has no Specified pair.
    /// </summary>
    private Coord _pos = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Coord pos
    {
      get { return _pos; }
      set { _pos = value; }
    }

    private float? _direction;
    /// <summary>
    /// Like the other uint and float fields here, FixedSize makes this a 4-byte fixed32 on the
    /// wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"direction", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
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
      // Switching presence on while unset stores 0f. Switching it off drops the value, so 1.5f
      // becomes absent and reads back as 0.
      set { if (value == (_direction == null)) _direction = value ? this.direction : (float?)null; }
    }
    private bool ShouldSerializedirection() { return directionSpecified; }
    private void Resetdirection() { directionSpecified = false; }

    private bool? _strafe;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strafe", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool strafe
    {
      get { return _strafe ?? default(bool); }
      // Assigning false still marks the flag present, so it is written explicitly rather than
      // omitted.
      set { _strafe = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool strafeSpecified
    {
      get { return _strafe != null; }
      set { if (value == (_strafe == null)) _strafe = value ? this.strafe : (bool?)null; }
    }
    private bool ShouldSerializestrafe() { return strafeSpecified; }
    private void Resetstrafe() { strafeSpecified = false; }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// This message has no fields, so an instance encodes to no bytes of its own. Any fields received
  /// for it are kept only in the extension object.
  /// </summary>
  [global::System.Serializable, ProtoContract(Name=@"CancelAction")]
  public class CancelAction : global::ProtoBuf.IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"DebugStopBattle")]
  public class DebugStopBattle : global::ProtoBuf.IExtensible
  {
    private uint? _outcome;
    /// <summary>
    /// Unset outcome and stars both read as 0, so use the Specified properties to tell absence from
    /// an explicit zero.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"outcome", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint outcome
    {
      get { return _outcome ?? default(uint); }
      set { _outcome = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool outcomeSpecified
    {
      get { return _outcome != null; }
      set { if (value == (_outcome == null)) _outcome = value ? this.outcome : (uint?)null; }
    }
    private bool ShouldSerializeoutcome() { return outcomeSpecified; }
    private void Resetoutcome() { outcomeSpecified = false; }

    private uint? _stars;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"stars", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint stars
    {
      get { return _stars ?? default(uint); }
      set { _stars = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool starsSpecified
    {
      get { return _stars != null; }
      set { if (value == (_stars == null)) _stars = value ? this.stars : (uint?)null; }
    }
    private bool ShouldSerializestars() { return starsSpecified; }
    private void Resetstars() { starsSpecified = false; }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, ProtoContract(Name=@"AIMode")]
  public class AIMode : global::ProtoBuf.IExtensible
  {
    private uint? _mode;
    /// <summary>
    /// The only field uses tag 2. Incoming data with tag 1 does not map to mode and lands in the
    /// extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public uint mode
    {
      get { return _mode ?? default(uint); }
      set { _mode = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool modeSpecified
    {
      get { return _mode != null; }
      // The toggle acts only on a change of presence; turning it on when unset stores 0.
      set { if (value == (_mode == null)) _mode = value ? this.mode : (uint?)null; }
    }
    private bool ShouldSerializemode() { return modeSpecified; }
    private void Resetmode() { modeSpecified = false; }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
