/*
 * Serializes and deserializes a group of protobuf messages with protobuf-net's low-level
 * ProtoReader and ProtoWriter, as static overloads on a partial TypeModel subclass. Each Write
 * overload first rejects any object whose runtime type is not exactly the declared type. It then
 * emits each known field in ascending field-number order, but only when its Specified flag is set
 * and, for strings, the value is non-null, and finishes by appending any stored extension data.
 * Each Read overload loops over field headers until the current message ends. It creates the
 * target instance on the first header or at the end if none was passed, stores each value together
 * with its Specified flag, and keeps unknown fields as extension data. GPPlayerBroadcastMessage
 * nests GPPlayerBroadcastLocalisedMessage items by calling that type's overloads between paired
 * sub-item calls.
 */
using System;
using System.Collections.Generic;
using com.belvora.net.proto;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CalvoLio : TypeModel
{
    /// <summary>
    /// Decodes up to four known fields (requestId, error, version, info) into obj, or into a new
    /// instance when obj is null. When obj is passed in, this merges: fields absent from the stream
    /// keep their current values and flags.
    /// </summary>
    private static GPGameFlagsStatusResponse Read(GPGameFlagsStatusResponse obj, ProtoReader reader)
    {
        // ReadFieldHeader returns 0 when the current message or sub-item has no more fields, which
        // ends the loop. A field number that appears twice is handled twice, so for these scalar
        // fields the last occurrence wins.
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        // The instance is created lazily, inside every case, because obj may still
                        // be null when the first header arrives. The new instance is passed to
                        // NoteObject before the value is read.
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGameFlagsStatusResponse();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        // A null string leaves any previous requestId untouched, but the flag on
                        // the next line is still set, so a present-but-null read marks the field
                        // as specified.
                        if (text != null)
                        {
                            obj.requestId = text;
                        }
                        obj.requestIdSpecified = true;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGameFlagsStatusResponse();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        // A protobuf bool travels as a varint, so 0 reads as false and any
                        // non-zero value reads as true. errorSpecified is set even when the value
                        // is false, which is how false is told apart from "not sent".
                        bool item = reader.ReadBoolean();
                        obj.error = item;
                        obj.errorSpecified = true;
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGameFlagsStatusResponse();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        // The version is read as a varint int32 and overwrites any earlier value.
                        int num = reader.ReadInt32();
                        obj.version = num;
                        obj.versionSpecified = true;
                        break;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGameFlagsStatusResponse();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            obj.info = text2;
                        }
                        obj.infoSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGameFlagsStatusResponse();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        // Any field number other than 1–4, for example a field 5 added by a newer
                        // sender, is kept in the object's extension data rather than dropped. The
                        // matching Write overloads replay such data through
                        // ProtoWriter.AppendExtensionData, so unknown fields survive a read/write
                        // round trip.
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        // An empty payload never enters the loop, so a fresh instance is created here. This method
        // sets none of its Specified flags in that case.
        if (obj == null)
        {
            object obj2 = obj = new GPGameFlagsStatusResponse();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Encodes a ping as at most one varint field (1, time) plus any extension data.
    /// </summary>
    private static void Write(GPGatewayPing obj, ProtoWriter writer)
    {
        // Only the exact GPGatewayPing type is accepted. A subclass instance makes
        // ThrowUnexpectedSubtype throw before anything is written, because this layout knows
        // nothing of a subtype's extra members.
        if ((object)obj.GetType() != typeof(GPGatewayPing))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPGatewayPing), obj.GetType());
        }
        // The flag, not the value, decides whether the field goes out. With timeSpecified true and
        // time 0 the bytes 0x08 0x00 are written, while with the flag false nothing is written
        // even if time is non-zero.
        if (obj.timeSpecified)
        {
            long time = obj.time;
            // For field 1 with varint wire type the header byte is (1 << 3) | 0 = 0x08. A time of
            // 300 then follows as the varint bytes 0xAC 0x02.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(time, writer);
        }
        // Extension data is appended after the known field, so unknown fields read earlier are
        // re-emitted after field 1.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a ping. Only field 1 is known, and everything else goes to extension data.
    /// </summary>
    private static GPGatewayPing Read(GPGatewayPing obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGatewayPing();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        // The time is read as a varint int64. A repeated field 1 overwrites the
                        // earlier value.
                        long num = reader.ReadInt64();
                        obj.time = num;
                        obj.timeSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGatewayPing();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPGatewayPing();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Uses the same layout as the ping writer: a single varint int64 at field 1, gated by
    /// timeSpecified, then extension data. Bytes written for one type therefore decode
    /// field-for-field as the other.
    /// </summary>
    private static void Write(GPGatewayPong obj, ProtoWriter writer)
    {
        // Rejects subclasses, as the other writers do, so only an exact GPGatewayPong is encoded.
        if ((object)obj.GetType() != typeof(GPGatewayPong))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPGatewayPong), obj.GetType());
        }
        if (obj.timeSpecified)
        {
            long time = obj.time;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(time, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a pong the same way the ping reader does, with field 1 as int64 time and all other
    /// fields kept as extension data.
    /// </summary>
    private static GPGatewayPong Read(GPGatewayPong obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGatewayPong();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        long num = reader.ReadInt64();
                        obj.time = num;
                        obj.timeSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGatewayPong();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPGatewayPong();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Encodes the request as an optional length-delimited string at field 1 plus extension data.
    /// </summary>
    private static void Write(GPGetGameFlagsStatusRequest obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPGetGameFlagsStatusRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPGetGameFlagsStatusRequest), obj.GetType());
        }
        // Both conditions must hold. A request with requestIdSpecified true but requestId null
        // writes no field 1, so a reader of those bytes leaves requestIdSpecified unset.
        if (obj.requestIdSpecified)
        {
            string requestId = obj.requestId;
            if (requestId != null)
            {
                // WireType.String is protobuf's length-delimited type. The header byte for field 1
                // is (1 << 3) | 2 = 0x0A, followed by the UTF-8 byte length and the bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(requestId, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes the request. If a field 1 appears more than once, the last non-null string wins.
    /// </summary>
    private static GPGetGameFlagsStatusRequest Read(GPGetGameFlagsStatusRequest obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGetGameFlagsStatusRequest();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.requestId = text;
                        }
                        obj.requestIdSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPGetGameFlagsStatusRequest();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPGetGameFlagsStatusRequest();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Encodes clientVersion as varint field 1 and clientTechnology as string field 2, each
    /// optional, then extension data.
    /// </summary>
    private static void Write(GPHelloWorld obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPHelloWorld))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPHelloWorld), obj.GetType());
        }
        if (obj.clientVersionSpecified)
        {
            int clientVersion = obj.clientVersion;
            // The header byte is 0x08. Under the protobuf varint rules a negative clientVersion is
            // sign-extended and takes ten bytes, whereas small non-negative values such as 5 take
            // one.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(clientVersion, writer);
        }
        if (obj.clientTechnologySpecified)
        {
            string clientTechnology = obj.clientTechnology;
            if (clientTechnology != null)
            {
                // The header for field 2, length-delimited, is (2 << 3) | 2 = 0x12.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(clientTechnology, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes the hello message. Fields may arrive in either order, because each case sets only
    /// its own value and flag.
    /// </summary>
    private static GPHelloWorld Read(GPHelloWorld obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHelloWorld();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        // The varint is read back as int32, which restores negative versions
                        // written by the ten-byte encoding.
                        int num = reader.ReadInt32();
                        obj.clientVersion = num;
                        obj.clientVersionSpecified = true;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHelloWorld();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.clientTechnology = text;
                        }
                        obj.clientTechnologySpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHelloWorld();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPHelloWorld();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes up to three optional string fields (taskType = 1, taskInstanceId = 2, msg = 3),
    /// always in that ascending order, then extension data.
    /// </summary>
    private static void Write(GPHydraMessage obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPHydraMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPHydraMessage), obj.GetType());
        }
        if (obj.taskTypeSpecified)
        {
            string taskType = obj.taskType;
            if (taskType != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(taskType, writer);
            }
        }
        if (obj.taskInstanceIdSpecified)
        {
            string taskInstanceId = obj.taskInstanceId;
            if (taskInstanceId != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(taskInstanceId, writer);
            }
        }
        if (obj.msgSpecified)
        {
            string msg = obj.msg;
            if (msg != null)
            {
                // The header for field 3, length-delimited, is (3 << 3) | 2 = 0x1A. A null msg is
                // skipped even when msgSpecified is true.
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(msg, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes the three string fields independently. A message carrying only field 3 leaves
    /// taskType and taskInstanceId with their Specified flags untouched.
    /// </summary>
    private static GPHydraMessage Read(GPHydraMessage obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHydraMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text3 = reader.ReadString();
                        if (text3 != null)
                        {
                            obj.taskType = text3;
                        }
                        obj.taskTypeSpecified = true;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHydraMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            obj.taskInstanceId = text2;
                        }
                        obj.taskInstanceIdSpecified = true;
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHydraMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.msg = text;
                        }
                        obj.msgSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHydraMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPHydraMessage();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Encodes the response as a single optional string at field 1 plus extension data.
    /// </summary>
    private static void Write(GPHydraResponse obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPHydraResponse))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPHydraResponse), obj.GetType());
        }
        if (obj.msgSpecified)
        {
            string msg = obj.msg;
            if (msg != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(msg, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes the response. Field 1 goes to msg, and anything else is kept as extension data.
    /// </summary>
    private static GPHydraResponse Read(GPHydraResponse obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHydraResponse();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.msg = text;
                        }
                        obj.msgSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPHydraResponse();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPHydraResponse();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Encodes tag as field 1 and data as field 2, both length-delimited strings, each written only
    /// when flagged and non-null.
    /// </summary>
    private static void Write(GPLogGenericEventMessage obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPLogGenericEventMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPLogGenericEventMessage), obj.GetType());
        }
        if (obj.tagSpecified)
        {
            string tag = obj.tag;
            if (tag != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(tag, writer);
            }
        }
        if (obj.dataSpecified)
        {
            string data = obj.data;
            if (data != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(data, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes tag and data. An empty string is a valid value and sets its flag like any other.
    /// </summary>
    private static GPLogGenericEventMessage Read(GPLogGenericEventMessage obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPLogGenericEventMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            obj.tag = text2;
                        }
                        obj.tagSpecified = true;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPLogGenericEventMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.data = text;
                        }
                        obj.dataSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPLogGenericEventMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPLogGenericEventMessage();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Encodes a localised entry as lang (field 1) and text (field 2). GPPlayerBroadcastMessage's
    /// writer also calls this for each element of its localisation list, inside a sub-item.
    /// </summary>
    private static void Write(GPPlayerBroadcastLocalisedMessage obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPPlayerBroadcastLocalisedMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPPlayerBroadcastLocalisedMessage), obj.GetType());
        }
        if (obj.langSpecified)
        {
            string lang = obj.lang;
            if (lang != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(lang, writer);
            }
        }
        if (obj.textSpecified)
        {
            string text = obj.text;
            if (text != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a localised entry. When GPPlayerBroadcastMessage's reader calls it, obj is null, so
    /// each list element becomes a new instance created at its first field or at the end of the
    /// loop.
    /// </summary>
    private static GPPlayerBroadcastLocalisedMessage Read(GPPlayerBroadcastLocalisedMessage obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPPlayerBroadcastLocalisedMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            obj.lang = text2;
                        }
                        obj.langSpecified = true;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPPlayerBroadcastLocalisedMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.text = text;
                        }
                        obj.textSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPPlayerBroadcastLocalisedMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPPlayerBroadcastLocalisedMessage();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Encodes the broadcast: an optional varint type (1), optional strings text (2) and
    /// scheduledDateTime (3), then one nested sub-message per localisation entry (4), then
    /// extension data.
    /// </summary>
    private static void Write(GPPlayerBroadcastMessage obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPPlayerBroadcastMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPPlayerBroadcastMessage), obj.GetType());
        }
        if (obj.typeSpecified)
        {
            // The type goes out as a plain int32 varint with header byte 0x08 whenever
            // typeSpecified is set, including when it is 0.
            int type = obj.type;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        if (obj.textSpecified)
        {
            string text = obj.text;
            if (text != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (obj.scheduledDateTimeSpecified)
        {
            // scheduledDateTime is carried as an opaque string with header byte 0x1A. No date
            // parsing or formatting happens here.
            string scheduledDateTime = obj.scheduledDateTime;
            if (scheduledDateTime != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(scheduledDateTime, writer);
            }
        }
        // The localisation list has no Specified flag. A null list and an empty list both write
        // nothing for field 4.
        List<GPPlayerBroadcastLocalisedMessage> localisation = obj.localisation;
        if (localisation != null)
        {
            List<GPPlayerBroadcastLocalisedMessage> list = localisation;
            // Each element is written as its own field-4 entry, the unpacked repeated form. A list
            // of three produces three separate 0x22-headed length-delimited records, in list
            // order.
            foreach (GPPlayerBroadcastLocalisedMessage item in list)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                // StartSubItem opens a length-prefixed nested message, and the token must be
                // handed back to EndSubItem after the nested Write so the prefix is completed.
                // Skipping or reordering these calls would corrupt the framing of everything that
                // follows.
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                // Resolves to the GPPlayerBroadcastLocalisedMessage overload, which applies its
                // own exact-type check to each element.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes the broadcast message. Scalars and strings behave as in the other readers, and field
    /// 4 is collected as a run of nested localised messages.
    /// </summary>
    private static GPPlayerBroadcastMessage Read(GPPlayerBroadcastMessage obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPPlayerBroadcastMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        int num = reader.ReadInt32();
                        obj.type = num;
                        obj.typeSpecified = true;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPPlayerBroadcastMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text2 = reader.ReadString();
                        if (text2 != null)
                        {
                            obj.text = text2;
                        }
                        obj.textSpecified = true;
                        break;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPPlayerBroadcastMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.scheduledDateTime = text;
                        }
                        obj.scheduledDateTimeSpecified = true;
                        break;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            object obj4 = obj = new GPPlayerBroadcastMessage();
                            ProtoReader.NoteObject(obj4, reader);
                        }
                        // list is the instance's existing localisation when there is one,
                        // otherwise a new list. With an existing list, decoded elements are added
                        // after the ones already present.
                        List<GPPlayerBroadcastLocalisedMessage> list = obj.localisation ?? new List<GPPlayerBroadcastLocalisedMessage>();
                        // The current field number, 4 here, is captured so the loop below
                        // continues only while the next header is also field 4.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<GPPlayerBroadcastLocalisedMessage> list2 = list;
                            // StartSubItem confines the reader to this element's length prefix, so
                            // the nested Read's ReadFieldHeader returns 0 at the element's end.
                            // EndSubItem then returns the reader to the outer message.
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            GPPlayerBroadcastLocalisedMessage item = Read((GPPlayerBroadcastLocalisedMessage)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            list2.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPPlayerBroadcastMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPPlayerBroadcastMessage();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Encodes mapId as varint field 1 and msg as string field 2, each optional, then extension
    /// data.
    /// </summary>
    private static void Write(GPSectorMessage obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPSectorMessage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPSectorMessage), obj.GetType());
        }
        if (obj.mapIdSpecified)
        {
            int mapId = obj.mapId;
            // The header byte for mapId is 0x08. A mapId of 1 encodes as 0x08 0x01.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(mapId, writer);
        }
        if (obj.msgSpecified)
        {
            string msg = obj.msg;
            if (msg != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(msg, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a sector message. mapId and msg are set independently, so either can be present
    /// without the other.
    /// </summary>
    private static GPSectorMessage Read(GPSectorMessage obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
            switch (reader.FieldNumber)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPSectorMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        // mapId is read as int32. A repeated field 1 leaves only the last value.
                        int num = reader.ReadInt32();
                        obj.mapId = num;
                        obj.mapIdSpecified = true;
                        break;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPSectorMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            obj.msg = text;
                        }
                        obj.msgSpecified = true;
                        break;
                    }
                default:
                    {
                        if (obj == null)
                        {
                            object obj2 = obj = new GPSectorMessage();
                            ProtoReader.NoteObject(obj2, reader);
                        }
                        reader.AppendExtensionData(obj);
                        break;
                    }
            }
        }
        if (obj == null)
        {
            object obj2 = obj = new GPSectorMessage();
            ProtoReader.NoteObject(obj2, reader);
        }
        return obj;
    }

    /// <summary>
    /// Uses the same field layout as GPSectorMessage (mapId = 1 varint, msg = 2 string), so the
    /// byte output for equal values is identical apart from any extension data.
    /// </summary>
    private static void Write(GPSectorResponse obj, ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(GPSectorResponse))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPSectorResponse), obj.GetType());
        }
        // The mapId is written whenever its flag is set, including the value 0 (bytes 0x08 0x00).
        if (obj.mapIdSpecified)
        {
            int mapId = obj.mapId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(mapId, writer);
        }
        if (obj.msgSpecified)
        {
            string msg = obj.msg;
            if (msg != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(msg, writer);
            }
        }
        // Any extension data collected on an earlier read is appended after fields 1 and 2.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
