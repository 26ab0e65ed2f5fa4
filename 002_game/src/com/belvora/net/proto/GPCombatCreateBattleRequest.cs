/*
 * Defines a protobuf-net message contract with ten optional fields, numbered 1 to 10: eight
 * strings and two ints. Each value lives in a nullable backing field, where null means "not set".
 * Each public property reads an unset value as "" or 0, and a companion ...Specified flag reports
 * or toggles whether the value is present. The private ShouldSerialize/Reset pairs follow the
 * naming pattern that protobuf-net checks, so only present fields are written. Wire data that
 * matches no member is kept in the IExtensible extension store.
 */
using System;
using ProtoBuf;
using System.Xml.Serialization;
using System.ComponentModel;

namespace com.belvora.net.proto
{
  [global::System.Serializable, ProtoContract(Name=@"GPCombatCreateBattleRequest")]
  public class GPCombatCreateBattleRequest : IExtensible
  {
    /// <summary>
    /// Null in any backing field means absent, which is kept apart from an empty string or zero
    /// that was set on purpose.
    /// </summary>
    private string _battleId;
    /// <summary>
    /// Nullable so that an explicit 0 still counts as specified and gets serialized, while an unset
    /// value reads as 0 too.
    /// </summary>
    private int? _mapId;
    private int? _battleToken;
    private string _p1;
    private string _p2;
    private string _h1;
    private string _h2;
    private string _f1;
    private string _f2;
    private string _metaVisual;
    /// <summary>
    /// Created lazily by Extensible.GetExtensionObject, so it stays null until extension data is
    /// needed.
    /// </summary>
    private IExtension extensionObject;

    [ProtoMember(1, IsRequired = false, Name=@"battleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string battleId
    {
      // Never returns null: unset and an explicitly empty string both read as "", so only
      // battleIdSpecified tells them apart.
      get { return (null == _battleId) ? "" : _battleId; }
      // Assigning null here clears presence, the same as setting battleIdSpecified to false.
      set { _battleId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleIdSpecified
    {
      get { return null != _battleId; }
      set
      {
        // Acts only when the requested state differs from the current one. Setting true on an
        // unset field stores battleId, which is "", so the field becomes present with an empty
        // value. Setting false on a set field drops the value to null. Setting true again on a set
        // field keeps the existing value.
        if(value == (null == _battleId))
          _battleId = value ? battleId : (string)null;
      }
    }
    /// <summary>
    /// TwosComplement encodes the int as a plain varint, so a negative mapId takes ten bytes on the
    /// wire, while small positive ids stay short.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId
    {
      // Unset reads as 0, the same as an explicit 0; check mapIdSpecified to tell them apart.
      get { return _mapId ?? default(int); }
      set { _mapId = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mapIdSpecified
    {
      get { return null != _mapId; }
      set
      {
        // Same toggle as battleIdSpecified: turning it on when unset stores 0 as a present value.
        if(value == (null == _mapId))
          _mapId = value ? mapId : (int?)null;
      }
    }
  
    /// <summary>
    /// Uses the same varint encoding and presence rules as mapId, as field number 3.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"battleToken", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int battleToken
    {
      get { return _battleToken ?? default(int); }
      set { _battleToken = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool battleTokenSpecified
    {
      get { return null != _battleToken; }
      set
      {
        if(value == (null == _battleToken))
          _battleToken = value ? battleToken : (int?)null;
      }
    }
    /// <summary>
    /// Fields 4 to 10 repeat the battleId string pattern unchanged; only the field number and
    /// backing field differ.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"p1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string p1
    {
      get { return (null == _p1) ? "" : _p1; }
      set { _p1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool p1Specified
    {
      get { return null != _p1; }
      set
      {
        if(value == (null == _p1))
          _p1 = value ? p1 : (string)null;
      }
    }
    [ProtoMember(5, IsRequired = false, Name=@"p2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string p2
    {
      get { return (null == _p2) ? "" : _p2; }
      set { _p2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool p2Specified
    {
      get { return null != _p2; }
      set
      {
        if(value == (null == _p2))
          _p2 = value ? p2 : (string)null;
      }
    }
    [ProtoMember(6, IsRequired = false, Name=@"h1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string h1
    {
      get { return (null == _h1) ? "" : _h1; }
      set { _h1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool h1Specified
    {
      get { return null != _h1; }
      set
      {
        if(value == (null == _h1))
          _h1 = value ? h1 : (string)null;
      }
    }
    [ProtoMember(7, IsRequired = false, Name=@"h2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string h2
    {
      get { return (null == _h2) ? "" : _h2; }
      set { _h2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool h2Specified
    {
      get { return null != _h2; }
      set
      {
        if(value == (null == _h2))
          _h2 = value ? h2 : (string)null;
      }
    }
    [ProtoMember(8, IsRequired = false, Name=@"f1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string f1
    {
      get { return (null == _f1) ? "" : _f1; }
      set { _f1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool f1Specified
    {
      get { return null != _f1; }
      set
      {
        if(value == (null == _f1))
          _f1 = value ? f1 : (string)null;
      }
    }
    [ProtoMember(9, IsRequired = false, Name=@"f2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string f2
    {
      get { return (null == _f2) ? "" : _f2; }
      set { _f2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool f2Specified
    {
      get { return null != _f2; }
      set
      {
        if(value == (null == _f2))
          _f2 = value ? f2 : (string)null;
      }
    }
    [ProtoMember(10, IsRequired = false, Name=@"metaVisual", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string metaVisual
    {
      get { return (null == _metaVisual) ? "" : _metaVisual; }
      set { _metaVisual = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool metaVisualSpecified
    {
      get { return null != _metaVisual; }
      set
      {
        if(value == (null == _metaVisual))
          _metaVisual = value ? metaVisual : (string)null;
      }
    }
    /// <summary>
    /// The serializer checks each ShouldSerialize method to skip absent fields. Each Reset clears a
    /// field through its Specified setter, which sets the backing value to null.
    /// </summary>
    private bool ShouldSerializebattleId() { return battleIdSpecified; }
    private void ResetbattleId() { battleIdSpecified = false; } 
    private bool ShouldSerializemapId() { return mapIdSpecified; }
    private void ResetmapId() { mapIdSpecified = false; } 
    private bool ShouldSerializebattleToken() { return battleTokenSpecified; }
    private void ResetbattleToken() { battleTokenSpecified = false; } 
    private bool ShouldSerializep1() { return p1Specified; }
    private void Resetp1() { p1Specified = false; } 
    private bool ShouldSerializep2() { return p2Specified; }
    private void Resetp2() { p2Specified = false; } 
    private bool ShouldSerializeh1() { return h1Specified; }
    private void Reseth1() { h1Specified = false; } 
    private bool ShouldSerializeh2() { return h2Specified; }
    private void Reseth2() { h2Specified = false; } 
    private bool ShouldSerializef1() { return f1Specified; }
    private void Resetf1() { f1Specified = false; } 
    private bool ShouldSerializef2() { return f2Specified; }
    private void Resetf2() { f2Specified = false; } 
    /// <summary>
    /// The last pair covers field 10 in the same way as the pairs above.
    /// </summary>
    private bool ShouldSerializemetaVisual() { return metaVisualSpecified; }
    private void ResetmetaVisual() { metaVisualSpecified = false; } 
    /// <summary>
    /// Passes the backing field by ref so the shared helper can create and store the extension
    /// object when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
