/*
 * Defines general-purpose protobuf-net contracts. Action holds a handler selector, an action id,
 * an opaque byte payload and a timestamp, while ErrorResponse, GenericResponse and TimeValue are
 * small standalone messages. Every field uses the same presence scheme: a nullable backing field,
 * a getter with a fallback, an XxxSpecified toggle and name-matched ShouldSerialize/Reset hooks,
 * so only set fields reach the wire. The fallbacks differ per field, and two of them are named
 * enum members rather than zero. That matters when a caller reads a field without checking its
 * Specified flag.
 */
namespace com.belvora.net.proto
{
  /// <summary>
  /// payload is kept as raw bytes and is not decoded by this class; interpreting it is left to the
  /// caller.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"Action")]
  public class Action : global::ProtoBuf.IExtensible
  {
    private ActionHandler? _handler;
    /// <summary>
    /// The enum is written as a varint of its underlying value.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"handler", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ActionHandler handler
    {
      // An absent handler reads as ActionHandler.GATEWAY, so a message that omits tag 1 looks the
      // same here as one that sends GATEWAY; handlerSpecified tells them apart.
      get { return _handler ?? ActionHandler.GATEWAY; }
      set { _handler = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool handlerSpecified
    {
      get { return _handler != null; }
      set { if (value == (_handler == null))_handler = value ? this.handler : (ActionHandler?)null; }
    }

    private bool ShouldSerializehandler() { return handlerSpecified; }
    private void Resethandler() { handlerSpecified = false; }

    private int? _actionId;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"actionId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actionId
    {
      // actionId falls back to 0 when tag 2 is absent.
      get { return _actionId ?? default(int); }
      set { _actionId = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actionIdSpecified
    {
      get { return _actionId != null; }
      set { if (value == (_actionId == null))_actionId = value ? this.actionId : (int?)null; }
    }

    private bool ShouldSerializeactionId() { return actionIdSpecified; }
    private void ResetactionId() { actionIdSpecified = false; }

    private byte[] _payload;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"payload", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public byte[] payload
    {
      // Unlike the string fields, this getter has no fallback and returns null when tag 3 is
      // absent. The array reference is stored and returned as is, so changes made to the array
      // after assignment show up in what gets serialized.
      get { return _payload; }
      set { _payload = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool payloadSpecified
    {
      get { return _payload != null; }
      // Because the payload getter has no non-null fallback, setting payloadSpecified = true on an
      // unset payload assigns null back, and the field stays absent. Assign an array, even an
      // empty one, to have tag 3 written.
      set { if (value == (_payload == null))_payload = value ? this.payload : (byte[])null; }
    }

    private bool ShouldSerializepayload() { return payloadSpecified; }
    private void Resetpayload() { payloadSpecified = false; }

    private ulong? _timestamp;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong timestamp
    {
      // timestamp is an unsigned varint and reads 0 when tag 4 is absent.
      get { return _timestamp ?? default(ulong); }
      set { _timestamp = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timestampSpecified
    {
      get { return _timestamp != null; }
      set { if (value == (_timestamp == null))_timestamp = value ? this.timestamp : (ulong?)null; }
    }

    private bool ShouldSerializetimestamp() { return timestampSpecified; }
    private void Resettimestamp() { timestampSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"ErrorResponse")]
  public class ErrorResponse : global::ProtoBuf.IExtensible
  {
    private ErrorCodes? _errorCode;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"errorCode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ErrorCodes errorCode
    {
      // An absent errorCode reads as ErrorCodes.CONNECTION_FAILURE rather than as a neutral value.
      // An ErrorResponse with no tag 1 therefore still reports that code unless errorCodeSpecified
      // is checked.
      get { return _errorCode ?? ErrorCodes.CONNECTION_FAILURE; }
      set { _errorCode = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]

    public bool errorCodeSpecified
    {
      get { return _errorCode != null; }
      set { if (value == (_errorCode == null))_errorCode = value ? this.errorCode : (ErrorCodes?)null; }
    }

    private bool ShouldSerializeerrorCode() { return errorCodeSpecified; }
    private void ReseterrorCode() { errorCodeSpecified = false; }


    private string _errorMessage;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"errorMessage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string errorMessage
    {
      // errorMessage reads "" when absent, the same as an empty message sent on the wire.
      get { return _errorMessage ?? ""; }
      set { _errorMessage = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool errorMessageSpecified
    {
      get { return _errorMessage != null; }
      set { if (value == (_errorMessage == null))_errorMessage = value ? this.errorMessage : (string)null; }
    }

    private bool ShouldSerializeerrorMessage() { return errorMessageSpecified; }
    private void ReseterrorMessage() { errorMessageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"GenericResponse")]
  public class GenericResponse : global::ProtoBuf.IExtensible
  {
    private bool? _success;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      // success falls back to false, so a GenericResponse with no tag 1 reads as unsuccessful.
      get { return _success ?? default(bool); }
      set { _success = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool successSpecified
    {
      get { return _success != null; }
      set { if (value == (_success == null))_success = value ? this.success : (bool?)null; }
    }

    private bool ShouldSerializesuccess() { return successSpecified; }
    private void Resetsuccess() { successSpecified = false; }

    private string _message;

    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string message
    {
      get { return _message ?? ""; }
      set { _message = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool messageSpecified
    {
      get { return _message != null; }
      set { if (value == (_message == null))_message = value ? this.message : (string)null; }
    }

    private bool ShouldSerializemessage() { return messageSpecified; }
    private void Resetmessage() { messageSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps one ulong at tag 1. An unset instance serializes to zero bytes, and reading that back
  /// gives timestamp 0 with timestampSpecified false.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name=@"TimeValue")]
  public class TimeValue : global::ProtoBuf.IExtensible
  {
    private ulong? _timestamp;

    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"timestamp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public ulong timestamp
    {
      get { return _timestamp ?? default(ulong); }
      set { _timestamp = value; }
    }

    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timestampSpecified
    {
      get { return _timestamp != null; }
      set { if (value == (_timestamp == null))_timestamp = value ? this.timestamp : (ulong?)null; }
    }

    private bool ShouldSerializetimestamp() { return timestampSpecified; }
    private void Resettimestamp() { timestampSpecified = false; }

    /// <summary>
    /// Holds undeclared tags so that they survive a deserialize-then-serialize pass.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
