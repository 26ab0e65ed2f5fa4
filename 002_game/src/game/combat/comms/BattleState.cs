/*
 * Defines a protobuf-net message holding one battle snapshot: timing and geometry values, a map
 * id, log and visual strings, nested ping and connection messages, and repeated player, spectator
 * and polygon entries. Each optional scalar keeps a nullable backing field. Its public property
 * returns the stored value or the type's default. A companion Specified property and private
 * ShouldSerialize and Reset methods expose and clear presence, so only set fields are written.
 * Repeated members are read-only lists filled in place. Wire fields that match no member are kept
 * through the IExtensible extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace game.combat.comms {
  [Serializable]
  [ProtoContract(Name = @"BattleState")]
  public class BattleState : IExtensible {
    /// <summary>
    /// protobuf-net uses this parameterless constructor to create an instance before filling
    /// members from the stream, so a new message starts with every optional field unset and every
    /// list empty.
    /// </summary>
    public BattleState() {}

    /// <summary>
    /// Null means the field was never set and is left out on write; an explicitly set 0 is still
    /// written, which is how a zero time differs from an absent one.
    /// </summary>
    private uint? _time;
    /// <summary>
    /// TwosComplement on a uint is a plain varint, so small values take one byte and values up to
    /// uint.MaxValue take at most five.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint time {
      // Reads as 0 when unset, so a caller that must tell 0 from missing has to check
      // timeSpecified instead.
      get { return _time ?? default(uint); }
      set { _time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeSpecified {
      get { return _time != null; }
      set {
        // Acts only when the requested presence differs from the current one. Example: with _time
        // null, setting true stores this.time, which is 0, so 0 becomes an explicit value; with
        // _time holding 5, setting true changes nothing and setting false drops the 5.
        if (value == (_time == null))
          _time = value ? this.time : (uint?)null;
      }
    }
    /// <summary>
    /// protobuf-net finds this method by name to decide whether tag 1 is written, so renaming the
    /// property without renaming this method changes what goes on the wire.
    /// </summary>
    private bool ShouldSerializetime() { return timeSpecified; }
    /// <summary>
    /// Clearing goes through timeSpecified, so after a reset the getter returns 0 and the field is
    /// not written.
    /// </summary>
    private void Resettime() { timeSpecified = false; }

    /// <summary>
    /// Same presence pattern as time: a false read from an unset field cannot be told from an
    /// explicit false unless isfullstateSpecified is checked.
    /// </summary>
    private bool? _isfullstate;
    [ProtoMember(2, IsRequired = false, Name = @"isfullstate", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isfullstate {
      get { return _isfullstate ?? default(bool); }
      set { _isfullstate = value; }
    }
    /// <summary>
    /// XmlIgnore keeps the presence flag out of XML output and Browsable(false) hides it from
    /// property grids, while protobuf-net still uses it to decide whether tag 2 is written.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool isfullstateSpecified {
      get { return _isfullstate != null; }
      set {
        if (value == (_isfullstate == null))
          _isfullstate = value ? this.isfullstate : (bool?)null;
      }
    }
    private bool ShouldSerializeisfullstate() { return isfullstateSpecified; }
    private void Resetisfullstate() { isfullstateSpecified = false; }
    
    /// <summary>
    /// Readonly and getter-only, so this list instance lives as long as the message;
    /// deserialization adds entries to it, and callers change its contents in place rather than
    /// assigning a new list. An empty list writes nothing for tag 3.
    /// </summary>
    private readonly List<global::game.combat.comms.PlayerState> _playerstates = new List<global::game.combat.comms.PlayerState>();
    [ProtoMember(3, Name = @"playerstates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::game.combat.comms.PlayerState> playerstates {
      get { return _playerstates; }
    }
  

    private uint? _countdownTime;
    [ProtoMember(4, IsRequired = false, Name = @"countdownTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint countdownTime {
      get { return _countdownTime ?? default(uint); }
      set { _countdownTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool countdownTimeSpecified {
      get { return _countdownTime != null; }
      set {
        if (value == (_countdownTime == null))
          _countdownTime = value ? this.countdownTime : (uint?)null;
      }
    }
    private bool ShouldSerializecountdownTime() { return countdownTimeSpecified; }
    private void ResetcountdownTime() { countdownTimeSpecified = false; }

    private uint? _battleTime;
    [ProtoMember(5, IsRequired = false, Name = @"battleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint battleTime {
      get { return _battleTime ?? default(uint); }
      set { _battleTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleTimeSpecified {
      get { return _battleTime != null; }
      set {
        if (value == (_battleTime == null))
          _battleTime = value ? this.battleTime : (uint?)null;
      }
    }
    private bool ShouldSerializebattleTime() { return battleTimeSpecified; }
    private void ResetbattleTime() { battleTimeSpecified = false; }

    /// <summary>
    /// FixedSize writes each float as four bytes whatever its value; an unset height reads back as
    /// 0f.
    /// </summary>
    private float? _shipLayerHeight;
    [ProtoMember(6, IsRequired = false, Name = @"shipLayerHeight", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float shipLayerHeight {
      get { return _shipLayerHeight ?? default(float); }
      set { _shipLayerHeight = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool shipLayerHeightSpecified {
      get { return _shipLayerHeight != null; }
      set {
        if (value == (_shipLayerHeight == null))
          _shipLayerHeight = value ? this.shipLayerHeight : (float?)null;
      }
    }
    private bool ShouldSerializeshipLayerHeight() { return shipLayerHeightSpecified; }
    private void ResetshipLayerHeight() { shipLayerHeightSpecified = false; }

    private float? _shipsWeightedAverageX;
    [ProtoMember(7, IsRequired = false, Name = @"shipsWeightedAverageX", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float shipsWeightedAverageX {
      get { return _shipsWeightedAverageX ?? default(float); }
      set { _shipsWeightedAverageX = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool shipsWeightedAverageXSpecified {
      get { return _shipsWeightedAverageX != null; }
      set {
        if (value == (_shipsWeightedAverageX == null))
          _shipsWeightedAverageX = value ? this.shipsWeightedAverageX : (float?)null;
      }
    }
    private bool ShouldSerializeshipsWeightedAverageX() { return shipsWeightedAverageXSpecified; }
    private void ResetshipsWeightedAverageX() { shipsWeightedAverageXSpecified = false; }

    private float? _shipsWeightedAverageY;
    [ProtoMember(8, IsRequired = false, Name = @"shipsWeightedAverageY", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float shipsWeightedAverageY {
      get { return _shipsWeightedAverageY ?? default(float); }
      set { _shipsWeightedAverageY = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool shipsWeightedAverageYSpecified {
      get { return _shipsWeightedAverageY != null; }
      set {
        if (value == (_shipsWeightedAverageY == null))
          _shipsWeightedAverageY = value ? this.shipsWeightedAverageY : (float?)null;
      }
    }
    private bool ShouldSerializeshipsWeightedAverageY() { return shipsWeightedAverageYSpecified; }
    private void ResetshipsWeightedAverageY() { shipsWeightedAverageYSpecified = false; }

    private float? _escapeRadius;
    [ProtoMember(9, IsRequired = false, Name = @"escapeRadius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float escapeRadius {
      get { return _escapeRadius ?? default(float); }
      set { _escapeRadius = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool escapeRadiusSpecified {
      get { return _escapeRadius != null; }
      set {
        if (value == (_escapeRadius == null))
          _escapeRadius = value ? this.escapeRadius : (float?)null;
      }
    }
    private bool ShouldSerializeescapeRadius() { return escapeRadiusSpecified; }
    private void ResetescapeRadius() { escapeRadiusSpecified = false; }

    private int? _mapId;
    /// <summary>
    /// TwosComplement on an int means a negative map id is written as a ten-byte varint, while
    /// non-negative ids stay short.
    /// </summary>
    [ProtoMember(10, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId {
      get { return _mapId ?? default(int); }
      set { _mapId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified {
      get { return _mapId != null; }
      set {
        if (value == (_mapId == null))
          _mapId = value ? this.mapId : (int?)null;
      }
    }
    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; }

    private string _battleLog;
    /// <summary>
    /// No member here uses tag 11, so a field arriving with that tag is kept in the extension
    /// object rather than in a property.
    /// </summary>
    [ProtoMember(12, IsRequired = false, Name = @"battleLog", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string battleLog {
      // An unset log reads as the empty string, so only battleLogSpecified tells an absent log
      // from an empty one.
      get { return _battleLog ?? ""; }
      // Unlike the numeric setters, assigning null here clears presence, so the log is then not
      // written.
      set { _battleLog = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleLogSpecified {
      get { return _battleLog != null; }
      set {
        // Turning presence on while the field is null stores this.battleLog, which is the empty
        // string, so an empty string is then written for tag 12.
        if (value == (_battleLog == null))
          _battleLog = value ? this.battleLog : (string)null;
      }
    }
    private bool ShouldSerializebattleLog() { return battleLogSpecified; }
    private void ResetbattleLog() { battleLogSpecified = false; }

    /// <summary>
    /// Nested messages have no Specified companion: null means absent and is not written, and
    /// DefaultValue(null) marks null as the default.
    /// </summary>
    private global::game.combat.comms.PingPong _pingResponse = null;
    [ProtoMember(13, IsRequired = false, Name = @"pingResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::game.combat.comms.PingPong pingResponse {
      get { return _pingResponse; }
      set { _pingResponse = value; }
    }

    private global::game.combat.comms.BattleConnection _battleConnection = null;
    [ProtoMember(14, IsRequired = false, Name = @"battleConnection", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public global::game.combat.comms.BattleConnection battleConnection {
      get { return _battleConnection; }
      set { _battleConnection = value; }
    }
    /// <summary>
    /// Repeated like playerstates: tag 15 entries are appended to this same list on read, and an
    /// empty list writes nothing.
    /// </summary>
    private readonly List<global::game.combat.comms.SpectatorState> _spectatorstates = new List<global::game.combat.comms.SpectatorState>();
    [ProtoMember(15, Name = @"spectatorstates", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::game.combat.comms.SpectatorState> spectatorstates {
      get { return _spectatorstates; }
    }
  

    private uint? _battleEndTime;
    [ProtoMember(16, IsRequired = false, Name = @"battleEndTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint battleEndTime {
      get { return _battleEndTime ?? default(uint); }
      set { _battleEndTime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleEndTimeSpecified {
      get { return _battleEndTime != null; }
      set {
        if (value == (_battleEndTime == null))
          _battleEndTime = value ? this.battleEndTime : (uint?)null;
      }
    }
    private bool ShouldSerializebattleEndTime() { return battleEndTimeSpecified; }
    private void ResetbattleEndTime() { battleEndTimeSpecified = false; }

    /// <summary>
    /// Only another optional uint here; nothing in this class reads or compares it against any
    /// other value.
    /// </summary>
    private uint? _version;
    [ProtoMember(17, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint version {
      get { return _version ?? default(uint); }
      set { _version = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified {
      get { return _version != null; }
      set {
        if (value == (_version == null))
          _version = value ? this.version : (uint?)null;
      }
    }
    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    private float? _battleRadius;
    [ProtoMember(18, IsRequired = false, Name = @"battleRadius", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float battleRadius {
      get { return _battleRadius ?? default(float); }
      set { _battleRadius = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleRadiusSpecified {
      get { return _battleRadius != null; }
      set {
        if (value == (_battleRadius == null))
          _battleRadius = value ? this.battleRadius : (float?)null;
      }
    }
    private bool ShouldSerializebattleRadius() { return battleRadiusSpecified; }
    private void ResetbattleRadius() { battleRadiusSpecified = false; }

    private string _metaVisual;
    /// <summary>
    /// Same rules as battleLog: an unset value reads as the empty string and assigning null removes
    /// it from the output.
    /// </summary>
    [ProtoMember(19, IsRequired = false, Name = @"metaVisual", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string metaVisual {
      get { return _metaVisual ?? ""; }
      set { _metaVisual = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool metaVisualSpecified {
      get { return _metaVisual != null; }
      set {
        if (value == (_metaVisual == null))
          _metaVisual = value ? this.metaVisual : (string)null;
      }
    }
    private bool ShouldSerializemetaVisual() { return metaVisualSpecified; }
    private void ResetmetaVisual() { metaVisualSpecified = false; }

    /// <summary>
    /// Each Polygon2DState entry is written as its own length-delimited tag 20 record, in list
    /// order.
    /// </summary>
    private readonly List<global::game.combat.comms.Polygon2DState> _clouds = new List<global::game.combat.comms.Polygon2DState>();
    [ProtoMember(20, Name = @"clouds", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<global::game.combat.comms.Polygon2DState> clouds {
      get { return _clouds; }
    }
  
    /// <summary>
    /// Holds wire fields that match no member so they are written back out when the message is
    /// serialized again; it stays null until protobuf-net requests it with createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// The explicit interface implementation means the extension object is reached only through
    /// IExtensible; Extensible.GetExtensionObject creates it in the ref field when asked to.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
