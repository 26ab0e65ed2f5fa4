using System;
using ProtoBuf.Meta;
using com.belvora.net.proto;
public sealed partial class CalvoLio : TypeModel {
  private static void Write(com.belvora.net.proto.Action a, global::ProtoBuf.ProtoWriter b) {
    // Only an exact Action is accepted. This writer knows only Action's four fields, so a
    // subclass's extra state would be dropped from the message without any error.
    if(((object)a).GetType() != typeof(com.belvora.net.proto.Action)) ThrowUnexpectedSubtype(typeof(com.belvora.net.proto.Action), ((object)a).GetType());
    // When handlerSpecified is false, field 1 is left out entirely. The reader then leaves
    // handlerSpecified false and handler at its default.
    if(a.handlerSpecified)
    {
      global::System.Int32 __fieldValue = (global::System.Int32)a.handler;
      switch(((ActionHandler)__fieldValue))
      {
        // Any value outside the thirteen named handlers throws instead of being written. A member
        // added to ActionHandler needs a matching case here and in both Read methods, or it can
        // never be sent or received.
        default:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.ThrowEnumException(b, a.handler);
        break;
        case ActionHandler.AUTHENTICATION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          // The wire number comes from this case, not from the enum's underlying value. Reordering
          // or renumbering ActionHandler in C# leaves the wire unchanged, and this table plus the
          // one in Read are the real contract. For example, SYNC is always sent as 5.
          global::ProtoBuf.ProtoWriter.WriteInt32((int)1, b);
        break;
        case ActionHandler.RECONNECT:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)2, b);
        break;
        case ActionHandler.QUERY_STATE:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)3, b);
        break;
        case ActionHandler.INIT:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)4, b);
        break;
        case ActionHandler.SYNC:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)5, b);
        break;
        case ActionHandler.END_SESSION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)6, b);
        break;
        case ActionHandler.NOTIFICATION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)7, b);
        break;
        case ActionHandler.UPGRADE_AUTHENTICATION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)8, b);
        break;
        case ActionHandler.GATEWAY_AUTHENTICATION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)9, b);
        break;
        case ActionHandler.COMMIT:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)10, b);
        break;
        case ActionHandler.ROLLBACK:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)11, b);
        break;
        case ActionHandler.SYNC_LOGIN:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)12, b);
        break;
        case ActionHandler.SYNC_COMPLETE:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)13, b);
        break;
      }
    }

    if(a.actionIdSpecified)
    {
      global::System.Int32 __value = a.actionId;
      // actionId is a plain int32 varint. A negative id is valid but takes ten bytes on the wire.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteInt32(__value, b);
    }
    if(a.payloadSpecified)
    {
      global::System.Byte[] __value = a.payload;
      // If payloadSpecified is set but payload is null, nothing is written. The reader then sees
      // no field 3 and leaves payloadSpecified false, so the flag does not survive a round trip in
      // that case.
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteBytes(__value, b);
      }
    }
    if(a.timestampSpecified)
    {
      global::System.UInt64 __value = a.timestamp;
      // timestamp is an unsigned 64-bit varint. The full ulong range round-trips, and small values
      // take fewer bytes.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteUInt64(__value, b);
    }
    // Unknown fields that Read kept as extension data are written back after the known fields.
    // This lets a message pass through this client without losing fields it does not understand.
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
  }
  private static com.belvora.net.proto.Action Read(com.belvora.net.proto.Action a, global::ProtoBuf.ProtoReader b) {
    global::System.Int32 num;
    // A header of 0 marks the end of this message, so the loop consumes every field up to that
    // point.
    while ((num = b.ReadFieldHeader()) > 0)
      switch (num)
      {
        // Unknown field numbers do not fail the read. They are stored as extension data, so a peer
        // can add fields without breaking this client.
        default:
          // The instance is created only when the first field arrives and is registered with the
          // reader before anything is stored on it. Every case repeats this because any field
          // number may come first.
          if(a == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          b.AppendExtensionData(a);
        break;
        case 1:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          // This default is only a placeholder. Every path either assigns a named handler or
          // throws before the assignment below.
          com.belvora.net.proto.ActionHandler __value = default(com.belvora.net.proto.ActionHandler);
          // Wire values 0 and anything above 13 are not handlers and throw. A default handler
          // value is never produced from the stream.
          int value = (int)b.ReadInt32();
          switch(value)
          {
            case 1:
              __value = ActionHandler.AUTHENTICATION;
            break;
            case 2:
              __value = ActionHandler.RECONNECT;
            break;
            case 3:
              __value = ActionHandler.QUERY_STATE;
            break;
            case 4:
              __value = ActionHandler.INIT;
            break;
            case 5:
              __value = ActionHandler.SYNC;
            break;
            case 6:
              __value = ActionHandler.END_SESSION;
            break;
            case 7:
              __value = ActionHandler.NOTIFICATION;
            break;
            case 8:
              __value = ActionHandler.UPGRADE_AUTHENTICATION;
            break;
            case 9:
              __value = ActionHandler.GATEWAY_AUTHENTICATION;
            break;
            case 10:
              __value = ActionHandler.COMMIT;
            break;
            case 11:
              __value = ActionHandler.ROLLBACK;
            break;
            case 12:
              __value = ActionHandler.SYNC_LOGIN;
            break;
            case 13:
              __value = ActionHandler.SYNC_COMPLETE;
            break;
            default:
              b.ThrowEnumException(typeof(com.belvora.net.proto.ActionHandler), value);
            break;
          }
          // If field 1 appears more than once, the last occurrence wins.
          a.handler = __value;
          a.handlerSpecified = true;
        }
        break;
        case 2:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          var __value = b.ReadInt32();
          a.actionId = __value;
          a.actionIdSpecified = true;
        }
        break;
        case 3:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          global::System.Byte[] __reusableValue = a.payload;
          // AppendBytes adds to the array already held rather than replacing it. If field 3
          // arrives twice, the chunks are joined: 3 bytes then 4 bytes leave a 7-byte payload. On
          // a fresh instance the payload starts null, so the first chunk stands alone.
          var __value = global::ProtoBuf.ProtoReader.AppendBytes(__reusableValue, b);
          // A null result keeps the payload already held. The specified flag is set either way.
          if(__value != null) a.payload = __value;
          a.payloadSpecified = true;
        }
        break;
        case 4:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          var __value = b.ReadUInt64();
          a.timestamp = __value;
          a.timestampSpecified = true;
        }
        break;
      }
    // A message with no fields still yields a new, empty instance. Callers never get null back
    // from this method.
    if(a == null)
    {
      global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
      global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
      a = __newT;
    }
    return a;
  }
  /// <summary>
  /// Unlike the field inside Action, this writer emits its own field-1 header. It is the form used
  /// when a handler is written on its own rather than inside a message.
  /// </summary>
  private static void Write(com.belvora.net.proto.ActionHandler a, global::ProtoBuf.ProtoWriter b) {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
    switch(((ActionHandler)a))
    {
      case ActionHandler.AUTHENTICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, b);
      break;
      case ActionHandler.RECONNECT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, b);
      break;
      case ActionHandler.QUERY_STATE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, b);
      break;
      case ActionHandler.INIT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4, b);
      break;
      case ActionHandler.SYNC:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)5, b);
      break;
      case ActionHandler.END_SESSION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)6, b);
      break;
      case ActionHandler.NOTIFICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)7, b);
      break;
      case ActionHandler.UPGRADE_AUTHENTICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)8, b);
      break;
      case ActionHandler.GATEWAY_AUTHENTICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)9, b);
      break;
      case ActionHandler.COMMIT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)10, b);
      break;
      case ActionHandler.ROLLBACK:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)11, b);
      break;
      case ActionHandler.SYNC_LOGIN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)12, b);
      break;
      case ActionHandler.SYNC_COMPLETE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)13, b);
      break;
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(b, a);
      break;
    }
  }
  /// <summary>
  /// The incoming value is ignored. The result depends only on the number read from the stream.
  /// </summary>
  private static com.belvora.net.proto.ActionHandler Read(com.belvora.net.proto.ActionHandler a, global::ProtoBuf.ProtoReader b) {
    com.belvora.net.proto.ActionHandler __result = default(com.belvora.net.proto.ActionHandler);
    int value = (int)b.ReadInt32();
    switch(value)
    {
      case 1:
        __result = ActionHandler.AUTHENTICATION;
      break;
      case 2:
        __result = ActionHandler.RECONNECT;
      break;
      case 3:
        __result = ActionHandler.QUERY_STATE;
      break;
      case 4:
        __result = ActionHandler.INIT;
      break;
      case 5:
        __result = ActionHandler.SYNC;
      break;
      case 6:
        __result = ActionHandler.END_SESSION;
      break;
      case 7:
        __result = ActionHandler.NOTIFICATION;
      break;
      case 8:
        __result = ActionHandler.UPGRADE_AUTHENTICATION;
      break;
      case 9:
        __result = ActionHandler.GATEWAY_AUTHENTICATION;
      break;
      case 10:
        __result = ActionHandler.COMMIT;
      break;
      case 11:
        __result = ActionHandler.ROLLBACK;
      break;
      case 12:
        __result = ActionHandler.SYNC_LOGIN;
      break;
      case 13:
        __result = ActionHandler.SYNC_COMPLETE;
      break;
      default:
        b.ThrowEnumException(typeof(com.belvora.net.proto.ActionHandler), value);
      break;
    }
    return __result;
  }
  /// <summary>
  /// Actions has its own numbering, separate from ActionHandler. END_SESSION is 4 here but 6 as a
  /// handler, and COMMIT is 6 here but 10. The two enums cannot be converted by number.
  /// </summary>
  private static void Write(com.belvora.net.proto.Actions a, global::ProtoBuf.ProtoWriter b) {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
    switch(((Actions)a))
    {
      case Actions.AUTHENTICATE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, b);
      break;
      case Actions.CLIENT_INIT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, b);
      break;
      case Actions.QUERY_STATE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, b);
      break;
      case Actions.END_SESSION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4, b);
      break;
      case Actions.SYNC:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)5, b);
      break;
      case Actions.COMMIT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)6, b);
      break;
      case Actions.ROLLBACK:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)7, b);
      break;
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(b, a);
      break;
    }
  }
  /// <summary>
  /// Only 1 to 7 are accepted. Any other number, including 0, throws rather than yielding a default
  /// Actions.
  /// </summary>
  private static com.belvora.net.proto.Actions Read(com.belvora.net.proto.Actions a, global::ProtoBuf.ProtoReader b) {
    com.belvora.net.proto.Actions __result = default(com.belvora.net.proto.Actions);
    int value = (int)b.ReadInt32();
    switch(value)
    {
      case 1:
        __result = Actions.AUTHENTICATE;
      break;
      case 2:
        __result = Actions.CLIENT_INIT;
      break;
      case 3:
        __result = Actions.QUERY_STATE;
      break;
      case 4:
        __result = Actions.END_SESSION;
      break;
      case 5:
        __result = Actions.SYNC;
      break;
      case 6:
        __result = Actions.COMMIT;
      break;
      case 7:
        __result = Actions.ROLLBACK;
      break;
      default:
        b.ThrowEnumException(typeof(com.belvora.net.proto.Actions), value);
      break;
    }
    return __result;
  }
  private static void Write(com.belvora.net.proto.AuthenticationResponse a, global::ProtoBuf.ProtoWriter b) {
    // Only an exact AuthenticationResponse is written, for the same reason as Action: a subclass's
    // extra fields would be lost.
    if(((object)a).GetType() != typeof(com.belvora.net.proto.AuthenticationResponse)) ThrowUnexpectedSubtype(typeof(com.belvora.net.proto.AuthenticationResponse), ((object)a).GetType());
    if(a.authenticatedSpecified)
    {
      global::System.Boolean __value = a.authenticated;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteBoolean(__value, b);
    }
    if(a.codeSpecified)
    {
      global::System.String __value = a.code;
      // A null string is skipped even when its flag is set, while an empty string is written as a
      // zero-length field. The reader can tell these two apart only by the specified flag.
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(__value, b);
      }
    }
    if(a.playeridSpecified)
    {
      global::System.String __value = a.playerid;
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(__value, b);
      }
    }
    if(a.isNewSpecified)
    {
      global::System.Boolean __value = a.isNew;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
      global::ProtoBuf.ProtoWriter.WriteBoolean(__value, b);
    }
    if(a.redirectNodeIdSpecified)
    {
      global::System.String __value = a.redirectNodeId;
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(__value, b);
      }
    }
    if(a.sessionIdSpecified)
    {
      global::System.String __value = a.sessionId;
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, b);
        global::ProtoBuf.ProtoWriter.WriteString(__value, b);
      }
    }
    // As with Action, unknown fields kept during Read are written back after the six known fields.
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
  }
  private static com.belvora.net.proto.AuthenticationResponse Read(com.belvora.net.proto.AuthenticationResponse a, global::ProtoBuf.ProtoReader b) {
    global::System.Int32 num;
    while ((num = b.ReadFieldHeader()) > 0)
      switch (num)
      {
        // Unknown field numbers in a login response are kept as extension data rather than
        // rejected.
        default:
          if(a == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          b.AppendExtensionData(a);
        break;
        case 1:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          var __value = b.ReadBoolean();
          a.authenticated = __value;
          a.authenticatedSpecified = true;
        }
        break;
        case 2:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          // If field 2 repeats, the last value wins. A null result keeps the earlier code.
          global::System.String __value = b.ReadString();
          if(__value != null) a.code = __value;
          a.codeSpecified = true;
        }
        break;
        case 3:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          global::System.String __value = b.ReadString();
          if(__value != null) a.playerid = __value;
          a.playeridSpecified = true;
        }
        break;
        case 4:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          var __value = b.ReadBoolean();
          a.isNew = __value;
          a.isNewSpecified = true;
        }
        break;
        case 5:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          global::System.String __value = b.ReadString();
          if(__value != null) a.redirectNodeId = __value;
          a.redirectNodeIdSpecified = true;
        }
        break;
        case 6:
        {
          if(a == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
            a = __newT;
          }
          global::System.String __value = b.ReadString();
          if(__value != null) a.sessionId = __value;
          a.sessionIdSpecified = true;
        }
        break;
      }
    // A response with no fields still comes back as an empty instance, with every specified flag
    // false.
    if(a == null)
    {
      global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
      global::ProtoBuf.ProtoReader.NoteObject(__newT, b);
      a = __newT;
    }
    return a;
  }
  /// <summary>
  /// Error numbers are explicit and have gaps. 2203 has no member, so a number cannot be worked out
  /// from a member's position in the enum. A new member needs its exact number added here.
  /// </summary>
  private static void Write(com.belvora.net.proto.ErrorCodes a, global::ProtoBuf.ProtoWriter b) {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
    switch(((ErrorCodes)a))
    {
      case ErrorCodes.MATCHMAKING_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)1100, b);
      break;
      case ErrorCodes.INVALID_TOKEN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2100, b);
      break;
      case ErrorCodes.ACTION_NOT_UNDERSTOOD:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2101, b);
      break;
      case ErrorCodes.SIGNATURE_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2102, b);
      break;
      case ErrorCodes.UNKNOW_HANDLER:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2103, b);
      break;
      case ErrorCodes.FAILED_GATEWAY_AUTHENTICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2104, b);
      break;
      case ErrorCodes.FAILED_GATEWAY_REGISTRATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2105, b);
      break;
      case ErrorCodes.NO_TOKEN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2106, b);
      break;
      case ErrorCodes.NULL_PAYLOAD:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2107, b);
      break;
      case ErrorCodes.SESSION_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2108, b);
      break;
      case ErrorCodes.PROXY_USER_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2109, b);
      break;
      case ErrorCodes.INCORRECT_RPC_REQUEST:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2110, b);
      break;
      case ErrorCodes.SESSION_STALE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2200, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2201, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_NODE_REJECTED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2202, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_TOO_MANY_FAILED_ATTEMPTS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2204, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_DEFERRED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2205, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_REJECTED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2206, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_TIMEOUT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2207, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_UNFULFILLED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2208, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2209, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_INVALID:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2210, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_INVALID_BECAUSE_SESSION_CYCLE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2211, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2212, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_FAILED_TOO_MANY_TIMEOUTS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2213, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_OPERATOR_UNREACHABLE_IN_RESERVATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2214, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_CLIENT_INIT_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2215, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_NODE_DROPPED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2216, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_HANDSHAKE_TIMEOUT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2217, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_HANDSHAKE_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2218, b);
      break;
      case ErrorCodes.UPGRADE_AUTH_SESSION_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2219, b);
      break;
      case ErrorCodes.RECONNECT_SESSION_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2300, b);
      break;
      case ErrorCodes.RECONNECT_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2301, b);
      break;
      case ErrorCodes.RECONNECT_SIGNATURE_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2302, b);
      break;
      case ErrorCodes.RECONNECT_NODE_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2303, b);
      break;
      case ErrorCodes.RECONNECT_SESSION_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2304, b);
      break;
      case ErrorCodes.RECONNECT_TOKEN_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2305, b);
      break;
      case ErrorCodes.RECONNECT_MISSING_SESSION_ID:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2306, b);
      break;
      case ErrorCodes.RECONNECT_MISSING_NODE_ID:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2307, b);
      break;
      case ErrorCodes.PROXY_HANDLER_EXCEPTION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3100, b);
      break;
      case ErrorCodes.BAD_PROTOCOL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3101, b);
      break;
      case ErrorCodes.BAD_PROTOCOL_VERSION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3102, b);
      break;
      case ErrorCodes.UNKNOWN_ERROR:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3103, b);
      break;
      case ErrorCodes.AUTH_SUCCESSFUL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4000, b);
      break;
      case ErrorCodes.INVALID_AUTH_GRANT_TYPE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4001, b);
      break;
      case ErrorCodes.INVALID_CLIENT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4002, b);
      break;
      case ErrorCodes.INVALID_GRANT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4003, b);
      break;
      case ErrorCodes.INVALID_PASSWORD:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4004, b);
      break;
      case ErrorCodes.INVALID_REQUEST:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4005, b);
      break;
      case ErrorCodes.INVALID_SCOPE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4006, b);
      break;
      case ErrorCodes.INVALID_USERNAME:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4007, b);
      break;
      case ErrorCodes.INVALID_CREDENTIALS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4008, b);
      break;
      case ErrorCodes.UNAUTHORIZED_CLIENT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4009, b);
      break;
      case ErrorCodes.UNSUPPORTED_GRANT_TYPE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4010, b);
      break;
      case ErrorCodes.USER_ALREADY_IN_QUEUE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4011, b);
      break;
      case ErrorCodes.ACCEPTANCE_TIMEOUT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4012, b);
      break;
      case ErrorCodes.ACCEPTANCE_FAIL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4013, b);
      break;
      case ErrorCodes.MATCH_CLOSE_TIMEOUT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4014, b);
      break;
      case ErrorCodes.REJECTED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4015, b);
      break;
      case ErrorCodes.POLICY_CHECK_FAIL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4016, b);
      break;
      case ErrorCodes.WAIT_QUEUE_FULL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4017, b);
      break;
      case ErrorCodes.MATCH_REQUEST_UNFULFILLED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4018, b);
      break;
      case ErrorCodes.DUMMY_MATCH_PING_SUCCESS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)5000, b);
      break;
      // A value not listed above throws instead of being written, so the only numbers that reach
      // the wire are the ones in this table.
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(b, a);
      break;
    }
  }
}
