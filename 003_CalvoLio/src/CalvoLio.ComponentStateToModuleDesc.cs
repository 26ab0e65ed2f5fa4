/*
 * Converts a set of combat message types to and from the protobuf wire format, using the
 * ProtoReader and ProtoWriter of protobuf-net and matching each member to a fixed field number.
 * Each Read overload loops over field headers until the reader reports the end of the message. It
 * creates the target object on the first field it sees, or at the end if no field came, registers
 * it with NoteObject, and keeps field numbers it does not recognise as extension data on the
 * object. Each Write overload emits a member only when its Specified flag is set, or when the
 * reference is non-null, in ascending field order, and finishes by appending any stored extension
 * data. Nested messages and lists are framed with StartSubItem and EndSubItem around a recursive
 * call to the overload for the element's type. FireStatus travels as a plain integer from 0 to 7;
 * any other value throws in either direction.
 */
#pragma warning disable CS1591, CS0612

using System;
using ProtoBuf;
using game.combat.comms;

public sealed partial class CalvoLio : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Decodes one ComponentState from the current message or sub-item, filling the passed instance
    /// when there is one and otherwise building one. Recognised field numbers are 1, 2, 3, 13, 14,
    /// 15, 21 and 22; every other number, such as 4 or 20, goes to the default branch and is kept
    /// as extension data. The method never returns null.
    /// </summary>
    private static global::game.combat.comms.ComponentState Read(global::game.combat.comms.ComponentState instance, global::ProtoBuf.ProtoReader source)
    {
        // Declared outside the loop and copied into the instance only in case 3, so it only ever
        // carries the last fire status decoded in this call.
        ComponentState.FireStatus _fire = default(ComponentState.FireStatus);
        
        int num;
        // ReadFieldHeader returns zero at the end of the message or sub-item, which ends the loop.
        // If a field number appears twice, the later value overwrites the earlier one, so for a
        // scalar the last occurrence wins.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created lazily on whichever field arrives first and then
                    // registered with the reader through NoteObject. Every case repeats this
                    // guard, because any field can be the first one read.
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Field 1 is decoded as an unsigned varint.
                    var __pack__index = source.ReadUInt32();
                    instance.index = __pack__index;
                    // Setting the Specified flag records the field as present, so a matching
                    // writer that checks the flag will emit it again. A value of 0 read from the
                    // wire still counts as present.
                    instance.indexSpecified = true;
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Field 2 is a 32-bit float read from a fixed four-byte value.
                    var __pack__direction = source.ReadSingle();
                    instance.direction = __pack__direction;
                    instance.directionSpecified = true;
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The wire integer is mapped to the enum case by case instead of being cast.
                    // For example, 3 becomes on_cooldown and 7 becomes idle_empty, while 8 or -1
                    // falls through to the default branch.
                    var __unpack__fire = source.ReadInt32();
                    switch (__unpack__fire)
                    {
                        case 0: _fire = ComponentState.FireStatus.idle; break;
                        case 1: _fire = ComponentState.FireStatus.charging; break;
                        case 2: _fire = ComponentState.FireStatus.firing; break;
                        case 3: _fire = ComponentState.FireStatus.on_cooldown; break;
                        case 4: _fire = ComponentState.FireStatus.primary_cooldown; break;
                        case 5: _fire = ComponentState.FireStatus.burst_wait; break;
                        case 6: _fire = ComponentState.FireStatus.attack_run; break;
                        case 7: _fire = ComponentState.FireStatus.idle_empty; break;
                        // A value outside 0 to 7 is reported through ThrowEnumException on the
                        // reader, which keeps unknown statuses from entering the object.
                        default: source.ThrowEnumException(typeof(ComponentState.FireStatus), __unpack__fire); break;
                    }
                    // Both the value and the presence flag are set only after the mapping
                    // succeeds.
                    instance.fire = _fire;
                    instance.fireSpecified = true;
                    break;
                case 13:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__componentid = source.ReadString();
                    // If ReadString yields null, any earlier componentid is left as it was, but
                    // the presence flag is still set below.
                    if (__pack__componentid != null)
                        instance.componentid = __pack__componentid;
                    instance.componentidSpecified = true;
                    break;
                case 14:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__slotid = source.ReadString();
                    // This follows the same rule as componentid: a null string keeps the earlier
                    // value, but slotid is still marked as specified.
                    if (__pack__slotid != null)
                        instance.slotid = __pack__slotid;
                    instance.slotidSpecified = true;
                    break;
                case 15:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Field 15 is decoded as an unsigned varint, like index.
                    var __pack__strikersid = source.ReadUInt32();
                    instance.strikersid = __pack__strikersid;
                    instance.strikersidSpecified = true;
                    break;
                case 21:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Fields 21 and 22 are both fixed 32-bit floats. Each one has its own presence
                    // flag, so either can be sent without the other.
                    var __pack__modmaxrange = source.ReadSingle();
                    instance.modmaxrange = __pack__modmaxrange;
                    instance.modmaxrangeSpecified = true;
                    break;
                case 22:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__modminrange = source.ReadSingle();
                    instance.modminrange = __pack__modminrange;
                    instance.modminrangeSpecified = true;
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.ComponentState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The unread field is copied into the instance's extension store. A later
                    // AppendExtensionData on a writer can then emit it again, so the field
                    // survives a read and write round trip even though this code does not know it.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An empty message with no fields still gives a fresh, registered object instead of null.
        // Callers that decode list elements can therefore add the result straight away.
        if (instance == null)
        {
            instance = new global::game.combat.comms.ComponentState();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        
        return instance;
    }

    /// <summary>
    /// Encodes a FireStatus as field 1, holding a varint from 0 to 7. The numbering must stay
    /// identical to the one in the FireStatus Read below and in case 3 of the ComponentState Read,
    /// or values will change meaning on the wire.
    /// </summary>
    private static void Write(ComponentState.FireStatus obj, ProtoBuf.ProtoWriter dest)
    {
        // The header is written before the value is checked, so an unknown status throws after the
        // header is already in the stream.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        switch (obj)
        {
            case ComponentState.FireStatus.idle:
                ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case ComponentState.FireStatus.charging:
                ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case ComponentState.FireStatus.firing:
                ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case ComponentState.FireStatus.on_cooldown:
                ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            case ComponentState.FireStatus.primary_cooldown:
                ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                break;
            case ComponentState.FireStatus.burst_wait:
                ProtoBuf.ProtoWriter.WriteInt32(5, dest);
                break;
            case ComponentState.FireStatus.attack_run:
                ProtoBuf.ProtoWriter.WriteInt32(6, dest);
                break;
            case ComponentState.FireStatus.idle_empty:
                ProtoBuf.ProtoWriter.WriteInt32(7, dest);
                break;
            default:
                // An enum value with no wire number, such as one produced by a cast from an
                // integer, is reported through the writer's ThrowEnumException instead of being
                // written as a raw number.
                ProtoBuf.ProtoWriter.ThrowEnumException(dest, obj);
                break;
        }
    }

    /// <summary>
    /// Decodes a bare FireStatus integer at the reader's current position, without any field-header
    /// loop. The unused first parameter only selects this overload. For example, 5 returns
    /// burst_wait, and any value from 8 upward goes to ThrowEnumException.
    /// </summary>
    private static ComponentState.FireStatus Read(ComponentState.FireStatus _, ProtoReader source)
    {
        // This default is returned only if the default branch does not leave the method.
        ComponentState.FireStatus result = default(ComponentState.FireStatus);
        int value = source.ReadInt32();
        switch (value)
        {
            case 0: result = ComponentState.FireStatus.idle; break;
            case 1: result = ComponentState.FireStatus.charging; break;
            case 2: result = ComponentState.FireStatus.firing; break;
            case 3: result = ComponentState.FireStatus.on_cooldown; break;
            case 4: result = ComponentState.FireStatus.primary_cooldown; break;
            case 5: result = ComponentState.FireStatus.burst_wait; break;
            case 6: result = ComponentState.FireStatus.attack_run; break;
            case 7: result = ComponentState.FireStatus.idle_empty; break;
            default: source.ThrowEnumException(typeof(ComponentState.FireStatus), value); break;
        }
        return result;
    }

    /// <summary>
    /// Writes a Coord as fields 1 and 2 without checking any presence flags, so both coordinates
    /// are always emitted, even when they are zero. Both use the zigzag SignedVariant encoding. For
    /// example, x = -1 becomes 1 and takes one byte, where a plain varint of a negative int takes
    /// ten.
    /// </summary>
    private static void Write(global::game.combat.comms.Coord obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact Coord type is accepted; a subclass is rejected through
        // ThrowUnexpectedSubtype, because this method writes only Coord's own fields.
        if (obj.GetType() != typeof(global::game.combat.comms.Coord)) ThrowUnexpectedSubtype(typeof(global::game.combat.comms.Coord), obj.GetType());
        {
            var __fld__x = obj.x;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.SignedVariant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(__fld__x, dest);
        }
        {
            var __fld__y = obj.y;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.SignedVariant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(__fld__y, dest);
        }
        // Extension data kept by an earlier Read is written after the known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a Coord. Fields 1 and 2 have no presence flags, so a coordinate missing from the
    /// wire keeps whatever value the instance already had, or the default of a new object.
    /// </summary>
    private static global::game.combat.comms.Coord Read(global::game.combat.comms.Coord instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.Coord();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Hint tells the reader that the varint is zigzag encoded, so ReadInt32
                    // decodes it the same way Write encoded it. Without the hint, a -1 written as
                    // zigzag 1 would be read back as 1.
                    source.Hint(WireType.SignedVariant);
                    var __pack__x = source.ReadInt32();
                    instance.x = __pack__x;
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.Coord();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // This hint is repeated because each field is read on its own, and y uses the
                    // same zigzag encoding as x.
                    source.Hint(WireType.SignedVariant);
                    var __pack__y = source.ReadInt32();
                    instance.y = __pack__y;
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.Coord();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            instance = new global::game.combat.comms.Coord();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        
        return instance;
    }

    /// <summary>
    /// Writes FinalShipHealth with shipId as field 1 and shipHealth as field 2, each only when its
    /// Specified flag is set.
    /// </summary>
    private static void Write(global::game.combat.comms.FinalShipHealth obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::game.combat.comms.FinalShipHealth)) ThrowUnexpectedSubtype(typeof(global::game.combat.comms.FinalShipHealth), obj.GetType());
        if (obj.shipIdSpecified)
        {
            var __fld__shipId = obj.shipId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // shipId is a signed int written as a plain varint, not zigzag, so a negative id takes
            // ten bytes on the wire. The reader decodes it with a plain ReadInt32 to match.
            ProtoBuf.ProtoWriter.WriteInt32(__fld__shipId, dest);
        }
        if (obj.shipHealthSpecified)
        {
            var __fld__shipHealth = obj.shipHealth;
            // The health value is sent as a fixed four-byte float, matching the ReadSingle in the
            // Read below.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(__fld__shipHealth, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a FinalShipHealth. Each known field sets its own presence flag, so a message that
    /// carries only field 2 leaves shipIdSpecified false on a new object.
    /// </summary>
    private static global::game.combat.comms.FinalShipHealth Read(global::game.combat.comms.FinalShipHealth instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FinalShipHealth();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__shipId = source.ReadInt32();
                    instance.shipId = __pack__shipId;
                    instance.shipIdSpecified = true;
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FinalShipHealth();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__shipHealth = source.ReadSingle();
                    instance.shipHealth = __pack__shipHealth;
                    instance.shipHealthSpecified = true;
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FinalShipHealth();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            instance = new global::game.combat.comms.FinalShipHealth();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        
        return instance;
    }

    /// <summary>
    /// Writes a FleetDesc as fields 1 to 15. Scalar members are emitted only when their Specified
    /// flag is set, the ships list only when it is non-null, and the whole message ends with
    /// extension data.
    /// </summary>
    private static void Write(global::game.combat.comms.FleetDesc obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::game.combat.comms.FleetDesc)) ThrowUnexpectedSubtype(typeof(global::game.combat.comms.FleetDesc), obj.GetType());
        if (obj.ownerIDSpecified)
        {
            var __fld__ownerID = obj.ownerID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__ownerID, dest);
        }
        if (obj.externIdSpecified)
        {
            var __fld__externId = obj.externId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__externId, dest);
        }
        if (obj.externBIdSpecified)
        {
            var __fld__externBId = obj.externBId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__externBId, dest);
        }
        // The ships list is written as a repeated field 4, with each element in its own
        // length-delimited sub-message. A null list and an empty list both produce no bytes, so a
        // reader cannot tell them apart.
        if (obj.ships != null)
        {
            var __seq__ships = obj.ships;
            foreach (var __fld__ships in __seq__ships)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
                // StartSubItem returns a token that must be passed to the matching EndSubItem
                // after the element is written; the pairing lets the writer frame each element
                // with its length. The call in between resolves to the ShipDesc overload of Write.
                var token = ProtoBuf.ProtoWriter.StartSubItem(__fld__ships, dest);
                Write(__fld__ships, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        if (obj.healthSpecified)
        {
            var __fld__health = obj.health;
            // health is sent as a fixed 32-bit float.
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(__fld__health, dest);
        }
        if (obj.baseIndSpecified)
        {
            var __fld__baseInd = obj.baseInd;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__baseInd, dest);
        }
        if (obj.isAISpecified)
        {
            var __fld__isAI = obj.isAI;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            // isAI is written as a varint holding 0 or 1.
            ProtoBuf.ProtoWriter.WriteBoolean(__fld__isAI, dest);
        }
        if (obj.posxSpecified)
        {
            var __fld__posx = obj.posx;
            // posx and posy are unsigned varints, so they cannot carry negative positions, unlike
            // the zigzag-encoded coordinates of Coord and ModuleDesc.
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__posx, dest);
        }
        if (obj.posySpecified)
        {
            var __fld__posy = obj.posy;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__posy, dest);
        }
        if (obj.mapIdSpecified)
        {
            var __fld__mapId = obj.mapId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__mapId, dest);
        }
        if (obj.attackerIdSpecified)
        {
            var __fld__attackerId = obj.attackerId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
            // attackerId is signed but written as a plain varint, so a negative id takes ten
            // bytes; the reader uses a plain ReadInt32 to match.
            ProtoBuf.ProtoWriter.WriteInt32(__fld__attackerId, dest);
        }
        // aiTemplate is written only when the flag is set and the string is non-null. If the flag
        // is set but the string is null, nothing at all is written, not even the header.
        if (obj.aiTemplateSpecified)
        {
        var __fld__aiTemplate = obj.aiTemplate;
        if (__fld__aiTemplate != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(__fld__aiTemplate, dest);
        }
        }
        if (obj.playerDamageSpecified)
        {
            var __fld__playerDamage = obj.playerDamage;
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Fixed32, dest);
            // Both damage totals are fixed 32-bit floats in fields 13 and 14.
            ProtoBuf.ProtoWriter.WriteSingle(__fld__playerDamage, dest);
        }
        if (obj.aiDamageSpecified)
        {
            var __fld__aiDamage = obj.aiDamage;
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(__fld__aiDamage, dest);
        }
        if (obj.avatarIdSpecified)
        {
            var __fld__avatarId = obj.avatarId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__avatarId, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a FleetDesc, handling fields 1 to 15. Repeated ship entries are decoded as ShipDesc
    /// sub-messages, and any other field number goes into extension data.
    /// </summary>
    private static global::game.combat.comms.FleetDesc Read(global::game.combat.comms.FleetDesc instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__ownerID = source.ReadUInt32();
                    instance.ownerID = __pack__ownerID;
                    instance.ownerIDSpecified = true;
                    break;
                case 2:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__externId = source.ReadUInt32();
                    instance.externId = __pack__externId;
                    instance.externIdSpecified = true;
                    break;
                case 3:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__externBId = source.ReadUInt32();
                    instance.externBId = __pack__externBId;
                    instance.externBIdSpecified = true;
                    break;
                case 4:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The list already on the instance is reused when there is one, so new
                    // elements are appended after any existing ones instead of replacing them.
                    var __seq__ships = instance.ships;
                    if (__seq__ships == null) __seq__ships = new System.Collections.Generic.List<global::game.combat.comms.ShipDesc>();
                    // The current field number is captured so that TryReadFieldHeader below
                    // consumes only further headers with that same number. A run of consecutive
                    // field-4 entries is read in one pass, and a later field-4 entry after other
                    // fields re-enters this case.
                    int fld = source.FieldNumber;
                    do
                    {
                        // Each element is a length-delimited sub-item, and the token from
                        // StartSubItem must be handed to EndSubItem so the reader resumes exactly
                        // after that element.
                        var token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Casting null selects the ShipDesc overload of Read and makes it build a
                        // new object for each element, so no element is shared with an earlier
                        // one.
                        var ship = Read((global::game.combat.comms.ShipDesc)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        __seq__ships.Add(ship);
                    }
                    while (source.TryReadFieldHeader(fld));
                    break;
                case 5:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__health = source.ReadSingle();
                    instance.health = __pack__health;
                    instance.healthSpecified = true;
                    break;
                case 6:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__baseInd = source.ReadUInt32();
                    instance.baseInd = __pack__baseInd;
                    instance.baseIndSpecified = true;
                    break;
                case 7:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // ReadBoolean turns the varint into a bool, so the decoded value is a plain
                    // true or false.
                    var __pack__isAI = source.ReadBoolean();
                    instance.isAI = __pack__isAI;
                    instance.isAISpecified = true;
                    break;
                case 8:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__posx = source.ReadUInt32();
                    instance.posx = __pack__posx;
                    instance.posxSpecified = true;
                    break;
                case 9:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__posy = source.ReadUInt32();
                    instance.posy = __pack__posy;
                    instance.posySpecified = true;
                    break;
                case 10:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__mapId = source.ReadUInt32();
                    instance.mapId = __pack__mapId;
                    instance.mapIdSpecified = true;
                    break;
                case 11:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // A plain signed read, matching the writer, which sends attackerId without
                    // zigzag encoding.
                    var __pack__attackerId = source.ReadInt32();
                    instance.attackerId = __pack__attackerId;
                    instance.attackerIdSpecified = true;
                    break;
                case 12:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__aiTemplate = source.ReadString();
                    // If ReadString yields null, any earlier template is kept, but the presence
                    // flag is still set.
                    if (__pack__aiTemplate != null)
                        instance.aiTemplate = __pack__aiTemplate;
                    instance.aiTemplateSpecified = true;
                    break;
                case 13:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__playerDamage = source.ReadSingle();
                    instance.playerDamage = __pack__playerDamage;
                    instance.playerDamageSpecified = true;
                    break;
                case 14:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__aiDamage = source.ReadSingle();
                    instance.aiDamage = __pack__aiDamage;
                    instance.aiDamageSpecified = true;
                    break;
                case 15:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var __pack__avatarId = source.ReadUInt32();
                    instance.avatarId = __pack__avatarId;
                    instance.avatarIdSpecified = true;
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetDesc();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Unrecognised fields, such as 16 and above, are kept on the instance as
                    // extension data.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            instance = new global::game.combat.comms.FleetDesc();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        
        return instance;
    }

    /// <summary>
    /// Writes a FleetState, whose only known member is the list of ship states; it is written as a
    /// repeated field 1 of sub-messages and then followed by extension data.
    /// </summary>
    private static void Write(global::game.combat.comms.FleetState obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::game.combat.comms.FleetState)) ThrowUnexpectedSubtype(typeof(global::game.combat.comms.FleetState), obj.GetType());
        if (obj.shipstates != null)
        {
            var __seq__shipstates = obj.shipstates;
            foreach (var __fld__shipstates in __seq__shipstates)
            {
                // Each ShipState gets its own field-1 header and length-delimited frame. The
                // element itself is written by the ShipState overload of Write, chosen from the
                // element's static type.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(__fld__shipstates, dest);
                Write(__fld__shipstates, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Decodes a FleetState. Field 1 entries are collected as ShipState sub-messages, and all other
    /// fields go into extension data.
    /// </summary>
    private static global::game.combat.comms.FleetState Read(global::game.combat.comms.FleetState instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // An existing list on the instance is reused when present, so entries read now
                    // are appended after any already held.
                    var __seq__shipstates = instance.shipstates;
                    if (__seq__shipstates == null) __seq__shipstates = new System.Collections.Generic.List<global::game.combat.comms.ShipState>();
                    // As in the FleetDesc ship loop, consecutive field-1 headers are consumed in
                    // one pass through TryReadFieldHeader with the captured number.
                    int fld = source.FieldNumber;
                    do
                    {
                        var token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The null cast picks the ShipState overload of Read and gives each entry
                        // a new object.
                        var shipState = Read((global::game.combat.comms.ShipState)null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        __seq__shipstates.Add(shipState);
                    }
                    while (source.TryReadFieldHeader(fld));
                    break;
                default:
                    if (instance == null)
                    {
                        instance = new global::game.combat.comms.FleetState();
                        ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null)
        {
            instance = new global::game.combat.comms.FleetState();
            ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        
        return instance;
    }

    /// <summary>
    /// Writes a ModuleDesc as fields 1 to 11. The entity is written as a nested sub-message when it
    /// is non-null, each scalar only when its Specified flag is set, and extension data comes last.
    /// </summary>
    private static void Write(global::game.combat.comms.ModuleDesc obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::game.combat.comms.ModuleDesc)) ThrowUnexpectedSubtype(typeof(global::game.combat.comms.ModuleDesc), obj.GetType());
        if (obj.entity != null)
        {
            var __fld__entity = obj.entity;
            // The entity is framed as a length-delimited sub-message; the Write call inside the
            // frame resolves to the overload for the entity member's declared type.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(__fld__entity, dest);
            Write(__fld__entity, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        if (obj.xSpecified)
        {
            var __fld__x = obj.x;
            // Module grid positions use zigzag SignedVariant, like Coord, so negative offsets stay
            // short on the wire. A reader must give the matching hint to decode them correctly.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.SignedVariant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(__fld__x, dest);
        }
        if (obj.ySpecified)
        {
            var __fld__y = obj.y;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.SignedVariant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(__fld__y, dest);
        }
        if (obj.baseIndSpecified)
        {
            var __fld__baseInd = obj.baseInd;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            // baseInd is an unsigned varint, the same encoding FleetDesc uses for its own baseInd
            // field.
            ProtoBuf.ProtoWriter.WriteUInt32(__fld__baseInd, dest);
        }
        if (obj.resourceSpecified)
        {
            var __fld__resource = obj.resource;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, dest);
            // resource, minHealth and damageScaler are each sent as fixed 32-bit floats in fields
            // 5, 9 and 11.
            ProtoBuf.ProtoWriter.WriteSingle(__fld__resource, dest);
        }
        if (obj.rotationSpecified)
        {
            var __fld__rotation = obj.rotation;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            // rotation is stored as a bool and written as a varint holding 0 or 1, so only two
            // states can be sent.
            ProtoBuf.ProtoWriter.WriteBoolean(__fld__rotation, dest);
        }
        if (obj.noPowerSpecified)
        {
            var __fld__noPower = obj.noPower;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(__fld__noPower, dest);
        }
        if (obj.unknownModuleSpecified)
        {
            var __fld__unknownModule = obj.unknownModule;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteBoolean(__fld__unknownModule, dest);
        }
        if (obj.minHealthSpecified)
        {
            var __fld__minHealth = obj.minHealth;
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(__fld__minHealth, dest);
        }
        // As with aiTemplate, tag needs both its Specified flag and a non-null string. If either
        // is missing, field 10 is left out entirely.
        if (obj.tagSpecified)
        {
        var __fld__tag = obj.tag;
        if (__fld__tag != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(__fld__tag, dest);
        }
        }
        if (obj.damageScalerSpecified)
        {
            var __fld__damageScaler = obj.damageScaler;
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed32, dest);
            ProtoBuf.ProtoWriter.WriteSingle(__fld__damageScaler, dest);
        }
        // Stored extension data is written last, after field 11, so fields that this code does not
        // know still reach the output.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}

#pragma warning restore CS1591, CS0612
