/*
 * A protobuf-net message with an optional equpmentId string and an optional on flag. Each is
 * backed by a nullable field, so an unset value can be told apart from an empty or false one. The
 * Specified properties and the ShouldSerialize and Reset methods let the serializer write only the
 * fields that were set.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace game.combat.comms {
  [global::ProtoBuf.ProtoContractAttribute(Name=@"BuffSwitch")]
  [global::System.Serializable]
  public class BuffSwitch : global::ProtoBuf.IExtensible {
    private string _equpmentId;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"equpmentId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string equpmentId {
      get { return _equpmentId ?? ""; }
      set { _equpmentId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool equpmentIdSpecified {
      get { return _equpmentId != null; }
      set {
        // Acts only when the requested state differs from the current one. Setting true on an
        // unset field stores the getter's fallback, so the field becomes present but empty.
        // Setting false clears it back to null.
        if (value == (_equpmentId == null))
          _equpmentId = value ? equpmentId : (string)null;
      }
    }
    private bool ShouldSerializeequpmentId() { return equpmentIdSpecified; }
    private void ResetequpmentId() { equpmentIdSpecified = false; }

    private bool? _on;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"on", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool on {
      get { return _on ?? default(bool); }
      set { _on = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool onSpecified {
      get { return _on != null; }
      set {
        if (value == (_on == null))
          _on = value ? on : (bool?)null;
      }
    }
    private bool ShouldSerializeon() { return onSpecified; }
    private void Reseton() { onSpecified = false; }

    /// <summary>
    /// Holds any fields that protobuf-net does not recognise, so they are kept across a round trip;
    /// it is created lazily on request.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
#pragma warning restore CS1591, CS0612, CS3021
