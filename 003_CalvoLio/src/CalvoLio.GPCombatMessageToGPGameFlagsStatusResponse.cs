/*
 * Serializes and deserializes a set of combat and framework-API protocol-buffer messages with
 * protobuf-net's ProtoReader and ProtoWriter, using one static Read and one static Write overload
 * per message type. Each Read loops over field headers, matches known field numbers, stores the
 * value and sets its matching Specified flag, and keeps any unrecognised field as extension data
 * on the object. GPCombatMessage's Read acts as an envelope: each known field holds a nested
 * message, which it hands to that type's Read inside a StartSubItem/EndSubItem pair. Each Write
 * first rejects any runtime subtype, then emits only fields whose Specified flag is set (and, for
 * strings, whose value is non-null), and ends by re-emitting the stored extension data.
 */
using System.Collections.Generic;
using com.belvora.net.proto;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CalvoLio : TypeModel {
    /// <summary>
    /// Reads an envelope whose fields 1–10 and 15 are each a nested message. ReadFieldHeader
    /// returns 0 at the end of the current message or sub-item, which ends the loop. A non-null obj
    /// passed in is merged into rather than replaced, so fields absent from the input keep their
    /// existing values. Numbers 11–14 and anything above 15 take the fallback branch at the bottom
    /// of the loop.
    /// </summary>
    private static GPCombatMessage Read(GPCombatMessage obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            SubItemToken token4;
            if (num == 1) {
                // The envelope is created only once a field actually arrives. NoteObject registers
                // the new instance with the reader before any child is read.
                if (obj == null) {
                    GPCombatMessage message2;
                    ProtoReader.NoteObject(message2 = new GPCombatMessage(), reader);
                    obj = message2;
                }
                // The current ping is passed to the nested Read, so a second field 1 in the same
                // input merges into the first one instead of starting a fresh object.
                GPCombatPing ping2 = obj.ping;
                // StartSubItem limits reading to the nested message's length, and the token must
                // go back to EndSubItem in the same order. Skipping EndSubItem would leave the
                // reader positioned inside the child, and the outer loop would misread the
                // remaining headers.
                token4 = ProtoReader.StartSubItem(reader);
                ping2 = Read(ping2, reader);
                ProtoReader.EndSubItem(token4, reader);
                // The field is overwritten only by a non-null result. The shown Read overloads
                // always end by creating an instance, so for them this assignment always runs.
                if (ping2 != null) {
                    obj.ping = ping2;
                }
                continue;
            }
            if (num == 2) {
                if (obj == null) {
                    GPCombatMessage message3;
                    ProtoReader.NoteObject(message3 = new GPCombatMessage(), reader);
                    obj = message3;
                }
                // Same pattern as field 1: pass in the current value, read it as a bounded
                // sub-item, and store the result.
                GPCombatPong pong2 = obj.pong;
                token4 = ProtoReader.StartSubItem(reader);
                pong2 = Read(pong2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (pong2 != null) {
                    obj.pong = pong2;
                }
                continue;
            }
            if (num == 3) {
                if (obj == null) {
                    GPCombatMessage message4;
                    ProtoReader.NoteObject(message4 = new GPCombatMessage(), reader);
                    obj = message4;
                }
                // The request keeps its battleId and payload strings across merges, because
                // GPCombatRequest's Read only assigns the fields it encounters.
                GPCombatRequest combatRequest2 = obj.combatRequest;
                token4 = ProtoReader.StartSubItem(reader);
                combatRequest2 = Read(combatRequest2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (combatRequest2 != null) {
                    obj.combatRequest = combatRequest2;
                }
                continue;
            }
            if (num == 4) {
                if (obj == null) {
                    GPCombatMessage message5;
                    ProtoReader.NoteObject(message5 = new GPCombatMessage(), reader);
                    obj = message5;
                }
                // A sector response nested here is read by the overload that handles mapId and
                // payload.
                GPCombatSectorResponse sectorResponse2 = obj.sectorResponse;
                token4 = ProtoReader.StartSubItem(reader);
                sectorResponse2 = Read(sectorResponse2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (sectorResponse2 != null) {
                    obj.sectorResponse = sectorResponse2;
                }
                continue;
            }
            if (num == 5) {
                if (obj == null) {
                    GPCombatMessage message6;
                    ProtoReader.NoteObject(message6 = new GPCombatMessage(), reader);
                    obj = message6;
                }
                GPCombatBaseResponse baseResponse2 = obj.baseResponse;
                token4 = ProtoReader.StartSubItem(reader);
                baseResponse2 = Read(baseResponse2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (baseResponse2 != null) {
                    obj.baseResponse = baseResponse2;
                }
                continue;
            }
            if (num == 6) {
                if (obj == null) {
                    GPCombatMessage message7;
                    ProtoReader.NoteObject(message7 = new GPCombatMessage(), reader);
                    obj = message7;
                }
                // Tutorial and normal battle creation use separate field numbers (6 and 8), so
                // both can be present in one envelope. Nothing here makes them exclusive.
                GPCombatCreateBattleRequest createBattleRequest2 = obj.createBattleRequest;
                token4 = ProtoReader.StartSubItem(reader);
                createBattleRequest2 = Read(createBattleRequest2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (createBattleRequest2 != null) {
                    obj.createBattleRequest = createBattleRequest2;
                }
                continue;
            }
            if (num == 7) {
                if (obj == null) {
                    GPCombatMessage message8;
                    ProtoReader.NoteObject(message8 = new GPCombatMessage(), reader);
                    obj = message8;
                }
                GPServerBroadcastMessage serverBroadcastMessage2 = obj.serverBroadcastMessage;
                token4 = ProtoReader.StartSubItem(reader);
                serverBroadcastMessage2 = Read(serverBroadcastMessage2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (serverBroadcastMessage2 != null) {
                    obj.serverBroadcastMessage = serverBroadcastMessage2;
                }
                continue;
            }
            if (num == 8) {
                if (obj == null) {
                    GPCombatMessage message9;
                    ProtoReader.NoteObject(message9 = new GPCombatMessage(), reader);
                    obj = message9;
                }
                GPCombatCreateTutorialBattleRequest createTutorialBattleRequest2 = obj.createTutorialBattleRequest;
                token4 = ProtoReader.StartSubItem(reader);
                createTutorialBattleRequest2 = Read(createTutorialBattleRequest2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (createTutorialBattleRequest2 != null) {
                    obj.createTutorialBattleRequest = createTutorialBattleRequest2;
                }
                continue;
            }
            if (num == 9) {
                if (obj == null) {
                    GPCombatMessage message10;
                    ProtoReader.NoteObject(message10 = new GPCombatMessage(), reader);
                    obj = message10;
                }
                // Field 9 carries the request and field 10 carries the matching
                // GPGameFlagsStatusResponse, whose Write appears at the end of this file.
                GPGetGameFlagsStatusRequest getGameFlagsStatusRequest2 = obj.getGameFlagsStatusRequest;
                token4 = ProtoReader.StartSubItem(reader);
                getGameFlagsStatusRequest2 = Read(getGameFlagsStatusRequest2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (getGameFlagsStatusRequest2 != null) {
                    obj.getGameFlagsStatusRequest = getGameFlagsStatusRequest2;
                }
                continue;
            }
            if (num == 10) {
                if (obj == null) {
                    GPCombatMessage message11;
                    ProtoReader.NoteObject(message11 = new GPCombatMessage(), reader);
                    obj = message11;
                }
                GPGameFlagsStatusResponse gameFlagsStatusResponse2 = obj.gameFlagsStatusResponse;
                token4 = ProtoReader.StartSubItem(reader);
                gameFlagsStatusResponse2 = Read(gameFlagsStatusResponse2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (gameFlagsStatusResponse2 != null) {
                    obj.gameFlagsStatusResponse = gameFlagsStatusResponse2;
                }
                continue;
            }
            // The field numbering jumps from 10 to 15. A test-connection message nested here
            // carries only a startTestBattleId.
            if (num == 15) {
                if (obj == null) {
                    GPCombatMessage message12;
                    ProtoReader.NoteObject(message12 = new GPCombatMessage(), reader);
                    obj = message12;
                }
                GPCombatTestConnection testConnection2 = obj.testConnection;
                token4 = ProtoReader.StartSubItem(reader);
                testConnection2 = Read(testConnection2, reader);
                ProtoReader.EndSubItem(token4, reader);
                if (testConnection2 != null) {
                    obj.testConnection = testConnection2;
                }
                continue;
            }
            // An unmatched field still forces the envelope into existence, so the raw bytes have
            // an object to attach to. AppendExtensionData stores the field so a later Write can
            // emit it unchanged.
            if (obj == null) {
                GPCombatMessage message13;
                ProtoReader.NoteObject(message13 = new GPCombatMessage(), reader);
                obj = message13;
            }
            reader.AppendExtensionData(obj);
        }
        // Input with no fields at all, such as a zero-length sub-item, still yields a registered,
        // empty envelope, so callers never receive null.
        if (obj == null) {
            GPCombatMessage message = new GPCombatMessage();
            ProtoReader.NoteObject(message, reader);
            obj = message;
        }
        return obj;
    }

    /// <summary>
    /// The exact-type check makes a derived instance throw instead of being written with only this
    /// base layout.
    /// </summary>
    private static void Write(GPCombatPing obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(GPCombatPing)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatPing), obj.GetType());
        }
        // The flag, not the value, decides output. Example: tm = 0 with tmSpecified = true writes
        // key byte 0x08 (field 1 << 3 | varint wire type 0) followed by 0x00. With the flag false,
        // nothing is written even if tm is nonzero.
        if (obj.tmSpecified) {
            long tm = obj.tm;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(tm, writer);
        }
        // Unknown fields captured by Read are written after the known ones, so a read-then-write
        // round trip keeps them.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Field 1 is a 64-bit varint. If the input repeats it, the last occurrence wins and the flag
    /// stays set.
    /// </summary>
    private static GPCombatPing Read(GPCombatPing obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num == 1) {
                if (obj == null) {
                    GPCombatPing ping2;
                    ProtoReader.NoteObject(ping2 = new GPCombatPing(), reader);
                    obj = ping2;
                }
                long num2 = reader.ReadInt64();
                obj.tm = num2;
                obj.tmSpecified = true;
                continue;
            }
            // Any other field number is kept as extension data rather than dropped.
            if (obj == null) {
                GPCombatPing ping3;
                ProtoReader.NoteObject(ping3 = new GPCombatPing(), reader);
                obj = ping3;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            GPCombatPing ping = new GPCombatPing();
            ProtoReader.NoteObject(ping, reader);
            obj = ping;
        }
        return obj;
    }

    /// <summary>
    /// Mirrors the ping writer: one optional int64 tm under field 1, then extension data.
    /// </summary>
    private static void Write(GPCombatPong obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(GPCombatPong)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatPong), obj.GetType());
        }
        if (obj.tmSpecified) {
            long tm = obj.tm;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(tm, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Mirrors the ping reader, so a pong read back after writing carries the same tm and flag.
    /// </summary>
    private static GPCombatPong Read(GPCombatPong obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num == 1) {
                if (obj == null) {
                    GPCombatPong pong2;
                    ProtoReader.NoteObject(pong2 = new GPCombatPong(), reader);
                    obj = pong2;
                }
                long num2 = reader.ReadInt64();
                obj.tm = num2;
                obj.tmSpecified = true;
                continue;
            }
            if (obj == null) {
                GPCombatPong pong3;
                ProtoReader.NoteObject(pong3 = new GPCombatPong(), reader);
                obj = pong3;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            GPCombatPong pong = new GPCombatPong();
            ProtoReader.NoteObject(pong, reader);
            obj = pong;
        }
        return obj;
    }

    /// <summary>
    /// Both strings need their flag set and a non-null value before they are written. A flag that
    /// is true but paired with null writes nothing, so reading the output back leaves that flag
    /// false.
    /// </summary>
    private static void Write(GPCombatRequest obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(GPCombatRequest)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatRequest), obj.GetType());
        }
        if (obj.battleIdSpecified) {
            string battleId = obj.battleId;
            if (battleId != null) {
                // WireType.String means a length-delimited field. Example: battleId "ab" writes
                // key 0x0A, length 0x02, then the two UTF-8 bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(battleId, writer);
            }
        }
        if (obj.payloadSpecified) {
            string payload = obj.payload;
            if (payload != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(payload, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Field 1 fills battleId and field 2 fills payload. Any other field becomes extension data.
    /// </summary>
    private static GPCombatRequest Read(GPCombatRequest obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            string str;
            if (num == 1) {
                if (obj == null) {
                    GPCombatRequest request2;
                    ProtoReader.NoteObject(request2 = new GPCombatRequest(), reader);
                    obj = request2;
                }
                // If ReadString gives null, the previous value is kept, but the Specified flag is
                // still set to true.
                str = reader.ReadString();
                if (str != null) {
                    obj.battleId = str;
                }
                obj.battleIdSpecified = true;
                continue;
            }
            if (num == 2) {
                if (obj == null) {
                    GPCombatRequest request3;
                    ProtoReader.NoteObject(request3 = new GPCombatRequest(), reader);
                    obj = request3;
                }
                str = reader.ReadString();
                if (str != null) {
                    obj.payload = str;
                }
                obj.payloadSpecified = true;
                continue;
            }
            if (obj == null) {
                GPCombatRequest request4;
                ProtoReader.NoteObject(request4 = new GPCombatRequest(), reader);
                obj = request4;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            GPCombatRequest request = new GPCombatRequest();
            ProtoReader.NoteObject(request, reader);
            obj = request;
        }
        return obj;
    }

    /// <summary>
    /// mapId is written as an int32 varint. Under the protocol-buffer encoding a negative value is
    /// sign-extended and takes ten bytes, while 0–127 takes one.
    /// </summary>
    private static void Write(GPCombatSectorResponse obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(GPCombatSectorResponse)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatSectorResponse), obj.GetType());
        }
        if (obj.mapIdSpecified) {
            int mapId = obj.mapId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(mapId, writer);
        }
        // The payload needs both its flag and a non-null value, exactly like the request writer's
        // strings.
        if (obj.payloadSpecified) {
            string payload = obj.payload;
            if (payload != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(payload, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads mapId from field 1 and payload from field 2. For a repeated field, the last occurrence
    /// wins.
    /// </summary>
    private static GPCombatSectorResponse Read(GPCombatSectorResponse obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num == 1) {
                if (obj == null) {
                    GPCombatSectorResponse response2;
                    ProtoReader.NoteObject(response2 = new GPCombatSectorResponse(), reader);
                    obj = response2;
                }
                int num2 = reader.ReadInt32();
                obj.mapId = num2;
                obj.mapIdSpecified = true;
                continue;
            }
            if (num == 2) {
                if (obj == null) {
                    GPCombatSectorResponse response3;
                    ProtoReader.NoteObject(response3 = new GPCombatSectorResponse(), reader);
                    obj = response3;
                }
                // A null string leaves payload untouched while still setting payloadSpecified.
                string str = reader.ReadString();
                if (str != null) {
                    obj.payload = str;
                }
                obj.payloadSpecified = true;
                continue;
            }
            if (obj == null) {
                GPCombatSectorResponse response4;
                ProtoReader.NoteObject(response4 = new GPCombatSectorResponse(), reader);
                obj = response4;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            GPCombatSectorResponse response = new GPCombatSectorResponse();
            ProtoReader.NoteObject(response, reader);
            obj = response;
        }
        return obj;
    }

    /// <summary>
    /// startTestBattleId is unsigned, so there is no sign extension. Example: 300 encodes as key
    /// 0x08 followed by 0xAC 0x02.
    /// </summary>
    private static void Write(GPCombatTestConnection obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(GPCombatTestConnection)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPCombatTestConnection), obj.GetType());
        }
        if (obj.startTestBattleIdSpecified) {
            uint startTestBattleId = obj.startTestBattleId;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(startTestBattleId, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// A single optional uint32 under field 1. Everything else becomes extension data.
    /// </summary>
    private static GPCombatTestConnection Read(GPCombatTestConnection obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            if (num == 1) {
                if (obj == null) {
                    GPCombatTestConnection connection2;
                    ProtoReader.NoteObject(connection2 = new GPCombatTestConnection(), reader);
                    obj = connection2;
                }
                uint num2 = reader.ReadUInt32();
                obj.startTestBattleId = num2;
                obj.startTestBattleIdSpecified = true;
                continue;
            }
            if (obj == null) {
                GPCombatTestConnection connection3;
                ProtoReader.NoteObject(connection3 = new GPCombatTestConnection(), reader);
                obj = connection3;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            GPCombatTestConnection connection = new GPCombatTestConnection();
            ProtoReader.NoteObject(connection, reader);
            obj = connection;
        }
        return obj;
    }

    /// <summary>
    /// Fields 1, 2 and 4 are optional strings gated by flags. Field 3 is a repeated string with no
    /// flag at all: a null or empty list writes nothing.
    /// </summary>
    private static void Write(GPFrameworkApiMessage obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(GPFrameworkApiMessage)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPFrameworkApiMessage), obj.GetType());
        }
        if (obj.correlationIdSpecified) {
            string correlationId = obj.correlationId;
            if (correlationId != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(correlationId, writer);
            }
        }
        if (obj.endpointIdSpecified) {
            string endpointId = obj.endpointId;
            if (endpointId != null) {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(endpointId, writer);
            }
        }
        // Each element gets its own header with field number 3 (an unpacked repeated field), so
        // three entries produce three key/length/value groups in list order.
        List<string> @params = obj.@params;
        if (@params != null) {
            foreach (string str3 in @params) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(str3, writer);
            }
        }
        if (obj.dataSpecified) {
            string data = obj.data;
            if (data != null) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(data, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Besides the three optional strings, field 3 arrives as a run of repeated entries, which the
    /// branch below consumes in one pass.
    /// </summary>
    private static GPFrameworkApiMessage Read(GPFrameworkApiMessage obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            string str;
            if (num == 1) {
                if (obj == null) {
                    GPFrameworkApiMessage message2;
                    ProtoReader.NoteObject(message2 = new GPFrameworkApiMessage(), reader);
                    obj = message2;
                }
                str = reader.ReadString();
                if (str != null) {
                    obj.correlationId = str;
                }
                obj.correlationIdSpecified = true;
                continue;
            }
            if (num == 2) {
                if (obj == null) {
                    GPFrameworkApiMessage message3;
                    ProtoReader.NoteObject(message3 = new GPFrameworkApiMessage(), reader);
                    obj = message3;
                }
                str = reader.ReadString();
                if (str != null) {
                    obj.endpointId = str;
                }
                obj.endpointIdSpecified = true;
                continue;
            }
            if (num == 3) {
                if (obj == null) {
                    GPFrameworkApiMessage message4;
                    ProtoReader.NoteObject(message4 = new GPFrameworkApiMessage(), reader);
                    obj = message4;
                }
                // The list comes from the object's params, or is a new empty list if params is
                // null.
                List<string> list = obj.@params;
                if (list == null) {
                    list = new List<string>();
                }
                // The field number is captured before the loop so TryReadFieldHeader can compare
                // against it. That call consumes the next header only when it has this same
                // number, so a run of consecutive field-3 entries is read here. Any other header
                // is left for the outer loop.
                int fieldNumber = reader.FieldNumber;
                do {
                    list.Add(reader.ReadString());
                }
                while (reader.TryReadFieldHeader(fieldNumber));
                continue;
            }
            if (num == 4) {
                if (obj == null) {
                    GPFrameworkApiMessage message5;
                    ProtoReader.NoteObject(message5 = new GPFrameworkApiMessage(), reader);
                    obj = message5;
                }
                // Field 4 follows the same rule as the other strings: a null read keeps the old
                // data, but the flag still becomes true.
                str = reader.ReadString();
                if (str != null) {
                    obj.data = str;
                }
                obj.dataSpecified = true;
                continue;
            }
            if (obj == null) {
                GPFrameworkApiMessage message6;
                ProtoReader.NoteObject(message6 = new GPFrameworkApiMessage(), reader);
                obj = message6;
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            GPFrameworkApiMessage message = new GPFrameworkApiMessage();
            ProtoReader.NoteObject(message, reader);
            obj = message;
        }
        return obj;
    }

    /// <summary>
    /// The response pairs a correlationId string with a success flag and a data string, each
    /// written only when its Specified flag is set.
    /// </summary>
    private static void Write(GPFrameworkApiResponse obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(GPFrameworkApiResponse)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPFrameworkApiResponse), obj.GetType());
        }
        if (obj.correlationIdSpecified) {
            string correlationId = obj.correlationId;
            if (correlationId != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(correlationId, writer);
            }
        }
        if (obj.successSpecified) {
            bool success = obj.success;
            // A bool is written as a varint. Example: success = false with successSpecified = true
            // writes key 0x10 then 0x00, so "false" and "absent" stay distinguishable on the wire.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(success, writer);
        }
        if (obj.dataSpecified) {
            string data = obj.data;
            if (data != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(data, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Reads correlationId, success and data from fields 1–3. Any other field number is stored as
    /// extension data.
    /// </summary>
    private static GPFrameworkApiResponse Read(GPFrameworkApiResponse obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            string str;
            if (num == 1) {
                if (obj == null) {
                    GPFrameworkApiResponse response2;
                    ProtoReader.NoteObject(response2 = new GPFrameworkApiResponse(), reader);
                    obj = response2;
                }
                str = reader.ReadString();
                if (str != null) {
                    obj.correlationId = str;
                }
                obj.correlationIdSpecified = true;
                continue;
            }
            if (num == 2) {
                if (obj == null) {
                    GPFrameworkApiResponse response3;
                    ProtoReader.NoteObject(response3 = new GPFrameworkApiResponse(), reader);
                    obj = response3;
                }
                // The flag is set whatever the decoded value, so an explicit false read from the
                // wire counts as specified.
                bool flag = reader.ReadBoolean();
                obj.success = flag;
                obj.successSpecified = true;
                continue;
            }
            if (num == 3) {
                if (obj == null) {
                    GPFrameworkApiResponse response4;
                    ProtoReader.NoteObject(response4 = new GPFrameworkApiResponse(), reader);
                    obj = response4;
                }
                // As with correlationId, a null string keeps the existing data while still setting
                // dataSpecified.
                str = reader.ReadString();
                if (str != null) {
                    obj.data = str;
                }
                obj.dataSpecified = true;
                continue;
            }
            if (obj == null) {
                GPFrameworkApiResponse response5;
                ProtoReader.NoteObject(response5 = new GPFrameworkApiResponse(), reader);
                obj = response5;
            }
            reader.AppendExtensionData(obj);
        }
        // An input with no fields still returns a registered response whose flags are all false.
        if (obj == null) {
            GPFrameworkApiResponse response = new GPFrameworkApiResponse();
            ProtoReader.NoteObject(response, reader);
            obj = response;
        }
        return obj;
    }

    /// <summary>
    /// Writes fields in ascending number order, 1 to 4. The string fields need a non-null value
    /// besides their flag, while the bool and int fields need only the flag.
    /// </summary>
    private static void Write(GPGameFlagsStatusResponse obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(GPGameFlagsStatusResponse)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(GPGameFlagsStatusResponse), obj.GetType());
        }
        if (obj.requestIdSpecified) {
            string requestId = obj.requestId;
            if (requestId != null) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(requestId, writer);
            }
        }
        // error = false with errorSpecified = true is still written, as key 0x10 followed by 0x00.
        if (obj.errorSpecified) {
            bool error = obj.error;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(error, writer);
        }
        // version is an int32 varint under key 0x18. Example: 5 writes 0x18 0x05, and a negative
        // version takes ten bytes.
        if (obj.versionSpecified) {
            int version = obj.version;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(version, writer);
        }
        // info under field 4 uses key 0x22 followed by a length prefix and the UTF-8 bytes, and is
        // skipped when null.
        if (obj.infoSpecified) {
            string info = obj.info;
            if (info != null) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                ProtoWriter.WriteString(info, writer);
            }
        }
        // Any unknown fields carried on the object are appended last, after all four known fields.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
