/*
 * Hand-written protobuf-net serialization routines on a TypeModel, converting a few message
 * classes and enums to and from the protobuf wire format without reflection. Each message Write
 * checks the exact runtime type. It emits only fields whose Specified flag is set, in ascending
 * field-number order, then re-emits any unknown fields kept as extension data. Each message Read
 * loops over field headers until the reader reports zero, creating the target object lazily and
 * registering it with the reader before filling it. The enum routines translate each enum member
 * to a fixed wire integer and back, throwing through the library on values outside the table.
 */
using System;
using ProtoBuf.Meta;
using com.belvora.net.proto;
public sealed partial class CalvoLio : TypeModel {
  /// <summary>
  /// Serializes an Action as up to four fields: 1 is the handler as a varint, 2 is actionId, 3 is
  /// the payload bytes and 4 is the timestamp. Each field is written only when its Specified flag
  /// is true, so a default value with the flag cleared produces no bytes at all.
  /// </summary>
  private static void Write(com.belvora.net.proto.Action obj, global::ProtoBuf.ProtoWriter writer) {
    // Only the exact Action type is accepted. A derived instance would lose its extra members
    // under this fixed layout, so it is rejected before anything is written.
    if(((object)obj).GetType() != typeof(com.belvora.net.proto.Action)) ThrowUnexpectedSubtype(typeof(com.belvora.net.proto.Action), ((object)obj).GetType());
    // The handler is translated through an explicit table rather than cast to int. The wire value
    // therefore depends only on the case labels below, whatever the enum's own numeric values are.
    if(obj.handlerSpecified)
    {
      global::System.Int32 __fieldValue = (global::System.Int32)obj.handler;
      switch(((ActionHandler)__fieldValue))
      {
        // Unlisted handler values still get a field header written before the library throws.
        // Nothing partial should be relied on after this exception.
        default:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj.handler);
        break;
        // Field 1 with wire type Variant encodes as the tag byte 0x08 ((1 << 3) | 0). For example,
        // handler = SYNC produces the bytes 0x08 0x05.
        case ActionHandler.AUTHENTICATION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
        break;
        case ActionHandler.RECONNECT:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
        break;
        case ActionHandler.QUERY_STATE:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
        break;
        case ActionHandler.INIT:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
        break;
        case ActionHandler.SYNC:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
        break;
        case ActionHandler.END_SESSION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
        break;
        case ActionHandler.NOTIFICATION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer);
        break;
        case ActionHandler.UPGRADE_AUTHENTICATION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer);
        break;
        case ActionHandler.GATEWAY_AUTHENTICATION:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer);
        break;
        case ActionHandler.COMMIT:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
        break;
        case ActionHandler.ROLLBACK:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
        break;
        case ActionHandler.SYNC_LOGIN:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
        break;
        case ActionHandler.SYNC_COMPLETE:
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
          global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
        break;
      }
    }

    // actionId goes out as a plain Int32 varint. A negative id still round-trips, but it costs ten
    // bytes on the wire because Int32 varints are sign-extended.
    if(obj.actionIdSpecified)
    {
      global::System.Int32 __value = obj.actionId;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(__value, writer);
    }
    // Both the Specified flag and a non-null array are needed. A payload marked specified but left
    // null is silently omitted, and an empty array is written as a zero-length field.
    if(obj.payloadSpecified)
    {
      global::System.Byte[] __value = obj.payload;
      if(__value != null)
      {
        // Length-delimited field 3 has the tag byte 0x1A ((3 << 3) | 2), followed by the length
        // and then the raw bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteBytes(__value, writer);
      }
    }
    if(obj.timestampSpecified)
    {
      // The timestamp is unsigned 64-bit, so its full range survives. Its units are not
      // interpreted here.
      global::System.UInt64 __value = obj.timestamp;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteUInt64(__value, writer);
    }
    // Writes back any fields the Read method captured but did not recognise, so unknown data
    // survives a read-then-write round trip. It must stay last, after the known fields.
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
  }
  /// <summary>
  /// Deserializes an Action, either into the supplied instance (merging fields onto it) or into a
  /// new one when obj is null. Each known field also sets its Specified flag, so Write will emit it
  /// again.
  /// </summary>
  private static com.belvora.net.proto.Action Read(com.belvora.net.proto.Action obj, global::ProtoBuf.ProtoReader reader) {
    global::System.Int32 num;
    // ReadFieldHeader returns the next field number, or zero once the message ends. Fields may
    // arrive in any order, and a repeated number simply overwrites the scalar it sets.
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num)
      {
        // Unrecognised field numbers are not skipped and lost. They are stored as extension data
        // on the object, which is why the object must exist first.
        default:
          if(obj == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          reader.AppendExtensionData(obj);
        break;
        case 1:
        {
          // The object is created only when the first field arrives. NoteObject registers it with
          // the reader straight away, which the library needs for its object-reference tracking
          // before any nested data is read.
          if(obj == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // This default is only a placeholder. Any wire value without a case below throws before
          // it could be assigned.
          com.belvora.net.proto.ActionHandler __value = default(com.belvora.net.proto.ActionHandler);
          int value = (int)reader.ReadInt32();
          // This is the inverse of the table in Write, so wire 1 to 13 map back to the same
          // members. For example, 0x08 0x0A reads as handler = COMMIT.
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
              // An out-of-table value such as 0 or 14 raises an exception from the reader. The
              // handler and its flag are then left as they were before this field.
              reader.ThrowEnumException(typeof(com.belvora.net.proto.ActionHandler), value);
            break;
          }
          obj.handler = __value;
          obj.handlerSpecified = true;
        }
        break;
        case 2:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // This is a plain varint Int32, matching the Write above. The last occurrence of field 2
          // wins.
          var __value = reader.ReadInt32();
          obj.actionId = __value;
          obj.actionIdSpecified = true;
        }
        break;
        case 3:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // The current array is passed in so AppendBytes can build on it. When an existing
          // instance is being merged, or field 3 appears twice, the bytes may be combined rather
          // than replaced.
          global::System.Byte[] __reusableValue = obj.payload;
          var __value = global::ProtoBuf.ProtoReader.AppendBytes(__reusableValue, reader);
          // A null result leaves the previous payload untouched, but payloadSpecified is set
          // either way.
          if(__value != null) obj.payload = __value;
          obj.payloadSpecified = true;
        }
        break;
        case 4:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // ReadUInt64 mirrors WriteUInt64 in Write, so the full unsigned range survives the round
          // trip.
          var __value = reader.ReadUInt64();
          obj.timestamp = __value;
          obj.timestampSpecified = true;
        }
        break;
      }
    // A message with no fields at all still yields an object. Callers therefore never receive null
    // when obj was null on entry, only an instance with every Specified flag false.
    if(obj == null)
    {
      global::com.belvora.net.proto.Action __newT = new global::com.belvora.net.proto.Action();
      global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
      obj = __newT;
    }
    return obj;
  }
  /// <summary>
  /// This is the stand-alone form of the ActionHandler enum, used when the enum itself is the
  /// serialized value. It always writes field 1 as a varint, using the same 1 to 13 table as the
  /// handler field of Action.
  /// </summary>
  private static void Write(com.belvora.net.proto.ActionHandler obj, global::ProtoBuf.ProtoWriter writer) {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    // Unlike the field form in Action, the header is written once before the switch. An unlisted
    // value therefore also leaves just a header behind when it throws.
    switch(((ActionHandler)obj))
    {
      case ActionHandler.AUTHENTICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
      break;
      case ActionHandler.RECONNECT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
      break;
      case ActionHandler.QUERY_STATE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
      break;
      case ActionHandler.INIT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
      break;
      case ActionHandler.SYNC:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
      break;
      case ActionHandler.END_SESSION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
      break;
      case ActionHandler.NOTIFICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer);
      break;
      case ActionHandler.UPGRADE_AUTHENTICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)8, writer);
      break;
      case ActionHandler.GATEWAY_AUTHENTICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)9, writer);
      break;
      case ActionHandler.COMMIT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)10, writer);
      break;
      case ActionHandler.ROLLBACK:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)11, writer);
      break;
      case ActionHandler.SYNC_LOGIN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)12, writer);
      break;
      case ActionHandler.SYNC_COMPLETE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)13, writer);
      break;
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
      break;
    }
  }
  /// <summary>
  /// Reads an ActionHandler value directly as an Int32, with no field-header loop. The obj argument
  /// is ignored, and the result comes only from the table below.
  /// </summary>
  private static com.belvora.net.proto.ActionHandler Read(com.belvora.net.proto.ActionHandler obj, global::ProtoBuf.ProtoReader reader) {
    com.belvora.net.proto.ActionHandler __result = default(com.belvora.net.proto.ActionHandler);
    // The caller is expected to have already positioned the reader on the value, so no
    // ReadFieldHeader call happens here.
    int value = (int)reader.ReadInt32();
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
        // Any integer outside 1 to 13 throws, so the default(ActionHandler) initialiser is never
        // returned for bad input.
        reader.ThrowEnumException(typeof(com.belvora.net.proto.ActionHandler), value);
      break;
    }
    return __result;
  }
  /// <summary>
  /// Actions uses its own table, distinct from ActionHandler, even where member names match.
  /// END_SESSION is 4 here but 6 in ActionHandler, and COMMIT is 6 here against 10. A value must be
  /// written and read with the same enum type.
  /// </summary>
  private static void Write(com.belvora.net.proto.Actions obj, global::ProtoBuf.ProtoWriter writer) {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    // Only seven members are mapped, to wire values 1 through 7. Anything else reaches the
    // throwing default after the header has already been written.
    switch(((Actions)obj))
    {
      case Actions.AUTHENTICATE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
      break;
      case Actions.CLIENT_INIT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
      break;
      case Actions.QUERY_STATE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
      break;
      case Actions.END_SESSION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4, writer);
      break;
      case Actions.SYNC:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)5, writer);
      break;
      case Actions.COMMIT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)6, writer);
      break;
      case Actions.ROLLBACK:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)7, writer);
      break;
      default:
        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
      break;
    }
  }
  /// <summary>
  /// This is the inverse of the Actions table. For example, the wire value 2 becomes CLIENT_INIT
  /// and 8 throws. The incoming obj is not consulted.
  /// </summary>
  private static com.belvora.net.proto.Actions Read(com.belvora.net.proto.Actions obj, global::ProtoBuf.ProtoReader reader) {
    com.belvora.net.proto.Actions __result = default(com.belvora.net.proto.Actions);
    int value = (int)reader.ReadInt32();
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
        reader.ThrowEnumException(typeof(com.belvora.net.proto.Actions), value);
      break;
    }
    return __result;
  }
  /// <summary>
  /// Serializes an AuthenticationResponse with two bool fields (1 and 4) and four string fields (2,
  /// 3, 5 and 6). Each is gated by its Specified flag, then any captured unknown fields are
  /// appended.
  /// </summary>
  private static void Write(com.belvora.net.proto.AuthenticationResponse obj, global::ProtoBuf.ProtoWriter writer) {
    if(((object)obj).GetType() != typeof(com.belvora.net.proto.AuthenticationResponse)) ThrowUnexpectedSubtype(typeof(com.belvora.net.proto.AuthenticationResponse), ((object)obj).GetType());
    // Bools are written as varints 0 or 1. With authenticatedSpecified set, false is still written
    // explicitly as 0x08 0x00, unlike proto3 default omission.
    if(obj.authenticatedSpecified)
    {
      global::System.Boolean __value = obj.authenticated;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(__value, writer);
    }
    // Strings need both the flag and a non-null value. An empty string is written as a zero-length
    // field, while null is dropped entirely.
    if(obj.codeSpecified)
    {
      global::System.String __value = obj.code;
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__value, writer);
      }
    }
    if(obj.playeridSpecified)
    {
      global::System.String __value = obj.playerid;
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__value, writer);
      }
    }
    // isNew uses field 4 with the same bool encoding as field 1, so its tag byte is 0x20.
    if(obj.isNewSpecified)
    {
      global::System.Boolean __value = obj.isNew;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteBoolean(__value, writer);
    }
    // redirectNodeId and sessionId follow the same flag-and-null rule as code and playerid, on
    // fields 5 and 6.
    if(obj.redirectNodeIdSpecified)
    {
      global::System.String __value = obj.redirectNodeId;
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__value, writer);
      }
    }
    if(obj.sessionIdSpecified)
    {
      global::System.String __value = obj.sessionId;
      if(__value != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
        global::ProtoBuf.ProtoWriter.WriteString(__value, writer);
      }
    }
    // Unknown fields collected by the matching Read are written back here, after all known fields.
    global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
  }
  /// <summary>
  /// Same shape as the Action reader. The object is created lazily and registered, each known field
  /// sets its value and flag, and unrecognised fields go to extension data.
  /// </summary>
  private static com.belvora.net.proto.AuthenticationResponse Read(com.belvora.net.proto.AuthenticationResponse obj, global::ProtoBuf.ProtoReader reader) {
    global::System.Int32 num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num)
      {
        // Keeping unknown fields instead of discarding them lets a message carrying newer fields
        // pass through this code without losing them.
        default:
          if(obj == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          reader.AppendExtensionData(obj);
        break;
        case 1:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // ReadBoolean treats any non-zero varint as true, and authenticatedSpecified is set
          // regardless of the value read.
          var __value = reader.ReadBoolean();
          obj.authenticated = __value;
          obj.authenticatedSpecified = true;
        }
        break;
        case 2:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // A null from ReadString keeps whatever code the object already had. The Specified flag
          // is still set, so an instance being merged can end up flagged with an older value.
          global::System.String __value = reader.ReadString();
          if(__value != null) obj.code = __value;
          obj.codeSpecified = true;
        }
        break;
        case 3:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // The playerid field follows the same null-keeps-old rule as code.
          global::System.String __value = reader.ReadString();
          if(__value != null) obj.playerid = __value;
          obj.playeridSpecified = true;
        }
        break;
        case 4:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // isNew is read exactly like field 1, and the last occurrence on the wire wins.
          var __value = reader.ReadBoolean();
          obj.isNew = __value;
          obj.isNewSpecified = true;
        }
        break;
        case 5:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // redirectNodeId is only stored here; nothing in this method acts on it.
          global::System.String __value = reader.ReadString();
          if(__value != null) obj.redirectNodeId = __value;
          obj.redirectNodeIdSpecified = true;
        }
        break;
        case 6:
        {
          if(obj == null)
          {
            global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
            global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
            obj = __newT;
          }
          // The sessionId string is handled the same way as fields 2, 3 and 5.
          global::System.String __value = reader.ReadString();
          if(__value != null) obj.sessionId = __value;
          obj.sessionIdSpecified = true;
        }
        break;
      }
    // A message with no fields still returns a registered, empty AuthenticationResponse with all
    // flags false.
    if(obj == null)
    {
      global::com.belvora.net.proto.AuthenticationResponse __newT = new global::com.belvora.net.proto.AuthenticationResponse();
      global::ProtoBuf.ProtoReader.NoteObject(__newT, reader);
      obj = __newT;
    }
    return obj;
  }
  /// <summary>
  /// Writes an ErrorCodes value as field 1 using a sparse table. Wire values are grouped into bands
  /// starting at 1100, 2100, 2200, 2300, 3100, 4000 and 5000, and are not consecutive across the
  /// enum.
  /// </summary>
  private static void Write(com.belvora.net.proto.ErrorCodes obj, global::ProtoBuf.ProtoWriter writer) {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    switch(((ErrorCodes)obj))
    {
      // Every case writes an explicit literal. Reordering or inserting enum members does not
      // change any wire value unless these labels change too.
      case ErrorCodes.MATCHMAKING_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)1100, writer);
      break;
      case ErrorCodes.INVALID_TOKEN:
        // For example, INVALID_TOKEN is written as 0x08 followed by the two-byte varint for 2100,
        // which is 0xB4 0x10.
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2100, writer);
      break;
      case ErrorCodes.ACTION_NOT_UNDERSTOOD:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2101, writer);
      break;
      case ErrorCodes.SIGNATURE_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2102, writer);
      break;
      case ErrorCodes.UNKNOW_HANDLER:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2103, writer);
      break;
      case ErrorCodes.FAILED_GATEWAY_AUTHENTICATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2104, writer);
      break;
      case ErrorCodes.FAILED_GATEWAY_REGISTRATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2105, writer);
      break;
      case ErrorCodes.NO_TOKEN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2106, writer);
      break;
      case ErrorCodes.NULL_PAYLOAD:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2107, writer);
      break;
      case ErrorCodes.SESSION_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2108, writer);
      break;
      case ErrorCodes.PROXY_USER_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2109, writer);
      break;
      case ErrorCodes.INCORRECT_RPC_REQUEST:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2110, writer);
      break;
      case ErrorCodes.SESSION_STALE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2200, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2201, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_NODE_REJECTED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2202, writer);
      break;
      // The table jumps from 2202 to 2204, so no member in this switch is written as 2203.
      case ErrorCodes.UPGRADE_AUTH_TOO_MANY_FAILED_ATTEMPTS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2204, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_DEFERRED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2205, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_REJECTED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2206, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_TIMEOUT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2207, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_UNFULFILLED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2208, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2209, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_INVALID:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2210, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_INVALID_BECAUSE_SESSION_CYCLE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2211, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2212, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_FAILED_TOO_MANY_TIMEOUTS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2213, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_OPERATOR_UNREACHABLE_IN_RESERVATION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2214, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_CLIENT_INIT_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2215, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_RESERVATION_NODE_DROPPED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2216, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_HANDSHAKE_TIMEOUT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2217, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_HANDSHAKE_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2218, writer);
      break;
      case ErrorCodes.UPGRADE_AUTH_SESSION_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2219, writer);
      break;
      // Codes from 2300 to 2307 cover the RECONNECT_ members, in the order listed.
      case ErrorCodes.RECONNECT_SESSION_UNKNOWN:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2300, writer);
      break;
      case ErrorCodes.RECONNECT_FAILED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2301, writer);
      break;
      case ErrorCodes.RECONNECT_SIGNATURE_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2302, writer);
      break;
      case ErrorCodes.RECONNECT_NODE_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2303, writer);
      break;
      case ErrorCodes.RECONNECT_SESSION_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2304, writer);
      break;
      case ErrorCodes.RECONNECT_TOKEN_MISMATCH:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2305, writer);
      break;
      case ErrorCodes.RECONNECT_MISSING_SESSION_ID:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2306, writer);
      break;
      case ErrorCodes.RECONNECT_MISSING_NODE_ID:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)2307, writer);
      break;
      case ErrorCodes.PROXY_HANDLER_EXCEPTION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3100, writer);
      break;
      case ErrorCodes.BAD_PROTOCOL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3101, writer);
      break;
      case ErrorCodes.BAD_PROTOCOL_VERSION:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3102, writer);
      break;
      case ErrorCodes.UNKNOWN_ERROR:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)3103, writer);
      break;
      // AUTH_SUCCESSFUL is a member of this same table at 4000, so a value written from ErrorCodes
      // does not by itself mean a failure occurred.
      case ErrorCodes.AUTH_SUCCESSFUL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4000, writer);
      break;
      case ErrorCodes.INVALID_AUTH_GRANT_TYPE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4001, writer);
      break;
      case ErrorCodes.INVALID_CLIENT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4002, writer);
      break;
      case ErrorCodes.INVALID_GRANT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4003, writer);
      break;
      case ErrorCodes.INVALID_PASSWORD:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4004, writer);
      break;
      case ErrorCodes.INVALID_REQUEST:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4005, writer);
      break;
      case ErrorCodes.INVALID_SCOPE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4006, writer);
      break;
      case ErrorCodes.INVALID_USERNAME:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4007, writer);
      break;
      case ErrorCodes.INVALID_CREDENTIALS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4008, writer);
      break;
      case ErrorCodes.UNAUTHORIZED_CLIENT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4009, writer);
      break;
      case ErrorCodes.UNSUPPORTED_GRANT_TYPE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4010, writer);
      break;
      case ErrorCodes.USER_ALREADY_IN_QUEUE:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4011, writer);
      break;
      case ErrorCodes.ACCEPTANCE_TIMEOUT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4012, writer);
      break;
      case ErrorCodes.ACCEPTANCE_FAIL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4013, writer);
      break;
      case ErrorCodes.MATCH_CLOSE_TIMEOUT:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4014, writer);
      break;
      case ErrorCodes.REJECTED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4015, writer);
      break;
      case ErrorCodes.POLICY_CHECK_FAIL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4016, writer);
      break;
      case ErrorCodes.WAIT_QUEUE_FULL:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4017, writer);
      break;
      case ErrorCodes.MATCH_REQUEST_UNFULFILLED:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)4018, writer);
      break;
      case ErrorCodes.DUMMY_MATCH_PING_SUCCESS:
        global::ProtoBuf.ProtoWriter.WriteInt32((int)5000, writer);
      break;
      default:
        // A value outside the listed members throws after the field-1 header has already been
        // written, as in the other enum writers.
        global::ProtoBuf.ProtoWriter.ThrowEnumException(writer, obj);
      break;
    }
  }
}
