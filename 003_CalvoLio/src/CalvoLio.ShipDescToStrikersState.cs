/*
 * Serializes a set of combat message types to and from protobuf wire format with protobuf-net's
 * reader and writer: ShipDesc and SpectatorState, Star and ShipState in both directions, and
 * StrikersState on the write side only. Each Write checks for an exact type and emits its fields
 * in ascending field-number order. Scalar and string fields are written only when their Specified
 * flag is set, and nested messages are length-prefixed sub-items bracketed by StartSubItem and
 * EndSubItem. Each message Read loops over field headers, creates its target lazily and registers
 * it with NoteObject, sends unrecognised fields to extension data, and calls the other Read
 * overloads of this partial class for nested values.
 */
using System.Collections.Generic;
using game.combat.comms;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CalvoLio : TypeModel
{
    /// <summary>
    /// Merges into obj when one is passed, so a field absent from the stream keeps its existing
    /// value, while a field that is present overwrites it; with a null obj the result is a fresh
    /// ShipDesc holding only the fields found.
    /// </summary>
    private static ShipDesc Read(ShipDesc obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is created on the first field rather than up front, and NoteObject
            // registers the new instance with the reader straight after construction.
            if (obj == null)
            {
                obj = new ShipDesc();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // StartSubItem enters the length-prefixed nested message, and EndSubItem
                    // returns to the outer message once it has been read; the existing entity is
                    // passed in so it is merged rather than replaced.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    CombatEntityDesc entity = Read(obj.entity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Only a non-null result is assigned, so an existing entity is never cleared
                    // by this step.
                    if (entity != null)
                        obj.entity = entity;
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Coord pos = Read(obj.pos, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (pos != null)
                        obj.pos = pos;
                    break;
                }
                case 3:
                    obj.rotation = reader.ReadSingle();
                    // Setting the Specified flag records that the field was present, so a rotation
                    // of 0.0 read from the stream is still re-emitted by a writer that checks the
                    // flag.
                    obj.rotationSpecified = true;
                    break;
                case 4:
                    obj.fleetInd = reader.ReadUInt32();
                    obj.fleetIndSpecified = true;
                    break;
                case 5:
                    obj.minHealth = reader.ReadSingle();
                    obj.minHealthSpecified = true;
                    break;
                case 6:
                {
                    string tag = reader.ReadString();
                    if (tag != null)
                        obj.tag = tag;
                    // tagSpecified is set whenever field 6 appears, even in the case where
                    // ReadString gave null and the old tag was kept.
                    obj.tagSpecified = true;
                    break;
                }
                case 7:
                    obj.damageScaler = reader.ReadSingle();
                    obj.damageScalerSpecified = true;
                    break;
                default:
                    // Any other field number is kept as extension data rather than dropped, so
                    // AppendExtensionData on the write side can send it back out unchanged.
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // With an empty message the loop body never runs, so this still returns a new, registered
        // ShipDesc instead of null when obj was null.
        if (obj == null)
        {
            obj = new ShipDesc();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    private static void Write(ShipState obj, ProtoWriter writer)
    {
        // The exact-type check rejects subclasses, because only ShipState's own fields would be
        // written and any extra state would be lost.
        if (obj.GetType() != typeof(ShipState))
            ThrowUnexpectedSubtype(typeof(ShipState), obj.GetType());

        CombatEntityState entity = obj.entity;
        if (entity != null)
        {
            // WireType.String is protobuf's length-delimited wire type and is used for nested
            // messages as well as text; StartSubItem and EndSubItem supply the length prefix
            // around the entity's bytes.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(entity, writer);
            Write(entity, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Floats use Fixed32, four bytes each, so x, y, rotation and z each cost a header plus
        // four bytes when specified.
        if (obj.xSpecified)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.x, writer);
        }
        if (obj.ySpecified)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.y, writer);
        }
        if (obj.rotationSpecified)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.rotation, writer);
        }
        if (obj.movementSpecified)
        {
            ShipState.MovementStatus movement = obj.movement;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            // The enum is mapped to explicit wire numbers rather than cast, so STOP always goes
            // out as 4 whatever its underlying value; a value outside the six cases throws through
            // ThrowEnumException instead of writing an unreadable number.
            switch (movement)
            {
                case ShipState.MovementStatus.FORWARD: ProtoWriter.WriteInt32(0, writer); break;
                case ShipState.MovementStatus.FORBACK: ProtoWriter.WriteInt32(1, writer); break;
                case ShipState.MovementStatus.LEFT: ProtoWriter.WriteInt32(2, writer); break;
                case ShipState.MovementStatus.RIGHT: ProtoWriter.WriteInt32(3, writer); break;
                case ShipState.MovementStatus.STOP: ProtoWriter.WriteInt32(4, writer); break;
                case ShipState.MovementStatus.WARP: ProtoWriter.WriteInt32(5, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, movement); break;
            }
        }
        // Field 6 comes after field 5 so the header numbers stay in ascending order, even though z
        // sits apart from x and y.
        if (obj.zSpecified)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.z, writer);
        }
        if (obj.tagSpecified)
        {
            string tag = obj.tag;
            // A tag that is Specified but null writes nothing at all, not even the header, which
            // would otherwise leave a dangling field.
            if (tag != null)
            {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(tag, writer);
            }
        }
        if (obj.warpTimeSpecified)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(obj.warpTime, writer);
        }
        // Bounds is a repeated field written unpacked: each polygon gets its own field-9 header
        // and sub-item, and an empty or null list writes nothing.
        List<Polygon2DState> bounds = obj.bounds;
        if (bounds != null)
        {
            foreach (Polygon2DState polygon in bounds)
            {
                ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(polygon, writer);
                Write(polygon, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data kept from an earlier Read is appended after the known fields.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Works like the ShipDesc Read: it merges into an existing obj, creates and registers a new
    /// ShipState on the first field, and sends unknown fields to extension data.
    /// </summary>
    private static ShipState Read(ShipState obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new ShipState();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    CombatEntityState entity = Read(obj.entity, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (entity != null)
                        obj.entity = entity;
                    break;
                }
                case 2:
                    obj.x = reader.ReadSingle();
                    obj.xSpecified = true;
                    break;
                case 3:
                    obj.y = reader.ReadSingle();
                    obj.ySpecified = true;
                    break;
                case 4:
                    obj.rotation = reader.ReadSingle();
                    obj.rotationSpecified = true;
                    break;
                case 5:
                    // Field 5 is a varint that the MovementStatus Read overload turns back into an
                    // enum member, throwing on numbers outside 0 to 5.
                    obj.movement = Read(default(ShipState.MovementStatus), reader);
                    obj.movementSpecified = true;
                    break;
                case 6:
                    obj.z = reader.ReadSingle();
                    obj.zSpecified = true;
                    break;
                case 7:
                {
                    string tag = reader.ReadString();
                    if (tag != null)
                        obj.tag = tag;
                    obj.tagSpecified = true;
                    break;
                }
                case 8:
                    obj.warpTime = reader.ReadUInt32();
                    obj.warpTimeSpecified = true;
                    break;
                case 9:
                {
                    List<Polygon2DState> bounds = obj.bounds;
                    if (bounds == null)
                        bounds = new List<Polygon2DState>();
                    // The field number is captured so the loop below can keep reading entries
                    // while the next header repeats it.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        Polygon2DState polygon = Read(default(Polygon2DState), reader);
                        ProtoReader.EndSubItem(token, reader);
                        bounds.Add(polygon);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new ShipState();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Unlike the inline mapping inside ShipState's Write, this overload writes its own field-1
    /// header before the value.
    /// </summary>
    private static void Write(ShipState.MovementStatus value, ProtoWriter writer)
    {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        switch (value)
        {
            case ShipState.MovementStatus.FORWARD: ProtoWriter.WriteInt32(0, writer); break;
            case ShipState.MovementStatus.FORBACK: ProtoWriter.WriteInt32(1, writer); break;
            case ShipState.MovementStatus.LEFT: ProtoWriter.WriteInt32(2, writer); break;
            case ShipState.MovementStatus.RIGHT: ProtoWriter.WriteInt32(3, writer); break;
            case ShipState.MovementStatus.STOP: ProtoWriter.WriteInt32(4, writer); break;
            case ShipState.MovementStatus.WARP: ProtoWriter.WriteInt32(5, writer); break;
            default: ProtoWriter.ThrowEnumException(writer, value); break;
        }
    }

    /// <summary>
    /// The result comes only from the raw varint. For example, raw 2 gives LEFT, and raw 6 throws
    /// through ThrowEnumException rather than producing an undefined enum value.
    /// </summary>
    private static ShipState.MovementStatus Read(ShipState.MovementStatus value, ProtoReader reader)
    {
        ShipState.MovementStatus result = default(ShipState.MovementStatus);
        int raw = reader.ReadInt32();
        switch (raw)
        {
            case 0: result = ShipState.MovementStatus.FORWARD; break;
            case 1: result = ShipState.MovementStatus.FORBACK; break;
            case 2: result = ShipState.MovementStatus.LEFT; break;
            case 3: result = ShipState.MovementStatus.RIGHT; break;
            case 4: result = ShipState.MovementStatus.STOP; break;
            case 5: result = ShipState.MovementStatus.WARP; break;
            default: reader.ThrowEnumException(typeof(ShipState.MovementStatus), raw); break;
        }
        return result;
    }

    private static void Write(SpectatorState obj, ProtoWriter writer)
    {
        // The same exact-type guard as ShipState: a subclass of SpectatorState throws instead of
        // being written as its base.
        if (obj.GetType() != typeof(SpectatorState))
            ThrowUnexpectedSubtype(typeof(SpectatorState), obj.GetType());

        if (obj.useridSpecified)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.userid, writer);
        }
        if (obj.connectedSpecified)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // A bool is written as a varint, so connected goes out as 0 or 1 after its field-2
            // header.
            ProtoWriter.WriteBoolean(obj.connected, writer);
        }
        if (obj.playernameSpecified)
        {
            string playername = obj.playername;
            // playername is skipped when null even if playernameSpecified is set.
            if (playername != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(playername, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Fields 1 to 3 mirror the writer above; any other number is stored as extension data, so a
    /// message with only unknown fields still returns a SpectatorState, with no known field marked
    /// Specified.
    /// </summary>
    private static SpectatorState Read(SpectatorState obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new SpectatorState();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                    obj.userid = reader.ReadInt32();
                    obj.useridSpecified = true;
                    break;
                case 2:
                    obj.connected = reader.ReadBoolean();
                    obj.connectedSpecified = true;
                    break;
                case 3:
                {
                    string playername = reader.ReadString();
                    if (playername != null)
                        obj.playername = playername;
                    obj.playernameSpecified = true;
                    break;
                }
                default:
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null)
        {
            obj = new SpectatorState();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Star carries a single optional varint field, so an unspecified id produces an output made
    /// only of any extension data.
    /// </summary>
    private static void Write(Star obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Star))
            ThrowUnexpectedSubtype(typeof(Star), obj.GetType());

        if (obj.idSpecified)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(obj.id, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static Star Read(Star obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new Star();
                ProtoReader.NoteObject(obj, reader);
            }
            // With one known field, a single test replaces the switch; every other field number
            // goes to extension data.
            if (field == 1)
            {
                obj.id = reader.ReadUInt32();
                obj.idSpecified = true;
            }
            else
            {
                reader.AppendExtensionData(obj);
            }
        }
        if (obj == null)
        {
            obj = new Star();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    private static void Write(StrikersState obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(StrikersState))
            ThrowUnexpectedSubtype(typeof(StrikersState), obj.GetType());

        // Fields are emitted in ascending number order from 1 to 10 and then 15 to 17, each
        // guarded by its own Specified flag.
        if (obj.xSpecified)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.x, writer);
        }
        if (obj.ySpecified)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.y, writer);
        }
        if (obj.idSpecified)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(obj.id, writer);
        }
        if (obj.isLandingSpecified)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(obj.isLanding, writer);
        }
        if (obj.healthSpecified)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.health, writer);
        }
        if (obj.zSpecified)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.z, writer);
        }
        if (obj.hitSpecified)
        {
            StrikersState.StrikersHitState hit = obj.hit;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            // hit maps to wire values 0 to 4 in the order RUNNING, UNDERPOSITION, MISSED, HIT and
            // FAILED; for example, MISSED goes out as 2, and any other value throws through
            // ThrowEnumException.
            switch (hit)
            {
                case StrikersState.StrikersHitState.RUNNING: ProtoWriter.WriteInt32(0, writer); break;
                case StrikersState.StrikersHitState.UNDERPOSITION: ProtoWriter.WriteInt32(1, writer); break;
                case StrikersState.StrikersHitState.MISSED: ProtoWriter.WriteInt32(2, writer); break;
                case StrikersState.StrikersHitState.HIT: ProtoWriter.WriteInt32(3, writer); break;
                case StrikersState.StrikersHitState.FAILED: ProtoWriter.WriteInt32(4, writer); break;
                default: ProtoWriter.ThrowEnumException(writer, hit); break;
            }
        }
        if (obj.usageLimitSpecified)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(obj.usageLimit, writer);
        }
        if (obj.targetIdSpecified)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(obj.targetId, writer);
        }
        if (obj.fuelSpecified)
        {
            ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(obj.fuel, writer);
        }
        if (obj.strikerstypeSpecified)
        {
            string strikerstype = obj.strikerstype;
            // strikerstype goes out as a length-delimited string under field 15, and a null value
            // is skipped even when Specified.
            if (strikerstype != null)
            {
                ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
                ProtoWriter.WriteString(strikerstype, writer);
            }
        }
        if (obj.ownerIndSpecified)
        {
            ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(obj.ownerInd, writer);
        }
        if (obj.slotIndSpecified)
        {
            ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(obj.slotInd, writer);
        }
        // Unknown fields kept on the object are appended last, after field 17.
        ProtoWriter.AppendExtensionData(obj, writer);
    }
}
