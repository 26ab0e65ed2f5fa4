/*
 * Serializes and deserializes several combat message types to and from the protobuf wire format,
 * using one Write and one Read overload per type inside a partial TypeModel. Each Write emits a
 * scalar field only when its matching "Specified" flag is set, and emits string and nested-message
 * fields only when non-null, in ascending field-number order. Each Read loops over field headers
 * in whatever order they arrive, creates its target object on first need, and sets the "Specified"
 * flag for every scalar it reads. Repeated and nested messages recurse into the overload chosen by
 * the element's static type, and each recursion is wrapped in StartSubItem/EndSubItem. Unknown
 * fields are kept as extension data on read and written back at the end on write, so they survive
 * a round trip.
 */
using System;
#pragma warning disable CS0612
#pragma warning disable 1591

public sealed partial class CalvoLio : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a BattleState as the body of a message: tag plus value for each present field, with
    /// nested messages length-prefixed. The caller owns the writer and any outer sub-item framing;
    /// this method only writes the fields.
    /// </summary>
    private static void Write(global::game.combat.comms.BattleState obj, ProtoBuf.ProtoWriter writer)
    {
        // An exact type match is required. A derived instance throws here instead of being written
        // with only the base fields, which would silently lose data.
        if ((object)obj.GetType() != typeof(global::game.combat.comms.BattleState)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.BattleState), obj.GetType());
        // Skipping unset fields keeps the output short and lets the reader tell "absent" from
        // "zero", because Read sets timeSpecified only when field 1 is actually present.
        if (obj.timeSpecified)
        {
            var tmp = obj.time;
            // The tag is (field << 3) | wire type. For field 1 as Variant (type 0) that is 8, so
            // time = 300 is written as the bytes 0x08 0xAC 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        if (obj.isfullstateSpecified)
        {
            var tmp = obj.isfullstate;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
        }
        {
            // A repeated field has no count and no "Specified" flag. Each element gets its own
            // field-3 header. A null list and an empty list both write nothing, so the two cannot
            // be told apart on read.
            var list = obj.playerstates;
            if (list != null)
            foreach(var item in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                // StartSubItem reserves room for a length prefix, and EndSubItem fills it in once
                // the nested Write has finished. The token must be passed back to EndSubItem in
                // strict nesting order.
                var token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (obj.countdownTimeSpecified)
        {
            var tmp = obj.countdownTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        if (obj.battleTimeSpecified)
        {
            var tmp = obj.battleTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        if (obj.shipLayerHeightSpecified)
        {
            var tmp = obj.shipLayerHeight;
            // Floats use Fixed32, so they always take 4 bytes. The tag for field 6 with wire type
            // 5 is (6 << 3) | 5 = 53.
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(tmp, writer);
        }
        if (obj.shipsWeightedAverageXSpecified)
        {
            var tmp = obj.shipsWeightedAverageX;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(tmp, writer);
        }
        if (obj.shipsWeightedAverageYSpecified)
        {
            var tmp = obj.shipsWeightedAverageY;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(tmp, writer);
        }
        if (obj.escapeRadiusSpecified)
        {
            var tmp = obj.escapeRadius;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(tmp, writer);
        }
        if (obj.mapIdSpecified)
        {
            var tmp = obj.mapId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            // WriteInt32 writes a plain varint. A negative mapId such as -1 is sign-extended to 64
            // bits and takes 10 bytes, while small non-negative values take one byte.
            ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
        }
        // A string field needs both the flag and a non-null value. If battleLogSpecified is true
        // but battleLog is null, nothing is written.
        if (obj.battleLogSpecified)
        {
            var val = obj.battleLog;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            // pingResponse has no "Specified" flag. Whether it is written depends only on whether
            // the reference is null.
            var val = obj.pingResponse;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            var val = obj.battleConnection;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        {
            // Same repeated-message pattern as field 3, with field 15 and one length-prefixed
            // entry per spectator.
            var list = obj.spectatorstates;
            if (list != null)
            foreach(var item in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (obj.battleEndTimeSpecified)
        {
            var tmp = obj.battleEndTime;
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        if (obj.versionSpecified)
        {
            var tmp = obj.version;
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        if (obj.battleRadiusSpecified)
        {
            var tmp = obj.battleRadius;
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(tmp, writer);
        }
        if (obj.metaVisualSpecified)
        {
            var val = obj.metaVisual;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        {
            // Field 20 with wire type 2 gives a tag of (20 << 3) | 2 = 162. That is above 127, so
            // the header is the two varint bytes 0xA2 0x01.
            var list = obj.clouds;
            if (list != null)
            foreach(var item in list)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
                var token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields kept by Read's default branch are appended after all known fields. A
        // reader handles them the same way, since field order on the wire is not fixed.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Fills obj from the reader, or builds a new BattleState when obj is null, and returns the
    /// result. Passing an existing instance overwrites each field that appears and leaves absent
    /// fields untouched.
    /// </summary>
    private static global::game.combat.comms.BattleState Read(global::game.combat.comms.BattleState obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the stream or of the current sub-item, which
        // ends the loop. Fields may arrive in any order and more than once, and for scalars the
        // last value wins.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber ) {

        case 1:
            // Creation is deferred until a field is actually seen. NoteObject registers the new
            // instance with the reader before any nested reads run.
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.UInt32 timeValue;
            timeValue = reader.ReadUInt32();
            obj.time = timeValue;
            obj.timeSpecified = true;
            break;
        case 2:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.Boolean isfullstateValue;
            isfullstateValue = reader.ReadBoolean();
            obj.isfullstate = isfullstateValue;
            obj.isfullstateSpecified = true;
            break;
        case 3:
            // Each element is read as its own length-delimited sub-message, and the element's Read
            // is given null rather than an existing entry.
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            var playerstates = obj.playerstates;
            if (playerstates == null) playerstates = new global::System.Collections.Generic.List<global::game.combat.comms.PlayerState>();
            // The current field number is saved so the loop below keeps consuming consecutive
            // field-3 entries without going back through the switch.
            int stepFieldNumber = reader.FieldNumber;
            do
            {
                var subToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                var playerState = Read((global::game.combat.comms.PlayerState)null, reader);
                ProtoBuf.ProtoReader.EndSubItem(subToken, reader);
                playerstates.Add(playerState);
            } while (reader.TryReadFieldHeader(stepFieldNumber));
            break;
        case 4:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.UInt32 countdownTimeValue;
            countdownTimeValue = reader.ReadUInt32();
            obj.countdownTime = countdownTimeValue;
            obj.countdownTimeSpecified = true;
            break;
        case 5:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.UInt32 battleTimeValue;
            battleTimeValue = reader.ReadUInt32();
            obj.battleTime = battleTimeValue;
            obj.battleTimeSpecified = true;
            break;
        case 6:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.Single shipLayerHeightValue;
            shipLayerHeightValue = reader.ReadSingle();
            obj.shipLayerHeight = shipLayerHeightValue;
            obj.shipLayerHeightSpecified = true;
            break;
        case 7:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.Single shipsWeightedAverageXValue;
            shipsWeightedAverageXValue = reader.ReadSingle();
            obj.shipsWeightedAverageX = shipsWeightedAverageXValue;
            obj.shipsWeightedAverageXSpecified = true;
            break;
        case 8:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.Single shipsWeightedAverageYValue;
            shipsWeightedAverageYValue = reader.ReadSingle();
            obj.shipsWeightedAverageY = shipsWeightedAverageYValue;
            obj.shipsWeightedAverageYSpecified = true;
            break;
        case 9:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.Single escapeRadiusValue;
            escapeRadiusValue = reader.ReadSingle();
            obj.escapeRadius = escapeRadiusValue;
            obj.escapeRadiusSpecified = true;
            break;
        case 10:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.Int32 mapIdValue;
            mapIdValue = reader.ReadInt32();
            obj.mapId = mapIdValue;
            obj.mapIdSpecified = true;
            break;
        case 12:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.String battleLogValue;
            battleLogValue = reader.ReadString();
            // A null result leaves any earlier value in place, yet battleLogSpecified is still
            // set, because the field was present on the wire.
            if (battleLogValue != null) obj.battleLog = battleLogValue;
            obj.battleLogSpecified = true;
            break;
        case 13:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            // The current value is passed in rather than null, and after the call the field is
            // assigned only when the result is non-null, so a null result leaves the previous
            // reference.
            var pingResponseRef = obj.pingResponse;
            {
                var subToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                pingResponseRef = Read(pingResponseRef, reader);
                ProtoBuf.ProtoReader.EndSubItem(subToken, reader);
            }
            if (pingResponseRef != null) obj.pingResponse = pingResponseRef;
            break;
        case 14:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            var battleConnectionRef = obj.battleConnection;
            {
                var subToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                battleConnectionRef = Read(battleConnectionRef, reader);
                ProtoBuf.ProtoReader.EndSubItem(subToken, reader);
            }
            if (battleConnectionRef != null) obj.battleConnection = battleConnectionRef;
            break;
        case 15:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            var spectatorstates = obj.spectatorstates;
            if (spectatorstates == null) spectatorstates = new global::System.Collections.Generic.List<global::game.combat.comms.SpectatorState>();
            // The saved field number lets the loop below consume a run of adjacent field-15
            // entries in one pass.
            int stepFieldNumber2 = reader.FieldNumber;
            do
            {
                var subToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                var spectatorState = Read((global::game.combat.comms.SpectatorState)null, reader);
                ProtoBuf.ProtoReader.EndSubItem(subToken, reader);
                spectatorstates.Add(spectatorState);
            } while (reader.TryReadFieldHeader(stepFieldNumber2));
            break;
        case 16:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.UInt32 battleEndTimeValue;
            battleEndTimeValue = reader.ReadUInt32();
            obj.battleEndTime = battleEndTimeValue;
            obj.battleEndTimeSpecified = true;
            break;
        case 17:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.UInt32 versionValue;
            versionValue = reader.ReadUInt32();
            obj.version = versionValue;
            obj.versionSpecified = true;
            break;
        case 18:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.Single battleRadiusValue;
            battleRadiusValue = reader.ReadSingle();
            obj.battleRadius = battleRadiusValue;
            obj.battleRadiusSpecified = true;
            break;
        case 19:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            global::System.String metaVisualValue;
            metaVisualValue = reader.ReadString();
            if (metaVisualValue != null) obj.metaVisual = metaVisualValue;
            obj.metaVisualSpecified = true;
            break;
        case 20:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            var clouds = obj.clouds;
            if (clouds == null) clouds = new global::System.Collections.Generic.List<global::game.combat.comms.Polygon2DState>();
            // Same run-reading loop for field 20, with each cloud read from its own sub-item.
            int stepFieldNumber3 = reader.FieldNumber;
            do
            {
                var subToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                var cloud = Read((global::game.combat.comms.Polygon2DState)null, reader);
                ProtoBuf.ProtoReader.EndSubItem(subToken, reader);
                clouds.Add(cloud);
            } while (reader.TryReadFieldHeader(stepFieldNumber3));
            break;
        // Any unlisted field number, including 11 here, is captured as extension data and not
        // skipped, so Write can emit it again.
        default:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
            reader.AppendExtensionData(obj);
            break;
        }
        // An empty message never enters the loop, so this line creates the instance. As a result
        // Read never returns null, even for zero bytes of input.
        if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BattleState(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a BeamState with the same rules as above: flag-gated scalars, a non-null-gated
    /// string, then extension data. Fields 10 and 11 are never written.
    /// </summary>
    private static void Write(global::game.combat.comms.BeamState obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::game.combat.comms.BeamState)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.BeamState), obj.GetType());
        if (obj.idSpecified)
        {
            var tmp = obj.id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        if (obj.activeSpecified)
        {
            var tmp = obj.active;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
        }
        if (obj.targetIdSpecified)
        {
            var tmp = obj.targetId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        if (obj.firePosXSpecified)
        {
            var tmp = obj.firePosX;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(tmp, writer);
        }
        if (obj.firePosYSpecified)
        {
            var tmp = obj.firePosY;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(tmp, writer);
        }
        if (obj.targetShieldedSpecified)
        {
            var tmp = obj.targetShielded;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
        }
        if (obj.shipVsShipSpecified)
        {
            var tmp = obj.shipVsShip;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
        }
        if (obj.targetIsShipSpecified)
        {
            var tmp = obj.targetIsShip;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
        }
        if (obj.maxRangeTargetPosSpecified)
        {
            var tmp = obj.maxRangeTargetPos;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
        }
        if (obj.maxRangeSpecified)
        {
            var tmp = obj.maxRange;
            // The jump from field 9 to 12 has to match the Read switch. Renumbering one side alone
            // would send the value to extension data on the other side.
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed32, writer);
            ProtoBuf.ProtoWriter.WriteSingle(tmp, writer);
        }
        if (obj.ownerIdSpecified)
        {
            var tmp = obj.ownerId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        if (obj.slotIdSpecified)
        {
            var tmp = obj.slotId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        // Both the flag and a non-null value are required before field 15 is written.
        if (obj.beamtypeSpecified)
        {
            var val = obj.beamtype;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads BeamState fields into obj, or into a new instance when obj is null, until the sub-item
    /// or stream ends. The result is never null.
    /// </summary>
    private static global::game.combat.comms.BeamState Read(global::game.combat.comms.BeamState obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber ) {

        case 1:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.UInt32 idValue;
            idValue = reader.ReadUInt32();
            obj.id = idValue;
            obj.idSpecified = true;
            break;
        case 2:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.Boolean activeValue;
            activeValue = reader.ReadBoolean();
            obj.active = activeValue;
            obj.activeSpecified = true;
            break;
        case 3:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.UInt32 targetIdValue;
            targetIdValue = reader.ReadUInt32();
            obj.targetId = targetIdValue;
            obj.targetIdSpecified = true;
            break;
        case 4:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.Single firePosXValue;
            firePosXValue = reader.ReadSingle();
            obj.firePosX = firePosXValue;
            obj.firePosXSpecified = true;
            break;
        case 5:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.Single firePosYValue;
            firePosYValue = reader.ReadSingle();
            obj.firePosY = firePosYValue;
            obj.firePosYSpecified = true;
            break;
        case 6:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.Boolean targetShieldedValue;
            targetShieldedValue = reader.ReadBoolean();
            obj.targetShielded = targetShieldedValue;
            obj.targetShieldedSpecified = true;
            break;
        case 7:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.Boolean shipVsShipValue;
            shipVsShipValue = reader.ReadBoolean();
            obj.shipVsShip = shipVsShipValue;
            obj.shipVsShipSpecified = true;
            break;
        case 8:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.Boolean targetIsShipValue;
            targetIsShipValue = reader.ReadBoolean();
            obj.targetIsShip = targetIsShipValue;
            obj.targetIsShipSpecified = true;
            break;
        case 9:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.Boolean maxRangeTargetPosValue;
            maxRangeTargetPosValue = reader.ReadBoolean();
            obj.maxRangeTargetPos = maxRangeTargetPosValue;
            obj.maxRangeTargetPosSpecified = true;
            break;
        // Field 12 carries maxRange as a Fixed32 float. Incoming fields 10 and 11 fall through to
        // the default branch.
        case 12:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.Single maxRangeValue;
            maxRangeValue = reader.ReadSingle();
            obj.maxRange = maxRangeValue;
            obj.maxRangeSpecified = true;
            break;
        case 13:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.UInt32 ownerIdValue;
            ownerIdValue = reader.ReadUInt32();
            obj.ownerId = ownerIdValue;
            obj.ownerIdSpecified = true;
            break;
        case 14:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.UInt32 slotIdValue;
            slotIdValue = reader.ReadUInt32();
            obj.slotId = slotIdValue;
            obj.slotIdSpecified = true;
            break;
        case 15:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            global::System.String beamtypeValue;
            beamtypeValue = reader.ReadString();
            // A null string keeps the old beamtype but still marks the field as specified.
            if (beamtypeValue != null) obj.beamtype = beamtypeValue;
            obj.beamtypeSpecified = true;
            break;
        // Unknown fields are preserved here so they are written back by AppendExtensionData.
        default:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
            reader.AppendExtensionData(obj);
            break;
        }
        if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BeamState(), reader);
        return obj;
    }

    /// <summary>
    /// Writes a BuffSwitch: field 1 is a string written only when flagged and non-null, and field 2
    /// is a flagged bool.
    /// </summary>
    private static void Write(global::game.combat.comms.BuffSwitch obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::game.combat.comms.BuffSwitch)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.BuffSwitch), obj.GetType());
        if (obj.equpmentIdSpecified)
        {
            var val = obj.equpmentId;
            if (val != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.ProtoWriter.WriteString(val, writer);
            }
        }
        if (obj.onSpecified)
        {
            var tmp = obj.on;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(tmp, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads BuffSwitch fields into obj, creating it on first use. An empty input still yields a
    /// fresh BuffSwitch.
    /// </summary>
    private static global::game.combat.comms.BuffSwitch Read(global::game.combat.comms.BuffSwitch obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber ) {

        case 1:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BuffSwitch(), reader);
            global::System.String equpmentIdValue;
            equpmentIdValue = reader.ReadString();
            // A null read leaves equpmentId unchanged while marking it as specified.
            if (equpmentIdValue != null) obj.equpmentId = equpmentIdValue;
            obj.equpmentIdSpecified = true;
            break;
        case 2:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BuffSwitch(), reader);
            global::System.Boolean onValue;
            onValue = reader.ReadBoolean();
            obj.on = onValue;
            obj.onSpecified = true;
            break;
        default:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BuffSwitch(), reader);
            reader.AppendExtensionData(obj);
            break;
        }
        if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.BuffSwitch(), reader);
        return obj;
    }

    /// <summary>
    /// Writes an AIMode, which carries a single field numbered 2. There is no field 1, so a field 1
    /// arriving in Read is kept as extension data.
    /// </summary>
    private static void Write(global::game.combat.comms.client.AIMode obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::game.combat.comms.client.AIMode)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.AIMode), obj.GetType());
        if (obj.modeSpecified)
        {
            var tmp = obj.mode;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteUInt32(tmp, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Only field 2 is recognised, and every other number goes to extension data. The mode is
    /// stored as an unsigned varint.
    /// </summary>
    private static global::game.combat.comms.client.AIMode Read(global::game.combat.comms.client.AIMode obj, ProtoBuf.ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber ) {

        case 2:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.client.AIMode(), reader);
            global::System.UInt32 modeValue;
            modeValue = reader.ReadUInt32();
            obj.mode = modeValue;
            obj.modeSpecified = true;
            break;
        default:
            if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.client.AIMode(), reader);
            reader.AppendExtensionData(obj);
            break;
        }
        if(obj==null) ProtoBuf.ProtoReader.NoteObject(obj = new global::game.combat.comms.client.AIMode(), reader);
        return obj;
    }

    /// <summary>
    /// Writes an Attack with a single signed field, target, gated by targetSpecified and followed
    /// by any extension data.
    /// </summary>
    private static void Write(global::game.combat.comms.client.Attack obj, ProtoBuf.ProtoWriter writer)
    {
        if ((object)obj.GetType() != typeof(global::game.combat.comms.client.Attack)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.Attack), obj.GetType());
        if (obj.targetSpecified)
        {
            var tmp = obj.target;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            // target is written as an Int32 varint, so a negative id takes 10 bytes on the wire
            // while 0 to 127 take one.
            ProtoBuf.ProtoWriter.WriteInt32(tmp, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
