/*
 * A protobuf-net envelope for messages the client sends during combat. Each tag holds an optional
 * sub-message: connect, client ready, AI mode, max damage, debug stop or restart, ping or
 * tutorial. Tag 2 holds a repeated list of unit commands. A receiver reads whichever members are
 * non-null; nothing in this class stops several being set in one Command. Sub-messages that are
 * absent stay null, and DefaultValue(null) keeps null members off the wire.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace game.combat.comms.client {
  [global::ProtoBuf.ProtoContractAttribute(Name=@"Command")]
  [global::System.Serializable]
  public class Command : global::ProtoBuf.IExtensible {
    private game.combat.comms.client.Connect _connect = null;
    /// <summary>
    /// Fields are identified on the wire by tag number, not by property name. Changing tags 1 to 6,
    /// 14, 15 or 70 breaks compatibility with peers built against the current numbers.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"connect", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public game.combat.comms.client.Connect connect
    {
      get { return _connect; }
      set { _connect = value; }
    }
    /// <summary>
    /// Readonly and never null. With no setter, protobuf-net adds decoded items to this existing
    /// list, and callers add commands to it rather than replacing it. An empty list writes nothing
    /// for tag 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<game.combat.comms.client.UnitCommand> _unitCommands = new global::System.Collections.Generic.List<game.combat.comms.client.UnitCommand>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"unitCommands", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<game.combat.comms.client.UnitCommand> unitCommands
    {
      get { return _unitCommands; }
    }
  
    private game.combat.comms.client.ClientReady _clientReady = null;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"clientReady", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public game.combat.comms.client.ClientReady clientReady
    {
      get { return _clientReady; }
      set { _clientReady = value; }
    }
    private game.combat.comms.client.AIMode _setAIMode = null;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"setAIMode", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public game.combat.comms.client.AIMode setAIMode
    {
      get { return _setAIMode; }
      set { _setAIMode = value; }
    }
    private game.combat.comms.client.MaxDamage _setMaxDamage = null;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"setMaxDamage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public game.combat.comms.client.MaxDamage setMaxDamage
    {
      get { return _setMaxDamage; }
      set { _setMaxDamage = value; }
    }
    private game.combat.comms.client.DebugStopBattle _debugStopBattle = null;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"debugStopBattle", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public game.combat.comms.client.DebugStopBattle debugStopBattle
    {
      get { return _debugStopBattle; }
      set { _debugStopBattle = value; }
    }
    private game.combat.comms.client.DebugRestart _debugRestartCommand = null;
    /// <summary>
    /// Tags jump from 6 to 14 here, and the numbers in that gap have no property in this class. An
    /// incoming field with such a tag ends up in the extension object instead.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"debugRestartCommand", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public game.combat.comms.client.DebugRestart debugRestartCommand
    {
      get { return _debugRestartCommand; }
      set { _debugRestartCommand = value; }
    }
    /// <summary>
    /// Unlike the other members, this type comes from the shared comms namespace rather than the
    /// client one.
    /// </summary>
    private game.combat.comms.PingPong _pingCommand = null;
    [global::ProtoBuf.ProtoMemberAttribute(15, IsRequired = false, Name=@"pingCommand", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public game.combat.comms.PingPong pingCommand
    {
      get { return _pingCommand; }
      set { _pingCommand = value; }
    }
    private game.combat.comms.client.Tutorial _tutorial = null;
    [global::ProtoBuf.ProtoMemberAttribute(70, IsRequired = false, Name=@"tutorial", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public game.combat.comms.client.Tutorial tutorial
    {
      get { return _tutorial; }
      set { _tutorial = value; }
    }
    /// <summary>
    /// Lazily created store for unrecognised fields, so they survive a decode and re-encode.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
#pragma warning restore CS1591, CS0612, CS3021
