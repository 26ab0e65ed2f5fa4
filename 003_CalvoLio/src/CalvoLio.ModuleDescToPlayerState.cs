public sealed partial class CalvoLio : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads a ModuleDesc, merging into instance when one is passed. When instance is null, the
    /// object is created as soon as the first field arrives, or at the end if none do, so the
    /// result is non-null whenever no exception is thrown. Each recognised field sets its value
    /// together with its matching Specified flag, which is how a later writer tells a field that
    /// was sent as zero or false from one that was never sent.
    /// </summary>
    private static global::game.combat.comms.ModuleDesc Read(global::game.combat.comms.ModuleDesc instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the field number of the next key and 0 once the current message
        // or sub-item is exhausted, so the loop stops at the enclosing length boundary rather than
        // at the end of the whole stream.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        // NoteObject registers the new instance with the reader before any of its
                        // contents are read, so reference-tracked data pointing back to it can
                        // resolve. This create-if-null block repeats in every case because any
                        // field may be the first one to arrive.
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    // The existing entity, if any, is handed to the nested Read, so repeated
                    // occurrences of field 1 merge into one CombatEntityDesc rather than each
                    // replacing the last.
                    global::game.combat.comms.CombatEntityDesc val = instance.entity;
                    // StartSubItem reads the length prefix and confines the reader to that many
                    // bytes. EndSubItem must follow the nested Read to restore the outer limit, so
                    // the two calls always pair around it.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::game.combat.comms.CombatEntityDesc val2 = Read(val, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // The entity is assigned only when the nested read returned an object, so a
                    // null result leaves any earlier entity in place.
                    if (val2 != null)
                    {
                        instance.entity = val2;
                    }
                    continue;
                case 2:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    // The SignedVariant hint makes the following ReadInt32 decode a zigzag varint:
                    // a wire value of 3 becomes -2 and 4 becomes 2. Both x and y are read this
                    // way; no other field in this method is.
                    source.Hint(global::ProtoBuf.WireType.SignedVariant);
                    instance.x = source.ReadInt32();
                    instance.xSpecified = true;
                    continue;
                case 3:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    source.Hint(global::ProtoBuf.WireType.SignedVariant);
                    instance.y = source.ReadInt32();
                    instance.ySpecified = true;
                    continue;
                case 4:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    // baseInd is read as an unsigned varint, so values above int.MaxValue, up to
                    // 4294967295, come through unchanged.
                    instance.baseInd = source.ReadUInt32();
                    instance.baseIndSpecified = true;
                    continue;
                case 5:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    instance.resource = source.ReadSingle();
                    instance.resourceSpecified = true;
                    continue;
                case 6:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    instance.rotation = source.ReadBoolean();
                    instance.rotationSpecified = true;
                    continue;
                case 7:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    instance.noPower = source.ReadBoolean();
                    instance.noPowerSpecified = true;
                    continue;
                case 8:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    instance.unknownModule = source.ReadBoolean();
                    instance.unknownModuleSpecified = true;
                    continue;
                case 9:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    instance.minHealth = source.ReadSingle();
                    instance.minHealthSpecified = true;
                    continue;
                case 10:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    // A null string leaves any earlier tag in place, yet tagSpecified is still set
                    // to true. The flag therefore records that field 10 was present, not that tag
                    // holds a value.
                    string text = source.ReadString();
                    if (text != null)
                    {
                        instance.tag = text;
                    }
                    instance.tagSpecified = true;
                    continue;
                case 11:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
                    }
                    instance.damageScaler = source.ReadSingle();
                    instance.damageScalerSpecified = true;
                    continue;
            }
            // Every field number not handled by the switch, for example 12, falls through to here.
            // The instance is created if needed, and the raw field is kept as extension data on
            // the IExtensible object rather than being dropped.
            if (instance == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
        }
        // Reached with instance still null only when the message carried no fields at all; the
        // result is then a fresh ModuleDesc with every Specified flag false.
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleDesc(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a ModuleState as protobuf fields 1 to 8 in ascending order. Each scalar is skipped
    /// when its Specified flag is false, and each reference is skipped when it is null.
    /// </summary>
    private static void Write(global::game.combat.comms.ModuleState instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact ModuleState type is accepted. An instance of any derived type makes
        // ThrowUnexpectedSubtype throw before anything is written.
        if (instance.GetType() != typeof(global::game.combat.comms.ModuleState))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.ModuleState), instance.GetType());
        }
        global::game.combat.comms.CombatEntityState entity = instance.entity;
        if (entity != null)
        {
            // Wire type String marks field 1 as a length-delimited nested message. StartSubItem
            // and EndSubItem must pair around the nested Write, because the length prefix covers
            // exactly the bytes written between them.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(entity, dest);
            Write(entity, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        if (instance.gridXSpecified)
        {
            int val = instance.gridX;
            // gridX is written as a plain, non-zigzag varint, matching the ModuleState reader
            // below, which gives no SignedVariant hint. The key for field 2 is (2 << 3) | 0 =
            // 0x10, and a negative value such as -1 is sign-extended to ten bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        if (instance.gridYSpecified)
        {
            int val2 = instance.gridY;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
        }
        if (instance.rotationSpecified)
        {
            bool val3 = instance.rotation;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val3, dest);
        }
        if (instance.noPowerSpecified)
        {
            bool val4 = instance.noPower;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val4, dest);
        }
        if (instance.unknownModuleSpecified)
        {
            bool val5 = instance.unknownModule;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(val5, dest);
        }
        // A tag that is marked specified but is null writes nothing at all, so reading the output
        // back leaves tagSpecified false.
        if (instance.tagSpecified)
        {
            string val6 = instance.tag;
            if (val6 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val6, dest);
            }
        }
        if (instance.minefieldStatusSpecified)
        {
            global::game.combat.comms.ModuleState.MinefieldStatus minefieldStatus = instance.minefieldStatus;
            // The header is written before the switch, so for an unrecognised enum value it is
            // already in dest when ThrowEnumException throws.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            // Each member maps by name to a fixed wire number from 0 to 3, rather than by cast, so
            // the wire values do not depend on the enum's numeric values. Any other value, such as
            // an integer 7 cast to the enum, throws.
            switch (minefieldStatus)
            {
                case global::game.combat.comms.ModuleState.MinefieldStatus.NOT_TRIGGERED:
                    global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                    break;
                case global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_FAILED:
                    global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                    break;
                case global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_SUCCEEDED:
                    global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                    break;
                case global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_CONTINUING:
                    global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                    break;
                default:
                    global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, minefieldStatus);
                    break;
            }
        }
        // Extension data collected by a previous Read is appended after the known fields, so
        // unknown field numbers survive a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Counterpart of the ModuleState Write above, using the same field numbers 1 to 8. As with
    /// ModuleDesc, a passed instance is merged into, and null yields a new object even for an empty
    /// message.
    /// </summary>
    private static global::game.combat.comms.ModuleState Read(global::game.combat.comms.ModuleState instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
                    }
                    global::game.combat.comms.CombatEntityState val = instance.entity;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // The nested read receives the current entity, so a repeated field 1 merges
                    // into it rather than starting over.
                    global::game.combat.comms.CombatEntityState val2 = Read(val, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val2 != null)
                    {
                        instance.entity = val2;
                    }
                    continue;
                case 2:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
                    }
                    // No hint precedes this read, so the value is decoded as a plain varint: a
                    // wire value of 3 reads as 3 here, where ModuleDesc's x would read it as -2.
                    instance.gridX = source.ReadInt32();
                    instance.gridXSpecified = true;
                    continue;
                case 3:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
                    }
                    instance.gridY = source.ReadInt32();
                    instance.gridYSpecified = true;
                    continue;
                case 4:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
                    }
                    instance.rotation = source.ReadBoolean();
                    instance.rotationSpecified = true;
                    continue;
                case 5:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
                    }
                    instance.noPower = source.ReadBoolean();
                    instance.noPowerSpecified = true;
                    continue;
                case 6:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
                    }
                    instance.unknownModule = source.ReadBoolean();
                    instance.unknownModuleSpecified = true;
                    continue;
                case 7:
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
                    }
                    // As with ModuleDesc's tag, a null string keeps the earlier tag, but
                    // tagSpecified is still set to true.
                    string text = source.ReadString();
                    if (text != null)
                    {
                        instance.tag = text;
                    }
                    instance.tagSpecified = true;
                    continue;
                case 8:
                {
                    if (instance == null)
                    {
                        global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
                    }
                    // The enum arrives as a plain int32 and is mapped back by explicit cases,
                    // mirroring the mapping in Write.
                    int enumValue = source.ReadInt32();
                    global::game.combat.comms.ModuleState.MinefieldStatus val3;
                    switch (enumValue)
                    {
                        case 0:
                            val3 = global::game.combat.comms.ModuleState.MinefieldStatus.NOT_TRIGGERED;
                            break;
                        case 1:
                            val3 = global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_FAILED;
                            break;
                        case 2:
                            val3 = global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_SUCCEEDED;
                            break;
                        case 3:
                            val3 = global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_CONTINUING;
                            break;
                        default:
                            // ThrowEnumException throws for any number outside 0 to 3, such as 5.
                            // The assignment after it is not reached when the call throws; it
                            // gives val3 a definite value for the compiler.
                            source.ThrowEnumException(typeof(global::game.combat.comms.ModuleState.MinefieldStatus), enumValue);
                            val3 = global::game.combat.comms.ModuleState.MinefieldStatus.NOT_TRIGGERED;
                            break;
                    }
                    instance.minefieldStatus = val3;
                    instance.minefieldStatusSpecified = true;
                    continue;
                }
            }
            if (instance == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
            }
            // Unknown fields are kept as extension data here, and Write re-emits them at the end.
            source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.ModuleState(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a lone MinefieldStatus as field 1 of a message, using the same 0 to 3 mapping as the
    /// field inside ModuleState. An unrecognised value throws after the header has already been
    /// written.
    /// </summary>
    private static void Write(global::game.combat.comms.ModuleState.MinefieldStatus instance, global::ProtoBuf.ProtoWriter dest)
    {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch (instance)
        {
            case global::game.combat.comms.ModuleState.MinefieldStatus.NOT_TRIGGERED:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_FAILED:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_SUCCEEDED:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_CONTINUING:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            default:
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, instance);
                break;
        }
    }

    /// <summary>
    /// Reads a bare int32 with no field header of its own, so the reader must already be positioned
    /// on the value. The value is then mapped to MinefieldStatus by the same 0 to 3 table.
    /// </summary>
    private static global::game.combat.comms.ModuleState.MinefieldStatus Read(global::game.combat.comms.ModuleState.MinefieldStatus instance, global::ProtoBuf.ProtoReader source)
    {
        int num = source.ReadInt32();
        global::game.combat.comms.ModuleState.MinefieldStatus result;
        switch (num)
        {
            case 0:
                result = global::game.combat.comms.ModuleState.MinefieldStatus.NOT_TRIGGERED;
                break;
            case 1:
                result = global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_FAILED;
                break;
            case 2:
                result = global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_SUCCEEDED;
                break;
            case 3:
                result = global::game.combat.comms.ModuleState.MinefieldStatus.TRIGGERED_CONTINUING;
                break;
            default:
                // Numbers outside 0 to 3 throw. The fallback to NOT_TRIGGERED only satisfies
                // definite assignment and is not reached when the call throws.
                source.ThrowEnumException(typeof(global::game.combat.comms.ModuleState.MinefieldStatus), num);
                result = global::game.combat.comms.ModuleState.MinefieldStatus.NOT_TRIGGERED;
                break;
        }
        return result;
    }

    /// <summary>
    /// Writes PingPong as field 1, id, only when idSpecified is true, followed by any extension
    /// data. An instance with idSpecified false and no extension data produces an empty message.
    /// </summary>
    private static void Write(global::game.combat.comms.PingPong instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::game.combat.comms.PingPong))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.PingPong), instance.GetType());
        }
        if (instance.idSpecified)
        {
            uint val = instance.id;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            // id is an unsigned varint, so 300 is written as the two bytes 0xAC 0x02 after the key
            // 0x08.
            global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads PingPong, with the same lazy creation as the other readers. Field 1 sets id and
    /// idSpecified; every other field number is kept as extension data.
    /// </summary>
    private static global::game.combat.comms.PingPong Read(global::game.combat.comms.PingPong instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // With only one known field number, a single comparison stands in for a switch. A
            // repeated field 1 simply overwrites id, so the last occurrence wins.
            if (num == 1)
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.PingPong(), source);
                }
                instance.id = source.ReadUInt32();
                instance.idSpecified = true;
                continue;
            }
            if (instance == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.PingPong(), source);
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.PingPong(), source);
        }
        return instance;
    }

    /// <summary>
    /// Same shape as the PingPong writer, for userID: written as field 1 only when userIDSpecified
    /// is true, then extension data.
    /// </summary>
    private static void Write(global::game.combat.comms.PlayerDesc instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::game.combat.comms.PlayerDesc))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.PlayerDesc), instance.GetType());
        }
        if (instance.userIDSpecified)
        {
            uint val = instance.userID;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads PlayerDesc. Field 1 sets userID and its flag, anything else becomes extension data,
    /// and an empty message still yields a new object.
    /// </summary>
    private static global::game.combat.comms.PlayerDesc Read(global::game.combat.comms.PlayerDesc instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.PlayerDesc(), source);
                }
                instance.userID = source.ReadUInt32();
                instance.userIDSpecified = true;
                continue;
            }
            if (instance == null)
            {
                global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.PlayerDesc(), source);
            }
            source.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::game.combat.comms.PlayerDesc(), source);
        }
        return instance;
    }

    /// <summary>
    /// Writes PlayerState. Scalars are written only when their Specified flag is set, sub-messages
    /// only when non-null, and each list as one field entry per element. The same exact-type check
    /// as the other writers runs first.
    /// </summary>
    private static void Write(global::game.combat.comms.PlayerState instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::game.combat.comms.PlayerState))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.PlayerState), instance.GetType());
        }
        if (instance.useridSpecified)
        {
            int val = instance.userid;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
        }
        // fleetstate and basestate are single nested messages, fields 2 and 3. Each is written
        // through its own Write overload between a StartSubItem and EndSubItem pair.
        global::game.combat.comms.FleetState fleetstate = instance.fleetstate;
        if (fleetstate != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(fleetstate, dest);
            Write(fleetstate, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::game.combat.comms.BaseState basestate = instance.basestate;
        if (basestate != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(basestate, dest);
            Write(basestate, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
        }
        // Each projectile gets its own field-4 header and length-delimited body, which is the
        // unpacked repeated encoding. Three projectiles produce three field-4 entries in list
        // order, and a null or empty list writes nothing.
        System.Collections.Generic.List<global::game.combat.comms.ProjectileState> projectilestates = instance.projectilestates;
        if (projectilestates != null)
        {
            foreach (global::game.combat.comms.ProjectileState item in projectilestates)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }
        }
        // strikersstates follows the same per-element pattern under field 5.
        System.Collections.Generic.List<global::game.combat.comms.StrikersState> strikersstates = instance.strikersstates;
        if (strikersstates != null)
        {
            foreach (global::game.combat.comms.StrikersState item2 in strikersstates)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(item2, dest);
                Write(item2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
            }
        }
        // beamstates follows the same per-element pattern under field 6.
        System.Collections.Generic.List<global::game.combat.comms.BeamState> beamstates = instance.beamstates;
        if (beamstates != null)
        {
            foreach (global::game.combat.comms.BeamState item3 in beamstates)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoWriter.StartSubItem(item3, dest);
                Write(item3, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
            }
        }
        // starstates follows the same per-element pattern under field 7; the field numbers of all
        // four lists are fixed by these headers.
        System.Collections.Generic.List<global::game.combat.comms.Star> starstates = instance.starstates;
        if (starstates != null)
        {
            foreach (global::game.combat.comms.Star item4 in starstates)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token6 = global::ProtoBuf.ProtoWriter.StartSubItem(item4, dest);
                Write(item4, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token6, dest);
            }
        }
        if (instance.battleOutcomeSpecified)
        {
            // battleOutcome is a signed int written as a plain varint, so a negative outcome takes
            // ten bytes on the wire.
            int val2 = instance.battleOutcome;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
        }
        if (instance.maxHealthSpecified)
        {
            float val3 = instance.maxHealth;
            // maxHealth is the only Fixed32 field here: always four little-endian bytes, preceded
            // by the key (13 << 3) | 5 = 0x6D. After field 8 the next number this method writes is
            // 13; numbers 9 to 12 are never emitted.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(val3, dest);
        }
        if (instance.baseLevelSpecified)
        {
            int val4 = instance.baseLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val4, dest);
        }
        if (instance.playerNameSpecified)
        {
            // playerName marked as specified but null is skipped, the same rule as tag in
            // ModuleState.
            string val5 = instance.playerName;
            if (val5 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val5, dest);
            }
        }
        if (instance.fleetLevelSpecified)
        {
            // From field 16 upward the key needs two bytes: (16 << 3) | 0 = 128 encodes as the
            // varint 0x80 0x01.
            int val6 = instance.fleetLevel;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(val6, dest);
        }
        if (instance.allianceIdSpecified)
        {
            // allianceId and allianceTag follow the same rule as playerName: a value marked
            // specified but null writes nothing.
            string val7 = instance.allianceId;
            if (val7 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val7, dest);
            }
        }
        if (instance.allianceTagSpecified)
        {
            string val8 = instance.allianceTag;
            if (val8 != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(val8, dest);
            }
        }
        if (instance.avatarIdSpecified)
        {
            uint val9 = instance.avatarId;
            // avatarId is written as an unsigned varint, so its full uint range is preserved
            // without sign extension.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(val9, dest);
        }
        // Extension data goes last, after field 19, so any unknown fields captured on read are
        // written back behind all known ones.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
