/*
 * Converts several message and enum types to and from the protobuf wire format through
 * protobuf-net's ProtoReader and ProtoWriter. Each message Read loops over field headers, creates
 * its instance lazily on the first field, sets each value with its matching Specified flag, and
 * stores unknown fields as extension data. Each message Write rejects subtypes and emits only
 * fields whose Specified flag is set (strings also non-null), then re-emits that extension data.
 * Enum values travel as explicit integers 1 to 8, and any value outside those cases reaches
 * ThrowEnumException on either side.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CalvoLio : TypeModel
{
  /// <summary>
  /// Fills a GPSectorResponse from the reader. A null instance means a new object is built; a
  /// non-null one is updated in place and returned, so fields absent from the stream keep their
  /// earlier values.
  /// </summary>
  private static com.belvora.net.proto.GPSectorResponse Read(com.belvora.net.proto.GPSectorResponse instance, ProtoBuf.ProtoReader source)
  {
    int fieldNumber;
    // ReadFieldHeader yields the next field number, and a value of zero or less ends the loop at
    // the end of the message.
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          // The object is created only when a field arrives. The same creation block repeats in
          // every branch and after the loop, so whichever path runs first builds it.
          if (instance == null)
          {
            com.belvora.net.proto.GPSectorResponse newItem = new com.belvora.net.proto.GPSectorResponse();
            // NoteObject registers the new object with the reader for reference tracking before
            // any field is assigned to it.
            ProtoReader.NoteObject(newItem, source);
            instance = newItem;
          }
          int mapId = source.ReadInt32();
          instance.mapId = mapId;
          // The Specified flag marks mapId as received, so a received 0 can be told apart from a
          // field that never arrived.
          instance.mapIdSpecified = true;
          continue;
        case 2:
          if (instance == null)
          {
            com.belvora.net.proto.GPSectorResponse newItem = new com.belvora.net.proto.GPSectorResponse();
            ProtoReader.NoteObject(newItem, source);
            instance = newItem;
          }
          string msg = source.ReadString();
          // When ReadString yields null, msg keeps whatever it held before, yet msgSpecified is
          // still set to true below.
          if (msg != null)
            instance.msg = msg;
          instance.msgSpecified = true;
          continue;
        default:
          if (instance == null)
          {
            com.belvora.net.proto.GPSectorResponse newItem = new com.belvora.net.proto.GPSectorResponse();
            ProtoReader.NoteObject(newItem, source);
            instance = newItem;
          }
          // Any unrecognized field number is copied into the instance's extension data, which
          // needs the type to implement IExtensible, so a later Write can pass it through
          // unchanged.
          source.AppendExtensionData((IExtensible) instance);
          continue;
      }
    }
    // An empty message still produces a new object, so this method never returns null.
    if (instance == null)
    {
      com.belvora.net.proto.GPSectorResponse newItem = new com.belvora.net.proto.GPSectorResponse();
      ProtoReader.NoteObject(newItem, source);
      instance = newItem;
    }
    return instance;
  }

  /// <summary>
  /// Writes a GPServerBroadcastMessage as field 1 (type, varint) and field 2 (scheduledDateTime,
  /// length-delimited), followed by any extension data.
  /// </summary>
  private static void Write(com.belvora.net.proto.GPServerBroadcastMessage instance, ProtoBuf.ProtoWriter dest)
  {
    // Only the exact type is accepted; a derived instance goes to ThrowUnexpectedSubtype because
    // this method knows only this type's fields. A null instance fails here on GetType.
    if (instance.GetType() != typeof (com.belvora.net.proto.GPServerBroadcastMessage))
      TypeModel.ThrowUnexpectedSubtype(typeof (com.belvora.net.proto.GPServerBroadcastMessage), instance.GetType());
    if (instance.typeSpecified)
    {
      com.belvora.net.proto.GPServerBroadcastMessageType type = instance.type;
      // Field 1 is a varint, so its tag byte works out as (1 << 3) | 0 = 8. The enum is mapped
      // case by case, so GLOBAL_CHAT goes out as 6 whatever its declared numeric value.
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      switch (type)
      {
        case com.belvora.net.proto.GPServerBroadcastMessageType.MAINTENANCE:
          ProtoWriter.WriteInt32(1, dest);
          break;
        case com.belvora.net.proto.GPServerBroadcastMessageType.INFO:
          ProtoWriter.WriteInt32(2, dest);
          break;
        case com.belvora.net.proto.GPServerBroadcastMessageType.PROBLEM:
          ProtoWriter.WriteInt32(3, dest);
          break;
        case com.belvora.net.proto.GPServerBroadcastMessageType.FAILURE:
          ProtoWriter.WriteInt32(4, dest);
          break;
        case com.belvora.net.proto.GPServerBroadcastMessageType.ALLIANCE_CHAT:
          ProtoWriter.WriteInt32(5, dest);
          break;
        case com.belvora.net.proto.GPServerBroadcastMessageType.GLOBAL_CHAT:
          ProtoWriter.WriteInt32(6, dest);
          break;
        case com.belvora.net.proto.GPServerBroadcastMessageType.LOOT_ALLIANCE_GIFTS:
          ProtoWriter.WriteInt32(7, dest);
          break;
        case com.belvora.net.proto.GPServerBroadcastMessageType.BATTLE_LOG:
          ProtoWriter.WriteInt32(8, dest);
          break;
        // Any enum value not listed, such as an integer cast to the enum, reaches
        // ThrowEnumException, and by then the field header above is already written.
        default:
          ProtoWriter.ThrowEnumException(dest, type);
          break;
      }
    }
    // A set flag with a null string writes nothing for field 2, so the field is simply absent on
    // the wire.
    if (instance.scheduledDateTimeSpecified)
    {
      string scheduledDateTime = instance.scheduledDateTime;
      if (scheduledDateTime != null)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        ProtoWriter.WriteString(scheduledDateTime, dest);
      }
    }
    // Extension data gathered by Read goes out last, after the known fields, so unknown fields
    // survive a read-then-write round trip.
    ProtoWriter.AppendExtensionData((IExtensible) instance, dest);
  }

  /// <summary>
  /// Inverse of the writer above: wire values 1 to 8 map back to the same enum members, and an
  /// existing instance is updated in place.
  /// </summary>
  private static com.belvora.net.proto.GPServerBroadcastMessage Read(com.belvora.net.proto.GPServerBroadcastMessage instance, ProtoBuf.ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (instance == null)
          {
            com.belvora.net.proto.GPServerBroadcastMessage newItem = new com.belvora.net.proto.GPServerBroadcastMessage();
            ProtoReader.NoteObject(newItem, source);
            instance = newItem;
          }
          // The raw integer is read first and translated through the switch, so the wire numbers
          // do not depend on the enum's declared values.
          int num = source.ReadInt32();
          com.belvora.net.proto.GPServerBroadcastMessageType msgType;
          switch (num)
          {
            case 1:
              msgType = com.belvora.net.proto.GPServerBroadcastMessageType.MAINTENANCE;
              break;
            case 2:
              msgType = com.belvora.net.proto.GPServerBroadcastMessageType.INFO;
              break;
            case 3:
              msgType = com.belvora.net.proto.GPServerBroadcastMessageType.PROBLEM;
              break;
            case 4:
              msgType = com.belvora.net.proto.GPServerBroadcastMessageType.FAILURE;
              break;
            case 5:
              msgType = com.belvora.net.proto.GPServerBroadcastMessageType.ALLIANCE_CHAT;
              break;
            case 6:
              msgType = com.belvora.net.proto.GPServerBroadcastMessageType.GLOBAL_CHAT;
              break;
            case 7:
              msgType = com.belvora.net.proto.GPServerBroadcastMessageType.LOOT_ALLIANCE_GIFTS;
              break;
            case 8:
              msgType = com.belvora.net.proto.GPServerBroadcastMessageType.BATTLE_LOG;
              break;
            // A number outside 1 to 8, for example 9, reaches ThrowEnumException; the default
            // assignment after it only gives msgType a value on that path.
            default:
              source.ThrowEnumException(typeof (com.belvora.net.proto.GPServerBroadcastMessageType), num);
              msgType = default (com.belvora.net.proto.GPServerBroadcastMessageType);
              break;
          }
          instance.type = msgType;
          instance.typeSpecified = true;
          continue;
        case 2:
          if (instance == null)
          {
            com.belvora.net.proto.GPServerBroadcastMessage newItem = new com.belvora.net.proto.GPServerBroadcastMessage();
            ProtoReader.NoteObject(newItem, source);
            instance = newItem;
          }
          string scheduledDateTime = source.ReadString();
          // As with msg in GPSectorResponse, a null string leaves scheduledDateTime unchanged
          // while its Specified flag is still set.
          if (scheduledDateTime != null)
            instance.scheduledDateTime = scheduledDateTime;
          instance.scheduledDateTimeSpecified = true;
          continue;
        default:
          if (instance == null)
          {
            com.belvora.net.proto.GPServerBroadcastMessage newItem = new com.belvora.net.proto.GPServerBroadcastMessage();
            ProtoReader.NoteObject(newItem, source);
            instance = newItem;
          }
          source.AppendExtensionData((IExtensible) instance);
          continue;
      }
    }
    // A message with no fields at all still yields a new, registered instance.
    if (instance == null)
    {
      com.belvora.net.proto.GPServerBroadcastMessage newItem = new com.belvora.net.proto.GPServerBroadcastMessage();
      ProtoReader.NoteObject(newItem, source);
      instance = newItem;
    }
    return instance;
  }

  /// <summary>
  /// Writes the enum on its own as field 1 with a varint value, using the same 1 to 8 table as the
  /// message writer, so BATTLE_LOG goes out as 8.
  /// </summary>
  private static void Write(com.belvora.net.proto.GPServerBroadcastMessageType instance, ProtoBuf.ProtoWriter dest)
  {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (instance)
    {
      case com.belvora.net.proto.GPServerBroadcastMessageType.MAINTENANCE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case com.belvora.net.proto.GPServerBroadcastMessageType.INFO:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case com.belvora.net.proto.GPServerBroadcastMessageType.PROBLEM:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case com.belvora.net.proto.GPServerBroadcastMessageType.FAILURE:
        ProtoWriter.WriteInt32(4, dest);
        break;
      case com.belvora.net.proto.GPServerBroadcastMessageType.ALLIANCE_CHAT:
        ProtoWriter.WriteInt32(5, dest);
        break;
      case com.belvora.net.proto.GPServerBroadcastMessageType.GLOBAL_CHAT:
        ProtoWriter.WriteInt32(6, dest);
        break;
      case com.belvora.net.proto.GPServerBroadcastMessageType.LOOT_ALLIANCE_GIFTS:
        ProtoWriter.WriteInt32(7, dest);
        break;
      case com.belvora.net.proto.GPServerBroadcastMessageType.BATTLE_LOG:
        ProtoWriter.WriteInt32(8, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, instance);
        break;
    }
  }

  /// <summary>
  /// The instance argument is not used; the result comes only from the integer read next.
  /// </summary>
  private static com.belvora.net.proto.GPServerBroadcastMessageType Read(com.belvora.net.proto.GPServerBroadcastMessageType instance, ProtoBuf.ProtoReader source)
  {
    // No field header is read here, so the caller must already have consumed it and left the
    // reader positioned at the value.
    int num = source.ReadInt32();
    com.belvora.net.proto.GPServerBroadcastMessageType broadcastMessageType;
    switch (num)
    {
      case 1:
        broadcastMessageType = com.belvora.net.proto.GPServerBroadcastMessageType.MAINTENANCE;
        break;
      case 2:
        broadcastMessageType = com.belvora.net.proto.GPServerBroadcastMessageType.INFO;
        break;
      case 3:
        broadcastMessageType = com.belvora.net.proto.GPServerBroadcastMessageType.PROBLEM;
        break;
      case 4:
        broadcastMessageType = com.belvora.net.proto.GPServerBroadcastMessageType.FAILURE;
        break;
      case 5:
        broadcastMessageType = com.belvora.net.proto.GPServerBroadcastMessageType.ALLIANCE_CHAT;
        break;
      case 6:
        broadcastMessageType = com.belvora.net.proto.GPServerBroadcastMessageType.GLOBAL_CHAT;
        break;
      case 7:
        broadcastMessageType = com.belvora.net.proto.GPServerBroadcastMessageType.LOOT_ALLIANCE_GIFTS;
        break;
      case 8:
        broadcastMessageType = com.belvora.net.proto.GPServerBroadcastMessageType.BATTLE_LOG;
        break;
      default:
        source.ThrowEnumException(typeof (com.belvora.net.proto.GPServerBroadcastMessageType), num);
        broadcastMessageType = default (com.belvora.net.proto.GPServerBroadcastMessageType);
        break;
    }
    return broadcastMessageType;
  }

  /// <summary>
  /// Same shape as the broadcast type writer: a field 1 header, then SocialNetwork mapped to 1 to
  /// 8, for example FACEBOOK to 3 and KONGREGATE to 8.
  /// </summary>
  private static void Write(com.belvora.net.proto.SocialNetwork instance, ProtoBuf.ProtoWriter dest)
  {
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
    switch (instance)
    {
      case com.belvora.net.proto.SocialNetwork.GOOGLE:
        ProtoWriter.WriteInt32(1, dest);
        break;
      case com.belvora.net.proto.SocialNetwork.NATIVE:
        ProtoWriter.WriteInt32(2, dest);
        break;
      case com.belvora.net.proto.SocialNetwork.FACEBOOK:
        ProtoWriter.WriteInt32(3, dest);
        break;
      case com.belvora.net.proto.SocialNetwork.WECHAT:
        ProtoWriter.WriteInt32(4, dest);
        break;
      case com.belvora.net.proto.SocialNetwork.CORN_DEV:
        ProtoWriter.WriteInt32(5, dest);
        break;
      case com.belvora.net.proto.SocialNetwork.IOS:
        ProtoWriter.WriteInt32(6, dest);
        break;
      case com.belvora.net.proto.SocialNetwork.ANDROID:
        ProtoWriter.WriteInt32(7, dest);
        break;
      case com.belvora.net.proto.SocialNetwork.KONGREGATE:
        ProtoWriter.WriteInt32(8, dest);
        break;
      default:
        ProtoWriter.ThrowEnumException(dest, instance);
        break;
    }
  }

  /// <summary>
  /// Inverse of the table above: 4 reads back as WECHAT and 7 as ANDROID, and the instance argument
  /// is ignored.
  /// </summary>
  private static com.belvora.net.proto.SocialNetwork Read(com.belvora.net.proto.SocialNetwork instance, ProtoBuf.ProtoReader source)
  {
    int num = source.ReadInt32();
    com.belvora.net.proto.SocialNetwork socialNetwork;
    switch (num)
    {
      case 1:
        socialNetwork = com.belvora.net.proto.SocialNetwork.GOOGLE;
        break;
      case 2:
        socialNetwork = com.belvora.net.proto.SocialNetwork.NATIVE;
        break;
      case 3:
        socialNetwork = com.belvora.net.proto.SocialNetwork.FACEBOOK;
        break;
      case 4:
        socialNetwork = com.belvora.net.proto.SocialNetwork.WECHAT;
        break;
      case 5:
        socialNetwork = com.belvora.net.proto.SocialNetwork.CORN_DEV;
        break;
      case 6:
        socialNetwork = com.belvora.net.proto.SocialNetwork.IOS;
        break;
      case 7:
        socialNetwork = com.belvora.net.proto.SocialNetwork.ANDROID;
        break;
      case 8:
        socialNetwork = com.belvora.net.proto.SocialNetwork.KONGREGATE;
        break;
      default:
        // Values such as 0 or 9 are not in the table and go to ThrowEnumException.
        source.ThrowEnumException(typeof (com.belvora.net.proto.SocialNetwork), num);
        socialNetwork = default (com.belvora.net.proto.SocialNetwork);
        break;
    }
    return socialNetwork;
  }

  /// <summary>
  /// Writes a TimeValue as its single timestamp field plus any extension data.
  /// </summary>
  private static void Write(com.belvora.net.proto.TimeValue instance, ProtoBuf.ProtoWriter dest)
  {
    if (instance.GetType() != typeof (com.belvora.net.proto.TimeValue))
      TypeModel.ThrowUnexpectedSubtype(typeof (com.belvora.net.proto.TimeValue), instance.GetType());
    if (instance.timestampSpecified)
    {
      ulong timestamp = instance.timestamp;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      // The ulong is written as an unsigned varint, so small timestamps take few bytes and the
      // largest possible value takes ten.
      ProtoWriter.WriteUInt64(timestamp, dest);
    }
    ProtoWriter.AppendExtensionData((IExtensible) instance, dest);
  }

  /// <summary>
  /// Reads timestamp from field 1 with the same lazy creation and extension handling as the other
  /// message readers.
  /// </summary>
  private static com.belvora.net.proto.TimeValue Read(com.belvora.net.proto.TimeValue instance, ProtoBuf.ProtoReader source)
  {
    int fieldNumber;
    while ((fieldNumber = source.ReadFieldHeader()) > 0)
    {
      switch (fieldNumber)
      {
        case 1:
          if (instance == null)
          {
            com.belvora.net.proto.TimeValue newItem = new com.belvora.net.proto.TimeValue();
            ProtoReader.NoteObject(newItem, source);
            instance = newItem;
          }
          // ReadUInt64 matches the WriteUInt64 in the writer; the flag marks the value as received
          // even when it is 0.
          ulong num = source.ReadUInt64();
          instance.timestamp = num;
          instance.timestampSpecified = true;
          continue;
        default:
          if (instance == null)
          {
            com.belvora.net.proto.TimeValue newItem = new com.belvora.net.proto.TimeValue();
            ProtoReader.NoteObject(newItem, source);
            instance = newItem;
          }
          source.AppendExtensionData((IExtensible) instance);
          continue;
      }
    }
    if (instance == null)
    {
      com.belvora.net.proto.TimeValue newItem = new com.belvora.net.proto.TimeValue();
      ProtoReader.NoteObject(newItem, source);
      instance = newItem;
    }
    return instance;
  }

  /// <summary>
  /// Writes UserInfo's ten known fields, numbered 1 to 10 in ascending order, each guarded by its
  /// Specified flag, and then any extension data.
  /// </summary>
  private static void Write(com.belvora.net.proto.UserInfo instance, ProtoBuf.ProtoWriter dest)
  {
    if (instance.GetType() != typeof (com.belvora.net.proto.UserInfo))
      TypeModel.ThrowUnexpectedSubtype(typeof (com.belvora.net.proto.UserInfo), instance.GetType());
    // Fields 1, 8 and 9 all use the SocialNetwork table, so a given value is written as the same
    // integer in each; GOOGLE becomes 1 everywhere.
    if (instance.socialNetworkSpecified)
    {
      com.belvora.net.proto.SocialNetwork socialNetwork = instance.socialNetwork;
      // The tag byte for field 1 as a varint is 8, followed by the mapped value, so FACEBOOK is
      // written as the two bytes 8 and 3.
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
      switch (socialNetwork)
      {
        case com.belvora.net.proto.SocialNetwork.GOOGLE:
          ProtoWriter.WriteInt32(1, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.NATIVE:
          ProtoWriter.WriteInt32(2, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.FACEBOOK:
          ProtoWriter.WriteInt32(3, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.WECHAT:
          ProtoWriter.WriteInt32(4, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.CORN_DEV:
          ProtoWriter.WriteInt32(5, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.IOS:
          ProtoWriter.WriteInt32(6, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.ANDROID:
          ProtoWriter.WriteInt32(7, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.KONGREGATE:
          ProtoWriter.WriteInt32(8, dest);
          break;
        default:
          ProtoWriter.ThrowEnumException(dest, socialNetwork);
          break;
      }
    }
    // String fields use the length-delimited wire type; for field 2 the tag works out as (2 << 3)
    // | 2 = 18.
    if (instance.authTypeSpecified)
    {
      string authType = instance.authType;
      // A set flag with a null string emits nothing, so the field is absent on the wire rather
      // than sent as an empty string.
      if (authType != null)
      {
        ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
        ProtoWriter.WriteString(authType, dest);
      }
    }
    // Field 3 follows the same string rule, with tag (3 << 3) | 2 = 26.
    if (instance.authDataSpecified)
    {
      string authData = instance.authData;
      if (authData != null)
      {
        ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
        ProtoWriter.WriteString(authData, dest);
      }
    }
    // clientIp as field 4 and trackingIds as field 5 are written as plain strings, with no parsing
    // or checking of their content here.
    if (instance.clientIpSpecified)
    {
      string clientIp = instance.clientIp;
      if (clientIp != null)
      {
        ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
        ProtoWriter.WriteString(clientIp, dest);
      }
    }
    if (instance.trackingIdsSpecified)
    {
      string trackingIds = instance.trackingIds;
      if (trackingIds != null)
      {
        ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
        ProtoWriter.WriteString(trackingIds, dest);
      }
    }
    // clientVersion is written whenever its flag is set, including 0; a negative value goes out as
    // a ten-byte varint, since protobuf int32 varints are sign-extended to 64 bits.
    if (instance.clientVersionSpecified)
    {
      int clientVersion = instance.clientVersion;
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
      ProtoWriter.WriteInt32(clientVersion, dest);
    }
    if (instance.clientTechnologySpecified)
    {
      string clientTechnology = instance.clientTechnology;
      if (clientTechnology != null)
      {
        ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
        ProtoWriter.WriteString(clientTechnology, dest);
      }
    }
    // authPlatform reuses the SocialNetwork table under field 8, whose varint tag is (8 << 3) | 0
    // = 64.
    if (instance.authPlatformSpecified)
    {
      com.belvora.net.proto.SocialNetwork authPlatform = instance.authPlatform;
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
      switch (authPlatform)
      {
        case com.belvora.net.proto.SocialNetwork.GOOGLE:
          ProtoWriter.WriteInt32(1, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.NATIVE:
          ProtoWriter.WriteInt32(2, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.FACEBOOK:
          ProtoWriter.WriteInt32(3, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.WECHAT:
          ProtoWriter.WriteInt32(4, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.CORN_DEV:
          ProtoWriter.WriteInt32(5, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.IOS:
          ProtoWriter.WriteInt32(6, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.ANDROID:
          ProtoWriter.WriteInt32(7, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.KONGREGATE:
          ProtoWriter.WriteInt32(8, dest);
          break;
        default:
          ProtoWriter.ThrowEnumException(dest, authPlatform);
          break;
      }
    }
    // devicePlatform is field 9 with tag 72; an unlisted value reaches ThrowEnumException after
    // the header is written, as with the other enum fields.
    if (instance.devicePlatformSpecified)
    {
      com.belvora.net.proto.SocialNetwork devicePlatform = instance.devicePlatform;
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
      switch (devicePlatform)
      {
        case com.belvora.net.proto.SocialNetwork.GOOGLE:
          ProtoWriter.WriteInt32(1, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.NATIVE:
          ProtoWriter.WriteInt32(2, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.FACEBOOK:
          ProtoWriter.WriteInt32(3, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.WECHAT:
          ProtoWriter.WriteInt32(4, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.CORN_DEV:
          ProtoWriter.WriteInt32(5, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.IOS:
          ProtoWriter.WriteInt32(6, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.ANDROID:
          ProtoWriter.WriteInt32(7, dest);
          break;
        case com.belvora.net.proto.SocialNetwork.KONGREGATE:
          ProtoWriter.WriteInt32(8, dest);
          break;
        default:
          ProtoWriter.ThrowEnumException(dest, devicePlatform);
          break;
      }
    }
    // clientBuildVersion is field 10; its tag is (10 << 3) | 2 = 82, still a single varint byte
    // because it is below 128.
    if (instance.clientBuildVersionSpecified)
    {
      string buildVersion = instance.clientBuildVersion;
      if (buildVersion != null)
      {
        ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
        ProtoWriter.WriteString(buildVersion, dest);
      }
    }
    // Extension data goes last, after field 10, so unknown fields read into this UserInfo are
    // written back after the known ones.
    ProtoWriter.AppendExtensionData((IExtensible) instance, dest);
  }
}
