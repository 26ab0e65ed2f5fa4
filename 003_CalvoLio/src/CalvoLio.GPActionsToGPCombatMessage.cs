/*
 * Serializes a fixed set of game protocol types to and from protobuf-net wire format, as
 * hand-written Write and Read pairs on a partial TypeModel. One pair maps the GPActions enum to
 * fixed numbers 1 to 15. The others handle message classes whose optional fields each carry a
 * matching Specified flag. Each Write rejects any runtime type other than the exact declared one,
 * emits only flagged fields under their field numbers, and finishes by appending extension data.
 * Each Read creates and registers an instance when none is supplied, loops over field headers,
 * assigns known fields and sets their flags, and keeps unknown fields as extension data.
 * GPCombatMessage's Write wraps each present member in a sub-item and hands it to that member
 * type's own Write overload.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using com.belvora.net.proto;
public sealed partial class CalvoLio : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes the enum as field 1 with varint wire type, taking each wire number from an explicit
    /// comparison rather than from the enum's underlying value. For example, attackResult produces
    /// field header 1 followed by the varint 5. Any value not listed reaches ThrowEnumException.
    /// The numbers here must stay identical to those in the matching Read below, or values will not
    /// round-trip.
    /// </summary>
    private static void Write(GPActions value, ProtoBuf.ProtoWriter writer) {
        // The field header is emitted before the value is checked, so the chain below only has to
        // choose the number to write.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        if (value == GPActions.ping)
            ProtoWriter.WriteInt32(1, writer);
        else if (value == GPActions.pong)
            ProtoWriter.WriteInt32(2, writer);
        else if (value == GPActions.createBattleReq)
            ProtoWriter.WriteInt32(3, writer);
        else if (value == GPActions.attackerJoinReq)
            ProtoWriter.WriteInt32(4, writer);
        else if (value == GPActions.attackResult)
            ProtoWriter.WriteInt32(5, writer);
        else if (value == GPActions.endBattle)
            ProtoWriter.WriteInt32(6, writer);
        else if (value == GPActions.createBattleRes)
            ProtoWriter.WriteInt32(7, writer);
        else if (value == GPActions.errorRes)
            ProtoWriter.WriteInt32(8, writer);
        else if (value == GPActions.attackerJoinRes)
            ProtoWriter.WriteInt32(9, writer);
        else if (value == GPActions.attackFailReason)
            ProtoWriter.WriteInt32(10, writer);
        else if (value == GPActions.attackerEnabledProperties)
            ProtoWriter.WriteInt32(11, writer);
        else if (value == GPActions.serverBroadcastMessage)
            ProtoWriter.WriteInt32(12, writer);
        else if (value == GPActions.serverBroadcastError)
            ProtoWriter.WriteInt32(13, writer);
        else if (value == GPActions.createTutorialBattleReq)
            ProtoWriter.WriteInt32(14, writer);
        else if (value == GPActions.gameFlagsStatusRequest)
            ProtoWriter.WriteInt32(15, writer);
        else
            ProtoWriter.ThrowEnumException(writer, value);
    }
    /// <summary>
    /// Inverse of the enum Write: reads one int32 and maps 1 to 15 back to members. For example, 12
    /// becomes serverBroadcastMessage. The incoming value parameter is never used, and any other
    /// number goes to ThrowEnumException. No field header is read here, so the caller must already
    /// have positioned the reader on the value.
    /// </summary>
    private static GPActions Read(GPActions value, ProtoBuf.ProtoReader reader) {
        // Starts as the enum's zero value and keeps it until a matching number assigns a member.
        GPActions result = new GPActions();
        int num = reader.ReadInt32();
        if (num == 1)
            result = GPActions.ping;
        else if (num == 2)
            result = GPActions.pong;
        else if (num == 3)
            result = GPActions.createBattleReq;
        else if (num == 4)
            result = GPActions.attackerJoinReq;
        else if (num == 5)
            result = GPActions.attackResult;
        else if (num == 6)
            result = GPActions.endBattle;
        else if (num == 7)
            result = GPActions.createBattleRes;
        else if (num == 8)
            result = GPActions.errorRes;
        else if (num == 9)
            result = GPActions.attackerJoinRes;
        else if (num == 10)
            result = GPActions.attackFailReason;
        else if (num == 11)
            result = GPActions.attackerEnabledProperties;
        else if (num == 12)
            result = GPActions.serverBroadcastMessage;
        else if (num == 13)
            result = GPActions.serverBroadcastError;
        else if (num == 14)
            result = GPActions.createTutorialBattleReq;
        else if (num == 15)
            result = GPActions.gameFlagsStatusRequest;
        else
            reader.ThrowEnumException(typeof(GPActions), num);
        return result;
    }
    /// <summary>
    /// The exact-type check throws for any subclass, because this writer knows only field 1 and
    /// would drop a subclass's extra data.
    /// </summary>
    private static void Write(GPBaseMessage value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(GPBaseMessage))
            TypeModel.ThrowUnexpectedSubtype(typeof(GPBaseMessage), value.GetType());
        // msg is written only when its flag is set and the string is non-null. A set flag with a
        // null msg therefore writes nothing, and a cleared flag suppresses even a non-empty
        // string.
        if (value.msgSpecified) {
            string text = value.msg;
            if (text != null)
                {
                // Strings use the length-delimited (String) wire type, so the header is followed
                // by a length prefix and then the UTF-8 bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        // Writes back any unknown fields captured by Read into this object's extension data, so
        // fields this model does not know survive a read-then-write round trip.
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Fills the supplied instance, or a new one when value is null. The loop runs until
    /// ReadFieldHeader returns zero or less, which ends the message. Field 1 becomes msg, and every
    /// other field number is kept as extension data.
    /// </summary>
    private static GPBaseMessage Read(GPBaseMessage value, ProtoBuf.ProtoReader reader)
    {
        if (value == null)
        {
            GPBaseMessage created = new com.belvora.net.proto.GPBaseMessage();
            // Registers the new object with the reader before any field is read, so the reader's
            // object tracking refers to this instance.
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field != 1)
            {
                if (value == null)
                {
                    GPBaseMessage created = new com.belvora.net.proto.GPBaseMessage();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                reader.AppendExtensionData(value);
            }
            else
            {
                // The flag is set even if the reader returns null, so msgSpecified records that
                // field 1 was present on the wire, not that msg holds a value. If field 1 appears
                // twice, the later string overwrites the earlier one.
                string text = reader.ReadString();
                if (text != null)
                {
                    GPBaseMessage target = value;
                    target.msg = text;
                }
                value.msgSpecified = true;
                continue;
            }

        return value;
    }
    /// <summary>
    /// Same layout as GPBaseMessage: msg as string field 1, gated on msgSpecified and non-null,
    /// followed by extension data. The exact-type check again throws for subclasses.
    /// </summary>
    private static void Write(GPBaseResponse value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(GPBaseResponse))
            TypeModel.ThrowUnexpectedSubtype(typeof(GPBaseResponse), value.GetType());
        if (value.msgSpecified) {
            string text = value.msg;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Mirrors the GPBaseMessage reader for GPBaseResponse. Field 1 fills msg and sets
    /// msgSpecified, and all other fields go to extension data until the end-of-message header.
    /// </summary>
    private static GPBaseResponse Read(GPBaseResponse value, ProtoBuf.ProtoReader reader)
    {
        if (value == null)
        {
            GPBaseResponse created = new com.belvora.net.proto.GPBaseResponse();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field != 1)
            {
                if (value == null)
                {
                    GPBaseResponse created = new com.belvora.net.proto.GPBaseResponse();
                    ProtoReader.NoteObject(created, reader);
                    value = created;
                }
                reader.AppendExtensionData(value);
            }
            else
            {
                string text = reader.ReadString();
                if (text != null)
                {
                    GPBaseResponse target = value;
                    target.msg = text;
                }
                value.msgSpecified = true;
                continue;
            }

        return value;
    }
    /// <summary>
    /// Writes two optional strings, userId as field 1 and payload as field 2, each only when its
    /// flag is set and the value is non-null. The fields go out in ascending field-number order.
    /// </summary>
    private static void Write(GPCombatBaseResponse value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(GPCombatBaseResponse))
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatBaseResponse), value.GetType());
        if (value.userIdSpecified) {
            string text = value.userId;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.payloadSpecified) {
            string text = value.payload;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Dispatches on the field number through nested checks: 1 fills userId, 2 fills payload, and
    /// anything else becomes extension data. Fields may arrive in any order. A repeated field
    /// overwrites the earlier one, so payload "a" followed by payload "b" leaves "b".
    /// </summary>
    private static GPCombatBaseResponse Read(GPCombatBaseResponse value, ProtoBuf.ProtoReader reader)
    {
        if (value == null)
        {
            GPCombatBaseResponse created = new com.belvora.net.proto.GPCombatBaseResponse();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field != 1)
            {
                if (field != 2)
                {
                    if (value == null)
                    {
                        GPCombatBaseResponse created = new com.belvora.net.proto.GPCombatBaseResponse();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    reader.AppendExtensionData(value);
                }
                else
                {
                    // As in the other readers, payloadSpecified is set whenever field 2 was read,
                    // whether or not the string came back non-null.
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        GPCombatBaseResponse target = value;
                        target.payload = text;
                    }
                    value.payloadSpecified = true;
                    continue;
                }
            }
            else
            {
                string text = reader.ReadString();
                if (text != null)
                {
                    GPCombatBaseResponse target = value;
                    target.userId = text;
                }
                value.userIdSpecified = true;
                continue;
            }

        return value;
    }
    /// <summary>
    /// Writes up to ten fields. battleId is string field 1, mapId and battleToken are varint int32
    /// fields 2 and 3, and p1, p2, h1, h2, f1, f2 and metaVisual are string fields 4 to 10. Each
    /// field is gated on its own Specified flag, and strings are additionally skipped when null.
    /// </summary>
    private static void Write(GPCombatCreateBattleRequest value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(GPCombatCreateBattleRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatCreateBattleRequest), value.GetType());
        if (value.battleIdSpecified) {
            string text = value.battleId;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.mapIdSpecified) {
            // Integer fields have no null case, so a set flag always writes the value, including
            // 0. WriteInt32 with the varint wire type encodes a negative number as a full ten-byte
            // varint under standard protobuf encoding.
            int num = value.mapId;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if (value.battleTokenSpecified) {
            int battleToken = value.battleToken;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(battleToken, writer);
        }
        if (value.p1Specified) {
            string text = value.p1;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.p2Specified) {
            string text = value.p2;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.h1Specified) {
            string text = value.h1;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.h2Specified) {
            string text = value.h2;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.f1Specified) {
            string text = value.f1;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.f2Specified) {
            string text = value.f2;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.metaVisualSpecified) {
            string text = value.metaVisual;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        // Extension data is appended after the known fields 1 to 10 and may hold any other field
        // numbers captured when this object was read.
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads fields until end of message, testing numbers 1 through 10 in a nested chain where each
    /// match assigns its member, sets its flag and continues the loop. Unmatched numbers fall
    /// through to extension data. The string and integer branches must keep the same numbers as the
    /// writer above, so changing one side alone would misassign fields.
    /// </summary>
    private static GPCombatCreateBattleRequest Read(GPCombatCreateBattleRequest value, ProtoBuf.ProtoReader reader)
    {
        if (value == null)
        {
            GPCombatCreateBattleRequest created = new com.belvora.net.proto.GPCombatCreateBattleRequest();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field != 1)
            {
                if (field != 2)
                {
                    if (field != 3)
                    {
                        if (field != 4)
                        {
                            if (field != 5)
                            {
                                if (field != 6)
                                {
                                    if (field != 7)
                                    {
                                        if (field != 8)
                                        {
                                            if (field != 9)
                                            {
                                                if (field != 10)
                                                {
                                                    if (value == null)
                                                    {
                                                        GPCombatCreateBattleRequest created = new com.belvora.net.proto.GPCombatCreateBattleRequest();
                                                        ProtoReader.NoteObject(created, reader);
                                                        value = created;
                                                    }
                                                    reader.AppendExtensionData(value);
                                                }
                                                else
                                                {
                                                    string text = reader.ReadString();
                                                    if (text != null)
                                                    {
                                                        GPCombatCreateBattleRequest target = value;
                                                        target.metaVisual = text;
                                                    }
                                                    value.metaVisualSpecified = true;
                                                    continue;
                                                }
                                            }
                                            else
                                            {
                                                string text = reader.ReadString();
                                                if (text != null)
                                                {
                                                    GPCombatCreateBattleRequest target = value;
                                                    target.f2 = text;
                                                }
                                                value.f2Specified = true;
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            string text = reader.ReadString();
                                            if (text != null)
                                            {
                                                GPCombatCreateBattleRequest target = value;
                                                target.f1 = text;
                                            }
                                            value.f1Specified = true;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        string text = reader.ReadString();
                                        if (text != null)
                                        {
                                            GPCombatCreateBattleRequest target = value;
                                            target.h2 = text;
                                        }
                                        value.h2Specified = true;
                                        continue;
                                    }
                                }
                                else
                                {
                                    string text = reader.ReadString();
                                    if (text != null)
                                    {
                                        GPCombatCreateBattleRequest target = value;
                                        target.h1 = text;
                                    }
                                    value.h1Specified = true;
                                    continue;
                                }
                            }
                            else
                            {
                                string text = reader.ReadString();
                                if (text != null)
                                {
                                    GPCombatCreateBattleRequest target = value;
                                    target.p2 = text;
                                }
                                value.p2Specified = true;
                                continue;
                            }
                        }
                        else
                        {
                            string text = reader.ReadString();
                            if (text != null)
                            {
                                GPCombatCreateBattleRequest target = value;
                                target.p1 = text;
                            }
                            value.p1Specified = true;
                            continue;
                        }
                    }
                    else
                    {
                        // Integer fields are assigned directly with no null check, and the flag is
                        // set so a later Write emits the value even when it is 0.
                        int num2 = reader.ReadInt32();
                        value.battleToken = num2;
                        value.battleTokenSpecified = true;
                        continue;
                    }
                }
                else
                {
                    // Field 2 is read as int32 into mapId. Its number here differs from mapId's
                    // number in the tutorial request below, because field numbers belong to each
                    // message type separately.
                    int num2 = reader.ReadInt32();
                    value.mapId = num2;
                    value.mapIdSpecified = true;
                    continue;
                }
            }
            else
            {
                string text = reader.ReadString();
                if (text != null)
                {
                    GPCombatCreateBattleRequest target = value;
                    target.battleId = text;
                }
                value.battleIdSpecified = true;
                continue;
            }

        return value;
    }
    /// <summary>
    /// Field numbers are not contiguous: battleId is 1, p1 is 4, tutorialIdx is 5 and mapId is 6.
    /// Numbers 2 and 3 have no member in this writer, so if they arrive on the wire they end up
    /// only as extension data.
    /// </summary>
    private static void Write(GPCombatCreateTutorialBattleRequest value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(GPCombatCreateTutorialBattleRequest))
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatCreateTutorialBattleRequest), value.GetType());
        if (value.battleIdSpecified) {
            string text = value.battleId;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.p1Specified) {
            string text = value.p1;
            if (text != null)
                {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(text, writer);
            }
        }
        if (value.tutorialIdxSpecified) {
            int num = value.tutorialIdx;
            // tutorialIdx and mapId are written whenever their flags are set, with 0 as a valid
            // value.
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        if (value.mapIdSpecified) {
            int num = value.mapId;
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num, writer);
        }
        // Unknown fields captured by the reader, including any 2 or 3, are re-emitted here after
        // the known fields.
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Tests field numbers 1, 4, 5 and 6 in turn. Matches fill battleId, p1, tutorialIdx or mapId
    /// and set their flags, and every other number is stored as extension data until the
    /// end-of-message header.
    /// </summary>
    private static GPCombatCreateTutorialBattleRequest Read(GPCombatCreateTutorialBattleRequest value, ProtoBuf.ProtoReader reader)
    {
        if (value == null)
        {
            GPCombatCreateTutorialBattleRequest created = new com.belvora.net.proto.GPCombatCreateTutorialBattleRequest();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            if (field != 1)
            {
                if (field != 4)
                {
                    if (field != 5)
                    {
                        if (field != 6)
                        {
                            if (value == null)
                            {
                                GPCombatCreateTutorialBattleRequest created = new com.belvora.net.proto.GPCombatCreateTutorialBattleRequest();
                                ProtoReader.NoteObject(created, reader);
                                value = created;
                            }
                            reader.AppendExtensionData(value);
                        }
                        else
                        {
                            // Field 6 holds mapId for this type. The int32 is stored and
                            // mapIdSpecified is set so the value is written back even when it is
                            // 0.
                            int num = reader.ReadInt32();
                            value.mapId = num;
                            value.mapIdSpecified = true;
                            continue;
                        }
                    }
                    else
                    {
                        int num = reader.ReadInt32();
                        value.tutorialIdx = num;
                        value.tutorialIdxSpecified = true;
                        continue;
                    }
                }
                else
                {
                    string text = reader.ReadString();
                    if (text != null)
                    {
                        GPCombatCreateTutorialBattleRequest target = value;
                        target.p1 = text;
                    }
                    value.p1Specified = true;
                    continue;
                }
            }
            else
            {
                string text = reader.ReadString();
                if (text != null)
                {
                    GPCombatCreateTutorialBattleRequest target = value;
                    target.battleId = text;
                }
                value.battleIdSpecified = true;
                continue;
            }

        return value;
    }
    /// <summary>
    /// Writes each non-null member as a nested, length-delimited sub-message. The field numbers are
    /// 1 to 10, then 15 for testConnection. There are no Specified flags here, so presence means
    /// non-null, and every member that is set is written, not just one. The members go out in
    /// ascending field-number order, each through the Write overload for its own type.
    /// </summary>
    private static void Write(GPCombatMessage value, ProtoBuf.ProtoWriter writer) {
        if (value.GetType() != typeof(GPCombatMessage))
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatMessage), value.GetType());
        GPCombatPing ping = value.ping;
        if (ping != null)
            {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem and EndSubItem must be called as a pair with the same token, with the
            // nested Write in between. The token lets the writer finish the length prefix for the
            // bytes written inside.
            SubItemToken token = ProtoWriter.StartSubItem(ping, writer);
            // The compile-time type of ping selects the GPCombatPing overload. Changing the
            // local's type would route the call to a different Write.
            Write(ping, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPCombatPong pong = value.pong;
        if (pong != null)
            {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(pong, writer);
            Write(pong, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPCombatRequest combatRequest = value.combatRequest;
        if (combatRequest != null)
            {
            // combatRequest is written as field 3 using the same sub-item pattern, so its bytes
            // are enclosed in a length prefix under that header.
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(combatRequest, writer);
            Write(combatRequest, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPCombatSectorResponse sectorResponse = value.sectorResponse;
        if (sectorResponse != null)
            {
            // sectorResponse is written as nested field 4 through its own type's Write overload.
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(sectorResponse, writer);
            Write(sectorResponse, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPCombatBaseResponse baseResponse = value.baseResponse;
        if (baseResponse != null)
            {
            // baseResponse goes out as field 4's neighbour, field 5, through the
            // GPCombatBaseResponse writer above, which again rejects any subclass of that type.
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(baseResponse, writer);
            Write(baseResponse, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPCombatCreateBattleRequest createBattleRequest = value.createBattleRequest;
        if (createBattleRequest != null)
            {
            // createBattleRequest is nested as field 6 using the ten-field writer above.
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(createBattleRequest, writer);
            Write(createBattleRequest, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPServerBroadcastMessage serverBroadcastMessage = value.serverBroadcastMessage;
        if (serverBroadcastMessage != null)
        {
            // serverBroadcastMessage is written as field 7 with the same start, write and end
            // sequence.
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(serverBroadcastMessage, writer);
            Write(serverBroadcastMessage, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPCombatCreateTutorialBattleRequest createTutorialBattleRequest = value.createTutorialBattleRequest;
        if (createTutorialBattleRequest != null)
            {
            // createTutorialBattleRequest is nested as field 8 through the tutorial writer above,
            // whose own field numbers are independent of this outer numbering.
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(createTutorialBattleRequest, writer);
            Write(createTutorialBattleRequest, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPGetGameFlagsStatusRequest getGameFlagsStatusRequest = value.getGameFlagsStatusRequest;
        if (getGameFlagsStatusRequest != null)
            {
            // getGameFlagsStatusRequest is written as field 9.
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(getGameFlagsStatusRequest, writer);
            Write(getGameFlagsStatusRequest, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPGameFlagsStatusResponse gameFlagsStatusResponse = value.gameFlagsStatusResponse;
        if (gameFlagsStatusResponse != null)
            {
            // gameFlagsStatusResponse is written as field 10, the last of the contiguous numbers.
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(gameFlagsStatusResponse, writer);
            Write(gameFlagsStatusResponse, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        GPCombatTestConnection testConnection = value.testConnection;
        if (testConnection != null)
        {
            // testConnection uses field 15, so numbers 11 to 14 are not written by this method.
            ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(testConnection, writer);
            Write(testConnection, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Extension data is appended last, after every nested member, so unknown outer fields
        // captured on read are written back after the known ones.
        ProtoWriter.AppendExtensionData(value, writer);
    }
}
