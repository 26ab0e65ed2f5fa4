/*
 * Defines protobuf-net message contracts for combat traffic. GPCombatMessage is an envelope whose
 * optional sub-message properties, under tags 1 to 10 and 15, each carry one kind of request,
 * response or keep-alive. The three smaller classes are payloads for tutorial battles and
 * game-flag status queries. Scalar and string fields keep a nullable backing field so that an
 * absent field can be told apart from a default value: the public getter substitutes "" or 0, the
 * XxxSpecified property reports and toggles presence, and the private ShouldSerializeXxx/ResetXxx
 * pair lets protobuf-net skip unset fields and clear them. Wire tags with no matching property are
 * kept in the extension object, so they survive a read-then-write round trip.
 */
namespace com.belvora.net.proto
{
  /// <summary>
  /// Wire tags are 1, 4, 5 and 6. Anything a peer sends under tags 2 or 3 has no property here and
  /// is held by the extension object instead.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GPCombatCreateTutorialBattleRequest")]
  public class GPCombatCreateTutorialBattleRequest : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null backing field means the field was neither received nor set, and such fields are left
    /// out when writing.
    /// </summary>
    private string _battleId = null;
    private string _p1 = null;
    private int? _tutorialIdx;
    private int? _mapId;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string battleId
    {
      // Reading gives "" both for an absent field and for an empty string sent on the wire, so
      // check battleIdSpecified when the difference matters.
      get { return _battleId ?? ""; }
      set { _battleId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleIdSpecified
    {
      get { return _battleId != null; }
      // Acts only when the requested state differs from the current one. Setting true while null
      // stores the getter's fallback "", so an empty string is then written under tag 1. Setting
      // false while present drops the value to null. Setting true on a field that is already
      // present leaves its value untouched.
      set { if (value == (_battleId == null))_battleId = value ? this.battleId : (string)null; }
    }

    /// <summary>
    /// protobuf-net finds ShouldSerializeX and ResetX by name, so renaming either one stops unset
    /// fields from being skipped or reset.
    /// </summary>
    private bool ShouldSerializebattleId() { return battleIdSpecified; }
    private void ResetbattleId() { battleIdSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"p1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string p1
    {
      get { return _p1 ?? ""; }
      set { _p1 = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool p1Specified
    {
      get { return _p1 != null; }
      set { if (value == (_p1 == null))_p1 = value ? this.p1 : (string)null; }
    }

    private bool ShouldSerializep1() { return p1Specified; }
    private void Resetp1() { p1Specified = false; }

    /// <summary>
    /// TwosComplement writes a plain varint, so a negative index costs ten bytes on the wire while
    /// a small positive one takes one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"tutorialIdx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tutorialIdx
    {
      get { return _tutorialIdx ?? default(int); }
      set { _tutorialIdx = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tutorialIdxSpecified
    {
      get { return _tutorialIdx != null; }
      // Example: with the field unset, setting tutorialIdxSpecified = true stores 0, and that 0 is
      // then sent explicitly rather than left out.
      set { if (value == (_tutorialIdx == null))_tutorialIdx = value ? this.tutorialIdx : (int?)null; }
    }

    private bool ShouldSerializetutorialIdx() { return tutorialIdxSpecified; }
    private void ResettutorialIdx() { tutorialIdxSpecified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId
    {
      // mapId reads 0 when absent, which cannot be told apart from a real value of 0 unless
      // mapIdSpecified is checked.
      get { return _mapId ?? default(int); }
      set { _mapId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified
    {
      get { return _mapId != null; }
      set { if (value == (_mapId == null))_mapId = value ? this.mapId : (int?)null; }
    }

    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; }

    /// <summary>
    /// Lazily created holder for wire fields this class does not declare; GetExtensionObject
    /// allocates it only when createIfMissing is true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Query carrying a single optional requestId at tag 1. With that field unset and no extension
  /// data, the message serializes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"GPGetGameFlagsStatusRequest")]
  public class GPGetGameFlagsStatusRequest : global::ProtoBuf.IExtensible
  {
    private string _requestId = null;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"requestId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string requestId
    {
      get { return _requestId ?? ""; }
      set { _requestId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestIdSpecified
    {
      get { return _requestId != null; }
      set { if (value == (_requestId == null))_requestId = value ? this.requestId : (string)null; }
    }

    private bool ShouldSerializerequestId() { return requestIdSpecified; }
    private void ResetrequestId() { requestIdSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to the flag status query. It uses tag 1 for requestId, as the query does, and adds
  /// error, version and info at tags 2 to 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"GPGameFlagsStatusResponse")]
  public class GPGameFlagsStatusResponse : global::ProtoBuf.IExtensible
  {
    private string _requestId = null;
    private bool? _error;
    private int? _version;
    private string _info = null;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"requestId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string requestId
    {
      get { return _requestId ?? ""; }
      set { _requestId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestIdSpecified
    {
      get { return _requestId != null; }
      set { if (value == (_requestId == null))_requestId = value ? this.requestId : (string)null; }
    }

    private bool ShouldSerializerequestId() { return requestIdSpecified; }
    private void ResetrequestId() { requestIdSpecified = false; }

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"error", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool error
    {
      // An absent error field reads as false; errorSpecified tells whether the sender set it at
      // all.
      get { return _error ?? default(bool); }
      set { _error = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool errorSpecified
    {
      get { return _error != null; }
      set { if (value == (_error == null))_error = value ? this.error : (bool?)null; }
    }

    private bool ShouldSerializeerror() { return errorSpecified; }
    private void Reseterror() { errorSpecified = false; }

    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"version", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int version
    {
      // version reads 0 when absent and is encoded as a varint like the other int fields here.
      get { return _version ?? default(int); }
      set { _version = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool versionSpecified
    {
      get { return _version != null; }
      set { if (value == (_version == null))_version = value ? this.version : (int?)null; }
    }

    private bool ShouldSerializeversion() { return versionSpecified; }
    private void Resetversion() { versionSpecified = false; }

    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string info
    {
      get { return _info ?? ""; }
      set { _info = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool infoSpecified
    {
      get { return _info != null; }
      // Setting infoSpecified = true on an unset info stores "", so an empty string is then
      // written at tag 4.
      set { if (value == (_info == null))_info = value ? this.info : (string)null; }
    }

    private bool ShouldSerializeinfo() { return infoSpecified; }
    private void Resetinfo() { infoSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Envelope message in which each property is an optional nested message written length-delimited
  /// under its own tag. The setters do not clear one another, so several can be set at once and
  /// each one that is non-null is written. A reader sees null for every sub-message that was not
  /// present.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"GPCombatMessage")]
  public class GPCombatMessage : global::ProtoBuf.IExtensible
  {
    private GPCombatPing _ping = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ping", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPCombatPing ping
    {
      // Nested messages have no Specified flag or fallback instance, so null means absent.
      // DefaultValue(null) matches that unset state, and protobuf-net writes nothing for it.
      get { return _ping; }
      set { _ping = value; }
    }

    private GPCombatPong _pong = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pong", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPCombatPong pong
    {
      get { return _pong; }
      set { _pong = value; }
    }

    private GPCombatRequest _combatRequest = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"combatRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPCombatRequest combatRequest
    {
      get { return _combatRequest; }
      set { _combatRequest = value; }
    }

    private GPCombatSectorResponse _sectorResponse = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sectorResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPCombatSectorResponse sectorResponse
    {
      get { return _sectorResponse; }
      set { _sectorResponse = value; }
    }

    private GPCombatBaseResponse _baseResponse = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"baseResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPCombatBaseResponse baseResponse
    {
      get { return _baseResponse; }
      set { _baseResponse = value; }
    }

    private GPCombatCreateBattleRequest _createBattleRequest = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"createBattleRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPCombatCreateBattleRequest createBattleRequest
    {
      get { return _createBattleRequest; }
      set { _createBattleRequest = value; }
    }

    private GPServerBroadcastMessage _serverBroadcastMessage = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"serverBroadcastMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPServerBroadcastMessage serverBroadcastMessage
    {
      get { return _serverBroadcastMessage; }
      set { _serverBroadcastMessage = value; }
    }

    private GPCombatCreateTutorialBattleRequest _createTutorialBattleRequest = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"createTutorialBattleRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPCombatCreateTutorialBattleRequest createTutorialBattleRequest
    {
      get { return _createTutorialBattleRequest; }
      set { _createTutorialBattleRequest = value; }
    }

    private GPGetGameFlagsStatusRequest _getGameFlagsStatusRequest = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"getGameFlagsStatusRequest", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPGetGameFlagsStatusRequest getGameFlagsStatusRequest
    {
      get { return _getGameFlagsStatusRequest; }
      set { _getGameFlagsStatusRequest = value; }
    }

    private GPGameFlagsStatusResponse _gameFlagsStatusResponse = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"gameFlagsStatusResponse", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPGameFlagsStatusResponse gameFlagsStatusResponse
    {
      get { return _gameFlagsStatusResponse; }
      set { _gameFlagsStatusResponse = value; }
    }

    private GPCombatTestConnection _testConnection = null;
    /// <summary>
    /// No tags 11 to 14 are declared between gameFlagsStatusResponse and testConnection, so data
    /// sent under them lands in the extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"testConnection", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GPCombatTestConnection testConnection
    {
      get { return _testConnection; }
      set { _testConnection = value; }
    }

    /// <summary>
    /// Same unknown-field holder as on the payload classes. It keeps undeclared tags of the
    /// envelope itself, not those of its nested messages.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
