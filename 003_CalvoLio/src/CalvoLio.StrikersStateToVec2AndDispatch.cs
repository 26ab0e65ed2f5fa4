public sealed partial class CalvoLio : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds or fills a StrikersState from the reader, one field per loop pass, in whatever order
    /// the fields arrive. A non-null instance is updated in place; a null one is created on the
    /// first field seen. Reading into an existing object therefore merges the stream into it, and
    /// fields absent from the stream keep their old values and old Specified flags.
    /// </summary>
    private static global::game.combat.comms.StrikersState Read(global::game.combat.comms.StrikersState instance, global::ProtoBuf.ProtoReader source)
    {
        // Holds the enum decoded in case 7 before it is copied to instance.hit. It is declared
        // once for the whole loop rather than inside that case.
        global::game.combat.comms.StrikersState.StrikersHitState hit = default(global::game.combat.comms.StrikersState.StrikersHitState);
        int fieldNumber;
        // ReadFieldHeader yields the next field number, or 0 once the message's data is used up,
        // which ends the loop. Each case must consume its field's payload; otherwise the next
        // header read would start in the middle of a value.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    // Every case repeats this lazy creation so that an instance exists before any
                    // assignment. NoteObject registers the new object with the reader right after
                    // construction, before any of its contents are read.
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        float __x = source.ReadSingle();
                        instance.x = __x;
                    }
                    // The Specified flag records that field 1 actually arrived, so other code can
                    // tell an explicit 0 from an x that was never sent. Each field case below
                    // pairs its value with such a flag in the same way.
                    instance.xSpecified = true;
                    break;
                case 2:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        float __y = source.ReadSingle();
                        instance.y = __y;
                    }
                    instance.ySpecified = true;
                    break;
                case 3:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // Field 3 is an unsigned 32-bit id. ReadUInt32 decodes it according to the
                        // wire type given by the header just read.
                        uint __id = source.ReadUInt32();
                        instance.id = __id;
                    }
                    instance.idSpecified = true;
                    break;
                case 4:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // isLanding is decoded by ReadBoolean. As with every field here, a field
                        // that appears twice overwrites the earlier value, so the last one wins.
                        bool __isLanding = source.ReadBoolean();
                        instance.isLanding = __isLanding;
                    }
                    instance.isLandingSpecified = true;
                    break;
                case 5:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // Unlike the neighbouring cases, health is assigned straight from the reader
                    // with no temporary local. The outcome is the same.
                    instance.health = source.ReadSingle();
                    instance.healthSpecified = true;
                    break;
                case 6:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // z arrives as field 6, after health in field 5, so the numbering does not
                        // follow the x, y, z grouping. The order of fields in the stream is also
                        // free, because each case is chosen by number alone.
                        float __z = source.ReadSingle();
                        instance.z = __z;
                    }
                    instance.zSpecified = true;
                    break;
                case 7:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // The hit state arrives as a plain int and is mapped to the enum by
                        // explicit value rather than by a cast, so only 0 through 4 are accepted.
                        // For example, a wire value of 3 becomes DETONATE.
                        int __hit = source.ReadInt32();
                        switch (__hit)
                        {
                            case 0:
                                hit = global::game.combat.comms.StrikersState.StrikersHitState.NONE;
                                break;
                            case 1:
                                hit = global::game.combat.comms.StrikersState.StrikersHitState.SPLODE;
                                break;
                            case 2:
                                hit = global::game.combat.comms.StrikersState.StrikersHitState.RELEASE;
                                break;
                            case 3:
                                hit = global::game.combat.comms.StrikersState.StrikersHitState.DETONATE;
                                break;
                            case 4:
                                hit = global::game.combat.comms.StrikersState.StrikersHitState.FINISHED;
                                break;
                            default:
                                // Any other number, for example 5 or -1, is handed to
                                // ThrowEnumException together with the enum type and the offending
                                // value.
                                source.ThrowEnumException(typeof(global::game.combat.comms.StrikersState.StrikersHitState), __hit);
                                break;
                        }
                    }
                    // Both the value and its Specified flag are set only when field 7 is present.
                    // A message without field 7 leaves instance.hit as it was.
                    instance.hit = hit;
                    instance.hitSpecified = true;
                    break;
                case 8:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        uint __usageLimit = source.ReadUInt32();
                        instance.usageLimit = __usageLimit;
                    }
                    instance.usageLimitSpecified = true;
                    break;
                case 9:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // targetId is a plain unsigned number on the wire. Nothing here checks
                        // that it refers to anything.
                        uint __targetId = source.ReadUInt32();
                        instance.targetId = __targetId;
                    }
                    instance.targetIdSpecified = true;
                    break;
                case 10:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.fuel = source.ReadSingle();
                    instance.fuelSpecified = true;
                    break;
                // Field numbers jump from 10 to 15 here. Numbers 11 to 14, like any other unlisted
                // number, fall to the default case and are kept as extension data rather than
                // dropped.
                case 15:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        string __strikerstype = source.ReadString();
                        // A null string leaves whatever strikerstype the instance already held,
                        // yet the Specified flag below is still set.
                        if(__strikerstype != null)
                        {
                            instance.strikerstype = __strikerstype;
                        }
                    }
                    instance.strikerstypeSpecified = true;
                    break;
                case 16:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        uint __ownerInd = source.ReadUInt32();
                        instance.ownerInd = __ownerInd;
                    }
                    instance.ownerIndSpecified = true;
                    break;
                case 17:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // slotInd, like ownerInd above, is read as an unsigned 32-bit value and
                        // stored without any range check.
                        uint __slotInd = source.ReadUInt32();
                        instance.slotInd = __slotInd;
                    }
                    instance.slotIndSpecified = true;
                    break;
                // Unknown field numbers are stored on the instance through AppendExtensionData
                // instead of being discarded. A later write can then emit them again, as the Vec2
                // writer below does with its own extension data.
                default:
                    if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        // This runs when the stream held no fields and no instance was passed in. The method
        // therefore never returns null; an empty message yields a freshly constructed object.
        if(instance == null) { instance = new global::game.combat.comms.StrikersState(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a StrikersHitState as field 1 holding the enum's wire number. The mapping mirrors the
    /// Read below case for case, so a value written here reads back as the same member.
    /// </summary>
    private static void Write(global::game.combat.comms.StrikersState.StrikersHitState value, global::ProtoBuf.ProtoWriter dest)
    {
        // Field 1 uses the Variant wire type, so the number follows as a varint. For example,
        // RELEASE produces this header followed by the single byte 2.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        switch ((global::game.combat.comms.StrikersState.StrikersHitState)value)
        {
            case global::game.combat.comms.StrikersState.StrikersHitState.NONE:
                global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
                break;
            case global::game.combat.comms.StrikersState.StrikersHitState.SPLODE:
                global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
                break;
            case global::game.combat.comms.StrikersState.StrikersHitState.RELEASE:
                global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
                break;
            case global::game.combat.comms.StrikersState.StrikersHitState.DETONATE:
                global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
                break;
            case global::game.combat.comms.StrikersState.StrikersHitState.FINISHED:
                global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
                break;
            default:
                // Values outside the five named members, such as an arbitrary int cast to the
                // enum, reach ThrowEnumException instead of being written as raw numbers.
                global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
                break;
        }
    }

    /// <summary>
    /// Decodes an enum value from the reader. The value argument is never consulted, so the result
    /// depends only on the stream. Deserialize reaches it through _90 below for key 90.
    /// </summary>
    private static global::game.combat.comms.StrikersState.StrikersHitState Read(global::game.combat.comms.StrikersState.StrikersHitState value, global::ProtoBuf.ProtoReader source)
    {
        // This maps 0 to 4 to the same members the writer above emits; for example, 4 becomes
        // FINISHED.
        int __value = source.ReadInt32();
        switch (__value)
        {
            case 0:
                return global::game.combat.comms.StrikersState.StrikersHitState.NONE;
            case 1:
                return global::game.combat.comms.StrikersState.StrikersHitState.SPLODE;
            case 2:
                return global::game.combat.comms.StrikersState.StrikersHitState.RELEASE;
            case 3:
                return global::game.combat.comms.StrikersState.StrikersHitState.DETONATE;
            case 4:
                return global::game.combat.comms.StrikersState.StrikersHitState.FINISHED;
            default:
                source.ThrowEnumException(typeof(global::game.combat.comms.StrikersState.StrikersHitState), __value);
                break;
        }
        // This line is reached only if ThrowEnumException returns instead of throwing, in which
        // case the enum's zero value is returned.
        return default(global::game.combat.comms.StrikersState.StrikersHitState);
    }
    
    /// <summary>
    /// Serializes a Vec2 as two fixed-width floats, followed by any unknown fields that were
    /// captured when it was read.
    /// </summary>
    private static void Write(global::game.combat.comms.Vec2 instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only an exact Vec2 is accepted; a subclass instance is rejected through
        // ThrowUnexpectedSubtype. This writer knows only Vec2's own two fields, so it would
        // otherwise drop anything a subtype adds.
        if(!object.ReferenceEquals(instance.GetType(), typeof(global::game.combat.comms.Vec2))) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.Vec2), instance.GetType());
        // Fixed32 stores each float as exactly four bytes. Each coordinate therefore costs a
        // one-byte header plus four bytes regardless of its value, and both are written even when
        // zero.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(instance.x, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
        global::ProtoBuf.ProtoWriter.WriteSingle(instance.y, dest);
        // Re-emits the fields that Read stored through AppendExtensionData, so a Vec2 that is read
        // and written back keeps fields this model has no case for.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Uses the same lazy-create, loop-until-zero pattern as the StrikersState reader, but Vec2 has
    /// no Specified flags. A missing x or y simply keeps its prior value, or whatever the
    /// constructor left on a new object.
    /// </summary>
    private static global::game.combat.comms.Vec2 Read(global::game.combat.comms.Vec2 instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                case 1:
                    if(instance == null) { instance = new global::game.combat.comms.Vec2(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        float __x = source.ReadSingle();
                        // The last occurrence of field 1 wins if the stream repeats it.
                        instance.x = __x;
                    }
                    break;
                case 2:
                    if(instance == null) { instance = new global::game.combat.comms.Vec2(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        float __y = source.ReadSingle();
                        instance.y = __y;
                    }
                    break;
                default:
                    if(instance == null) { instance = new global::game.combat.comms.Vec2(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // Any field other than 1 or 2 is kept as extension data, which the Vec2 writer
                    // above appends after y.
                    source.AppendExtensionData(instance);
                    break;
            }
        // An empty stream still produces a new Vec2, so callers always get a non-null result.
        if(instance == null) { instance = new global::game.combat.comms.Vec2(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    
    /// <summary>
    /// Maps a runtime type to the integer key that Serialize and Deserialize switch on, using the
    /// knownTypes lookup. A type that lookup does not contain gets -1.
    /// </summary>
    protected override int GetKeyImpl(global::System.Type type)
    {
        int value;
        // TryGetValue leaves value at 0 on a miss, so the explicit -1 is what keeps an unknown
        // type from looking like the key-0 type.
        if(knownTypes.TryGetValue(type, out value)) return value;
        return -1;
    }
    
    /// <summary>
    /// Dispatches a serialize request by key: it casts value to the type assigned to that key and
    /// calls the matching Write overload. Keys run from 0 to 91 and must line up with the numbers
    /// GetKeyImpl returns; a value of another type fails at the cast.
    /// </summary>
    protected override void Serialize(int key, object value, global::ProtoBuf.ProtoWriter dest)
    {
        // Each case casts to exactly the type its key stands for, and that cast type picks the
        // matching Write overload at compile time. Changing a key's type means changing both this
        // case and the matching case in Deserialize.
        switch(key)
        {
            case 0:
                // For key 0, a value that is not an Action throws at the cast before anything is
                // written to dest.
                Write((global::com.belvora.net.proto.Action) value, dest);
                break;
            case 1:
                Write((global::com.belvora.net.proto.ActionHandler) value, dest);
                break;
            case 2:
                Write((global::com.belvora.net.proto.Actions) value, dest);
                break;
            case 3:
                Write((global::com.belvora.net.proto.AuthenticationResponse) value, dest);
                break;
            case 4:
                Write((global::com.belvora.net.proto.ErrorCodes) value, dest);
                break;
            case 5:
                Write((global::com.belvora.net.proto.ErrorResponse) value, dest);
                break;
            case 6:
                Write((global::com.belvora.net.proto.GenericResponse) value, dest);
                break;
            case 7:
                Write((global::com.belvora.net.proto.GPActions) value, dest);
                break;
            case 8:
                Write((global::com.belvora.net.proto.GPBaseMessage) value, dest);
                break;
            case 9:
                Write((global::com.belvora.net.proto.GPBaseResponse) value, dest);
                break;
            case 10:
                Write((global::com.belvora.net.proto.GPCombatBaseResponse) value, dest);
                break;
            case 11:
                Write((global::com.belvora.net.proto.GPCombatCreateBattleRequest) value, dest);
                break;
            case 12:
                Write((global::com.belvora.net.proto.GPCombatCreateTutorialBattleRequest) value, dest);
                break;
            case 13:
                Write((global::com.belvora.net.proto.GPCombatMessage) value, dest);
                break;
            case 14:
                Write((global::com.belvora.net.proto.GPCombatPing) value, dest);
                break;
            case 15:
                Write((global::com.belvora.net.proto.GPCombatPong) value, dest);
                break;
            case 16:
                Write((global::com.belvora.net.proto.GPCombatRequest) value, dest);
                break;
            case 17:
                Write((global::com.belvora.net.proto.GPCombatSectorResponse) value, dest);
                break;
            case 18:
                Write((global::com.belvora.net.proto.GPCombatTestConnection) value, dest);
                break;
            case 19:
                Write((global::com.belvora.net.proto.GPFrameworkApiMessage) value, dest);
                break;
            case 20:
                Write((global::com.belvora.net.proto.GPFrameworkApiResponse) value, dest);
                break;
            case 21:
                Write((global::com.belvora.net.proto.GPGameFlagsStatusResponse) value, dest);
                break;
            case 22:
                Write((global::com.belvora.net.proto.GPGatewayPing) value, dest);
                break;
            case 23:
                Write((global::com.belvora.net.proto.GPGatewayPong) value, dest);
                break;
            case 24:
                Write((global::com.belvora.net.proto.GPGetGameFlagsStatusRequest) value, dest);
                break;
            case 25:
                Write((global::com.belvora.net.proto.GPHelloWorld) value, dest);
                break;
            case 26:
                Write((global::com.belvora.net.proto.GPHydraMessage) value, dest);
                break;
            case 27:
                Write((global::com.belvora.net.proto.GPHydraResponse) value, dest);
                break;
            case 28:
                Write((global::com.belvora.net.proto.GPLogGenericEventMessage) value, dest);
                break;
            case 29:
                Write((global::com.belvora.net.proto.GPPlayerBroadcastLocalisedMessage) value, dest);
                break;
            case 30:
                Write((global::com.belvora.net.proto.GPPlayerBroadcastMessage) value, dest);
                break;
            case 31:
                Write((global::com.belvora.net.proto.GPSectorMessage) value, dest);
                break;
            case 32:
                Write((global::com.belvora.net.proto.GPSectorResponse) value, dest);
                break;
            case 33:
                Write((global::com.belvora.net.proto.GPServerBroadcastMessage) value, dest);
                break;
            case 34:
                Write((global::com.belvora.net.proto.GPServerBroadcastMessageType) value, dest);
                break;
            case 35:
                Write((global::com.belvora.net.proto.SocialNetwork) value, dest);
                break;
            case 36:
                Write((global::com.belvora.net.proto.TimeValue) value, dest);
                break;
            case 37:
                Write((global::com.belvora.net.proto.UserInfo) value, dest);
                break;
            case 38:
                Write((global::game.combat.comms.BaseDesc) value, dest);
                break;
            case 39:
                Write((global::game.combat.comms.BaseState) value, dest);
                break;
            case 40:
                Write((global::game.combat.comms.BattleConnection) value, dest);
                break;
            case 41:
                Write((global::game.combat.comms.BattleDesc) value, dest);
                break;
            case 42:
                Write((global::game.combat.comms.BattleState) value, dest);
                break;
            case 43:
                Write((global::game.combat.comms.BeamState) value, dest);
                break;
            case 44:
                Write((global::game.combat.comms.BuffSwitch) value, dest);
                break;
            case 45:
                Write((global::game.combat.comms.client.AIMode) value, dest);
                break;
            case 46:
                Write((global::game.combat.comms.client.Attack) value, dest);
                break;
            case 47:
                Write((global::game.combat.comms.client.CancelAction) value, dest);
                break;
            case 48:
                Write((global::game.combat.comms.client.ClientReady) value, dest);
                break;
            case 49:
                Write((global::game.combat.comms.client.Command) value, dest);
                break;
            case 50:
                Write((global::game.combat.comms.client.Connect) value, dest);
                break;
            case 51:
                Write((global::game.combat.comms.client.DebugRestart) value, dest);
                break;
            case 52:
                Write((global::game.combat.comms.client.DebugStopBattle) value, dest);
                break;
            case 53:
                Write((global::game.combat.comms.client.FireActiveAbilitiesWeapon) value, dest);
                break;
            case 54:
                Write((global::game.combat.comms.client.FireAtWillActive) value, dest);
                break;
            case 55:
                Write((global::game.combat.comms.client.GroupIndex) value, dest);
                break;
            case 56:
                Write((global::game.combat.comms.client.MaxDamage) value, dest);
                break;
            case 57:
                Write((global::game.combat.comms.client.Move) value, dest);
                break;
            case 58:
                Write((global::game.combat.comms.client.PrimaryTarget) value, dest);
                break;
            case 59:
                Write((global::game.combat.comms.client.ResumeScript) value, dest);
                break;
            case 60:
                Write((global::game.combat.comms.client.SetWaitTime) value, dest);
                break;
            case 61:
                Write((global::game.combat.comms.client.Tutorial) value, dest);
                break;
            case 62:
                Write((global::game.combat.comms.client.UnitCommand) value, dest);
                break;
            case 63:
                Write((global::game.combat.comms.client.WaitTimeOut) value, dest);
                break;
            case 64:
                Write((global::game.combat.comms.CombatEntityDesc) value, dest);
                break;
            case 65:
                Write((global::game.combat.comms.CombatEntityState) value, dest);
                break;
            case 66:
                Write((global::game.combat.comms.CombatEntityState.HitState) value, dest);
                break;
            case 67:
                Write((global::game.combat.comms.CombatState) value, dest);
                break;
            case 68:
                Write((global::game.combat.comms.ComponentDesc) value, dest);
                break;
            case 69:
                Write((global::game.combat.comms.ComponentState) value, dest);
                break;
            case 70:
                Write((global::game.combat.comms.ComponentState.FireStatus) value, dest);
                break;
            case 71:
                Write((global::game.combat.comms.Coord) value, dest);
                break;
            case 72:
                Write((global::game.combat.comms.FinalShipHealth) value, dest);
                break;
            case 73:
                Write((global::game.combat.comms.FleetDesc) value, dest);
                break;
            case 74:
                Write((global::game.combat.comms.FleetState) value, dest);
                break;
            case 75:
                Write((global::game.combat.comms.ModuleDesc) value, dest);
                break;
            case 76:
                Write((global::game.combat.comms.ModuleState) value, dest);
                break;
            case 77:
                Write((global::game.combat.comms.ModuleState.MinefieldStatus) value, dest);
                break;
            case 78:
                Write((global::game.combat.comms.PingPong) value, dest);
                break;
            case 79:
                Write((global::game.combat.comms.PlayerDesc) value, dest);
                break;
            case 80:
                Write((global::game.combat.comms.PlayerState) value, dest);
                break;
            case 81:
                Write((global::game.combat.comms.Polygon2DState) value, dest);
                break;
            case 82:
                Write((global::game.combat.comms.ProjectileState) value, dest);
                break;
            case 83:
                Write((global::game.combat.comms.ProjectileState.ExplosionState) value, dest);
                break;
            case 84:
                Write((global::game.combat.comms.ShipDesc) value, dest);
                break;
            case 85:
                Write((global::game.combat.comms.ShipState) value, dest);
                break;
            case 86:
                Write((global::game.combat.comms.ShipState.MovementStatus) value, dest);
                break;
            case 87:
                Write((global::game.combat.comms.SpectatorState) value, dest);
                break;
            case 88:
                Write((global::game.combat.comms.Star) value, dest);
                break;
            case 89:
                // Key 89 routes to the StrikersState writer, whose reading counterpart is at the
                // top of this file.
                Write((global::game.combat.comms.StrikersState) value, dest);
                break;
            case 90:
                // Key 90 unboxes the value to StrikersHitState, which selects the enum writer
                // above that emits field 1.
                Write((global::game.combat.comms.StrikersState.StrikersHitState) value, dest);
                break;
            case 91:
                // Key 91 goes to the Vec2 writer above, with its exact-type check and its two
                // Fixed32 fields.
                Write((global::game.combat.comms.Vec2) value, dest);
                break;
            // Keys without a case, including -1, write nothing and raise no error here.
            default:
                break;
        }
    }
    
    /// <summary>
    /// Mirrors Serialize: the same key numbers select a Read overload, and its result is returned
    /// boxed as object. Where value is non-null the reader fills or decodes into it; for the
    /// reference-type readers shown, a null value leads to a new instance.
    /// </summary>
    protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
    {
        switch(key)
        {
            case 0:
                return Read((global::com.belvora.net.proto.Action) value, source);
            case 1:
                // Key 1 goes through _1 rather than a direct cast, so a null value becomes
                // default(...) instead of being cast. Keys 2, 4, 7, 34, 35, 66, 70, 77, 83, 86 and
                // 90 follow the same route.
                return _1(value, source);
            case 2:
                return _2(value, source);
            case 3:
                return Read((global::com.belvora.net.proto.AuthenticationResponse) value, source);
            case 4:
                return _4(value, source);
            case 5:
                return Read((global::com.belvora.net.proto.ErrorResponse) value, source);
            case 6:
                return Read((global::com.belvora.net.proto.GenericResponse) value, source);
            case 7:
                return _7(value, source);
            case 8:
                // For this key the cast is done inline; a null object reference cast to a class
                // gives null, and the Read then builds a new object.
                return Read((global::com.belvora.net.proto.GPBaseMessage) value, source);
            case 9:
                return Read((global::com.belvora.net.proto.GPBaseResponse) value, source);
            case 10:
                return Read((global::com.belvora.net.proto.GPCombatBaseResponse) value, source);
            case 11:
                return Read((global::com.belvora.net.proto.GPCombatCreateBattleRequest) value, source);
            case 12:
                return Read((global::com.belvora.net.proto.GPCombatCreateTutorialBattleRequest) value, source);
            case 13:
                return Read((global::com.belvora.net.proto.GPCombatMessage) value, source);
            case 14:
                return Read((global::com.belvora.net.proto.GPCombatPing) value, source);
            case 15:
                return Read((global::com.belvora.net.proto.GPCombatPong) value, source);
            case 16:
                return Read((global::com.belvora.net.proto.GPCombatRequest) value, source);
            case 17:
                return Read((global::com.belvora.net.proto.GPCombatSectorResponse) value, source);
            case 18:
                return Read((global::com.belvora.net.proto.GPCombatTestConnection) value, source);
            case 19:
                return Read((global::com.belvora.net.proto.GPFrameworkApiMessage) value, source);
            case 20:
                return Read((global::com.belvora.net.proto.GPFrameworkApiResponse) value, source);
            case 21:
                return Read((global::com.belvora.net.proto.GPGameFlagsStatusResponse) value, source);
            case 22:
                return Read((global::com.belvora.net.proto.GPGatewayPing) value, source);
            case 23:
                return Read((global::com.belvora.net.proto.GPGatewayPong) value, source);
            case 24:
                return Read((global::com.belvora.net.proto.GPGetGameFlagsStatusRequest) value, source);
            case 25:
                return Read((global::com.belvora.net.proto.GPHelloWorld) value, source);
            case 26:
                return Read((global::com.belvora.net.proto.GPHydraMessage) value, source);
            case 27:
                return Read((global::com.belvora.net.proto.GPHydraResponse) value, source);
            case 28:
                return Read((global::com.belvora.net.proto.GPLogGenericEventMessage) value, source);
            case 29:
                return Read((global::com.belvora.net.proto.GPPlayerBroadcastLocalisedMessage) value, source);
            case 30:
                return Read((global::com.belvora.net.proto.GPPlayerBroadcastMessage) value, source);
            case 31:
                return Read((global::com.belvora.net.proto.GPSectorMessage) value, source);
            case 32:
                return Read((global::com.belvora.net.proto.GPSectorResponse) value, source);
            case 33:
                return Read((global::com.belvora.net.proto.GPServerBroadcastMessage) value, source);
            case 34:
                return _34(value, source);
            case 35:
                return _35(value, source);
            case 36:
                return Read((global::com.belvora.net.proto.TimeValue) value, source);
            case 37:
                return Read((global::com.belvora.net.proto.UserInfo) value, source);
            case 38:
                return Read((global::game.combat.comms.BaseDesc) value, source);
            case 39:
                return Read((global::game.combat.comms.BaseState) value, source);
            case 40:
                return Read((global::game.combat.comms.BattleConnection) value, source);
            case 41:
                return Read((global::game.combat.comms.BattleDesc) value, source);
            case 42:
                return Read((global::game.combat.comms.BattleState) value, source);
            case 43:
                return Read((global::game.combat.comms.BeamState) value, source);
            case 44:
                return Read((global::game.combat.comms.BuffSwitch) value, source);
            case 45:
                return Read((global::game.combat.comms.client.AIMode) value, source);
            case 46:
                return Read((global::game.combat.comms.client.Attack) value, source);
            case 47:
                return Read((global::game.combat.comms.client.CancelAction) value, source);
            case 48:
                return Read((global::game.combat.comms.client.ClientReady) value, source);
            case 49:
                return Read((global::game.combat.comms.client.Command) value, source);
            case 50:
                return Read((global::game.combat.comms.client.Connect) value, source);
            case 51:
                return Read((global::game.combat.comms.client.DebugRestart) value, source);
            case 52:
                return Read((global::game.combat.comms.client.DebugStopBattle) value, source);
            case 53:
                return Read((global::game.combat.comms.client.FireActiveAbilitiesWeapon) value, source);
            case 54:
                return Read((global::game.combat.comms.client.FireAtWillActive) value, source);
            case 55:
                return Read((global::game.combat.comms.client.GroupIndex) value, source);
            case 56:
                return Read((global::game.combat.comms.client.MaxDamage) value, source);
            case 57:
                return Read((global::game.combat.comms.client.Move) value, source);
            case 58:
                return Read((global::game.combat.comms.client.PrimaryTarget) value, source);
            case 59:
                return Read((global::game.combat.comms.client.ResumeScript) value, source);
            case 60:
                return Read((global::game.combat.comms.client.SetWaitTime) value, source);
            case 61:
                return Read((global::game.combat.comms.client.Tutorial) value, source);
            case 62:
                return Read((global::game.combat.comms.client.UnitCommand) value, source);
            case 63:
                return Read((global::game.combat.comms.client.WaitTimeOut) value, source);
            case 64:
                return Read((global::game.combat.comms.CombatEntityDesc) value, source);
            case 65:
                return Read((global::game.combat.comms.CombatEntityState) value, source);
            case 66:
                return _66(value, source);
            case 67:
                return Read((global::game.combat.comms.CombatState) value, source);
            case 68:
                return Read((global::game.combat.comms.ComponentDesc) value, source);
            case 69:
                return Read((global::game.combat.comms.ComponentState) value, source);
            case 70:
                return _70(value, source);
            case 71:
                return Read((global::game.combat.comms.Coord) value, source);
            case 72:
                return Read((global::game.combat.comms.FinalShipHealth) value, source);
            case 73:
                return Read((global::game.combat.comms.FleetDesc) value, source);
            case 74:
                return Read((global::game.combat.comms.FleetState) value, source);
            case 75:
                return Read((global::game.combat.comms.ModuleDesc) value, source);
            case 76:
                return Read((global::game.combat.comms.ModuleState) value, source);
            case 77:
                return _77(value, source);
            case 78:
                return Read((global::game.combat.comms.PingPong) value, source);
            case 79:
                return Read((global::game.combat.comms.PlayerDesc) value, source);
            case 80:
                return Read((global::game.combat.comms.PlayerState) value, source);
            case 81:
                return Read((global::game.combat.comms.Polygon2DState) value, source);
            case 82:
                return Read((global::game.combat.comms.ProjectileState) value, source);
            case 83:
                return _83(value, source);
            case 84:
                return Read((global::game.combat.comms.ShipDesc) value, source);
            case 85:
                return Read((global::game.combat.comms.ShipState) value, source);
            case 86:
                return _86(value, source);
            case 87:
                return Read((global::game.combat.comms.SpectatorState) value, source);
            case 88:
                return Read((global::game.combat.comms.Star) value, source);
            case 89:
                // For key 89, the StrikersState reader at the top creates a new object when value
                // is null and otherwise fills the passed one in place.
                return Read((global::game.combat.comms.StrikersState) value, source);
            case 90:
                // Key 90 must go through _90 because StrikersHitState is an enum, and unboxing a
                // null object to it would throw a NullReferenceException.
                return _90(value, source);
            case 91:
                return Read((global::game.combat.comms.Vec2) value, source);
            // An unknown key, such as -1, yields null rather than an exception.
            default:
                return null;
        }
    }
    
    /// <summary>
    /// Null-tolerant adapter for key 1. It passes default(ActionHandler) when value is null and the
    /// cast value otherwise, then returns the Read result as object.
    /// </summary>
    internal static object _1(object value, global::ProtoBuf.ProtoReader source)
    {
        // The second branch is cast to object so both arms of the conditional share one result
        // type.
        return value == null ? Read(default(global::com.belvora.net.proto.ActionHandler), source) : (object)Read((global::com.belvora.net.proto.ActionHandler) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 2 and Actions.
    /// </summary>
    internal static object _2(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::com.belvora.net.proto.Actions), source) : (object)Read((global::com.belvora.net.proto.Actions) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 4 and ErrorCodes.
    /// </summary>
    internal static object _4(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::com.belvora.net.proto.ErrorCodes), source) : (object)Read((global::com.belvora.net.proto.ErrorCodes) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 7 and GPActions.
    /// </summary>
    internal static object _7(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::com.belvora.net.proto.GPActions), source) : (object)Read((global::com.belvora.net.proto.GPActions) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 34 and GPServerBroadcastMessageType.
    /// </summary>
    internal static object _34(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::com.belvora.net.proto.GPServerBroadcastMessageType), source) : (object)Read((global::com.belvora.net.proto.GPServerBroadcastMessageType) value, source);
    }

    /// <summary>
    /// This is the same adapter pattern, applied to key 35 and SocialNetwork.
    /// </summary>
    internal static object _35(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::com.belvora.net.proto.SocialNetwork), source) : (object)Read((global::com.belvora.net.proto.SocialNetwork) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 66 and CombatEntityState.HitState.
    /// </summary>
    internal static object _66(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::game.combat.comms.CombatEntityState.HitState), source) : (object)Read((global::game.combat.comms.CombatEntityState.HitState) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 70 and ComponentState.FireStatus.
    /// </summary>
    internal static object _70(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::game.combat.comms.ComponentState.FireStatus), source) : (object)Read((global::game.combat.comms.ComponentState.FireStatus) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 77 and ModuleState.MinefieldStatus.
    /// </summary>
    internal static object _77(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::game.combat.comms.ModuleState.MinefieldStatus), source) : (object)Read((global::game.combat.comms.ModuleState.MinefieldStatus) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 83 and ProjectileState.ExplosionState.
    /// </summary>
    internal static object _83(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::game.combat.comms.ProjectileState.ExplosionState), source) : (object)Read((global::game.combat.comms.ProjectileState.ExplosionState) value, source);
    }
    
    /// <summary>
    /// This is the same adapter pattern, applied to key 86 and ShipState.MovementStatus.
    /// </summary>
    internal static object _86(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::game.combat.comms.ShipState.MovementStatus), source) : (object)Read((global::game.combat.comms.ShipState.MovementStatus) value, source);
    }
    
    /// <summary>
    /// Adapter for key 90. With a null value it passes default(StrikersHitState), which has no
    /// effect on the result because that Read ignores its value argument and decodes entirely from
    /// the stream.
    /// </summary>
    internal static object _90(object value, global::ProtoBuf.ProtoReader source)
    {
        return value == null ? Read(default(global::game.combat.comms.StrikersState.StrikersHitState), source) : (object)Read((global::game.combat.comms.StrikersState.StrikersHitState) value, source);
    }
}
