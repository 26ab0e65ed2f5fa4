public sealed partial class CalvoLio : ProtoBuf.Meta.TypeModel {

  /// <summary>
  /// Builds or fills a GroupIndex from the reader's current message. The loop pulls field headers
  /// until ReadFieldHeader returns 0, which marks the end of the current message or sub-item. The
  /// instance argument may be null. It is created lazily the first time any field arrives, or after
  /// the loop if no field arrived, so the caller always gets a non-null object back.
  /// </summary>
  private static game.combat.comms.client.GroupIndex Read(game.combat.comms.client.GroupIndex instance, ProtoBuf.ProtoReader reader) {
    int num;
    // Each pass handles exactly one field. The switch must consume that field's value, either by
    // reading it or by stashing it as extension data, so that the next ReadFieldHeader starts at a
    // header and not in the middle of a value.
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          // This creation step is repeated in every case because the message may open with any
          // field number, including an unknown one.
          if (instance == null) {
            global::game.combat.comms.client.GroupIndex local = new global::game.combat.comms.client.GroupIndex();
            // NoteObject tells the reader about the new object before any of its fields are filled
            // in. Its reference-tracking bookkeeping then sees the object at the point where it
            // came into existence.
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The uint arrives as a varint. For example, the value 5 is the single byte 0x05 after
          // the tag byte 0x08, which is field 1 with wire type 0.
          uint num1 = reader.ReadUInt32();
          instance.index = num1;
          // The Specified flag records presence, so a received index of 0 can be told apart from
          // an index that was never sent. The matching Write sends the field only when this flag
          // is true.
          instance.indexSpecified = true;
          continue;
        default:
          // The default case catches any field number this model does not map.
          if (instance == null) {
            global::game.combat.comms.client.GroupIndex local = new global::game.combat.comms.client.GroupIndex();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The unknown field is copied into the instance's extension storage rather than skipped,
          // so a later Write of the same object emits it again through AppendExtensionData.
          reader.AppendExtensionData(instance);
          continue;
      }
    // An empty message with zero fields still yields a new instance rather than null.
    if (instance == null) {
      global::game.combat.comms.client.GroupIndex local = new global::game.combat.comms.client.GroupIndex();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// Serializes a MaxDamage. The instance must be non-null, because GetType is called on it
  /// straight away.
  /// </summary>
  private static void Write(global::game.combat.comms.client.MaxDamage instance, ProtoBuf.ProtoWriter writer) {
    // Only the exact type is accepted. A derived instance raises ThrowUnexpectedSubtype, since
    // this method knows only MaxDamage's own fields and would silently drop anything a subclass
    // added.
    if (instance.GetType() != typeof(global::game.combat.comms.client.MaxDamage))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.MaxDamage), instance.GetType());
    // Presence is decided by damageSpecified alone, not by the value. A damage of 0.0 with the
    // flag set is still written as tag 0x0D ((1 << 3) | 5) followed by four zero bytes.
    if (instance.damageSpecified) {
      float num = instance.damage;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(num, writer);
    }
    // Extension data goes out after the known fields, so unknown fields kept by Read come back in
    // a round trip.
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Mirrors the MaxDamage Write: field 1 is a 32-bit float, and every other field number is
  /// retained as extension data.
  /// </summary>
  private static global::game.combat.comms.client.MaxDamage Read(global::game.combat.comms.client.MaxDamage instance, ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (instance == null) {
            global::game.combat.comms.client.MaxDamage local = new global::game.combat.comms.client.MaxDamage();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // ReadSingle takes the four fixed bytes that follow a Fixed32 header.
          float num1 = reader.ReadSingle();
          instance.damage = num1;
          // Setting the flag here makes an explicit 0.0 survive a round trip, because Write checks
          // the flag and not the value.
          instance.damageSpecified = true;
          continue;
        default:
          if (instance == null) {
            global::game.combat.comms.client.MaxDamage local = new global::game.combat.comms.client.MaxDamage();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          reader.AppendExtensionData(instance);
          continue;
      }
    if (instance == null) {
      global::game.combat.comms.client.MaxDamage local = new global::game.combat.comms.client.MaxDamage();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// Serializes a Move in field order: a nested position, then an optional direction float, then an
  /// optional strafe flag.
  /// </summary>
  private static void Write(global::game.combat.comms.client.Move instance, ProtoBuf.ProtoWriter writer) {
    if (instance.GetType() != typeof(global::game.combat.comms.client.Move))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.Move), instance.GetType());
    // The nested position is a reference and has no Specified flag. A null pos means the field is
    // omitted entirely.
    global::game.combat.comms.Coord pos = instance.pos;
    if (pos != null) {
      // Wire type String is the length-delimited form used for nested messages. For field 1 the
      // tag byte is 0x0A.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
      // StartSubItem and EndSubItem bracket the nested bytes so the writer can emit the length
      // prefix. The token returned here must be passed back to the matching EndSubItem.
      ProtoBuf.SubItemToken last = ProtoBuf.ProtoWriter.StartSubItem(pos, writer);
      // Delegates to the Coord overload of Write in this class.
      CalvoLio.Write(pos, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    if (instance.directionSpecified) {
      float num = instance.direction;
      // The direction tag is (2 << 3) | 5 = 21, written as 0x15, followed by the four bytes of the
      // float.
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(num, writer);
    }
    if (instance.strafeSpecified) {
      bool flag = instance.strafe;
      // The strafe tag is (3 << 3) | 0 = 24, written as 0x18. The boolean is then a one-byte
      // varint, 1 for true and 0 for false.
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Reads a Move. The nested position is handled through a StartSubItem/EndSubItem pair, and the
  /// two scalar fields set their Specified flags.
  /// </summary>
  private static global::game.combat.comms.client.Move Read(global::game.combat.comms.client.Move instance, ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (instance == null) {
            global::game.combat.comms.client.Move local = new global::game.combat.comms.client.Move();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The current pos is handed to the Coord overload instead of null. If field 1 appears
          // twice, the second occurrence is therefore read against the object already stored.
          global::game.combat.comms.Coord coord1 = instance.pos;
          // StartSubItem limits the reader to the nested message's length. Inside it, the Coord
          // overload's ReadFieldHeader loop stops at the sub-item's end rather than running on
          // into the rest of the Move.
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::game.combat.comms.Coord coord2 = CalvoLio.Read(coord1, reader);
          // EndSubItem must receive the token from its own StartSubItem. Skipping it would leave
          // the reader's limit pointing at the nested message.
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          global::game.combat.comms.Coord coord3 = coord2;
          // pos is replaced only when a non-null Coord came back. Both paths continue the loop.
          if (coord3 != null) {
            instance.pos = coord3;
            continue;
          }
          continue;
        case 2:
          if (instance == null) {
            global::game.combat.comms.client.Move local = new global::game.combat.comms.client.Move();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          float num1 = reader.ReadSingle();
          instance.direction = num1;
          instance.directionSpecified = true;
          continue;
        case 3:
          if (instance == null) {
            global::game.combat.comms.client.Move local = new global::game.combat.comms.client.Move();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The varint is read as a boolean for field 3. On the write side, strafe is sent as 1 or
          // 0.
          bool flag = reader.ReadBoolean();
          instance.strafe = flag;
          instance.strafeSpecified = true;
          continue;
        default:
          if (instance == null) {
            global::game.combat.comms.client.Move local = new global::game.combat.comms.client.Move();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          reader.AppendExtensionData(instance);
          continue;
      }
    if (instance == null) {
      global::game.combat.comms.client.Move local = new global::game.combat.comms.client.Move();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// Serializes a PrimaryTarget: a signed int in field 1, written only when targetSpecified is
  /// true.
  /// </summary>
  private static void Write(global::game.combat.comms.client.PrimaryTarget instance, ProtoBuf.ProtoWriter writer) {
    if (instance.GetType() != typeof(global::game.combat.comms.client.PrimaryTarget))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.PrimaryTarget), instance.GetType());
    if (instance.targetSpecified) {
      int num = instance.target;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      // WriteInt32 uses a plain varint rather than zigzag encoding. A target of 3 takes one byte,
      // but a negative target takes ten bytes on the wire.
      ProtoBuf.ProtoWriter.WriteInt32(num, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Reads a PrimaryTarget. Field 1 fills target and sets its flag, and any other field is kept as
  /// extension data.
  /// </summary>
  private static global::game.combat.comms.client.PrimaryTarget Read(global::game.combat.comms.client.PrimaryTarget instance, ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (instance == null) {
            global::game.combat.comms.client.PrimaryTarget local = new global::game.combat.comms.client.PrimaryTarget();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // ReadInt32 reverses the varint written by WriteInt32, so negative values come back with
          // their sign intact.
          int num1 = reader.ReadInt32();
          instance.target = num1;
          instance.targetSpecified = true;
          continue;
        default:
          if (instance == null) {
            global::game.combat.comms.client.PrimaryTarget local = new global::game.combat.comms.client.PrimaryTarget();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          reader.AppendExtensionData(instance);
          continue;
      }
    if (instance == null) {
      global::game.combat.comms.client.PrimaryTarget local = new global::game.combat.comms.client.PrimaryTarget();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// Serializes a ResumeScript. Its single id field follows the same flag-gated varint pattern as
  /// PrimaryTarget.
  /// </summary>
  private static void Write(global::game.combat.comms.client.ResumeScript instance, ProtoBuf.ProtoWriter writer) {
    if (instance.GetType() != typeof(global::game.combat.comms.client.ResumeScript))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.ResumeScript), instance.GetType());
    if (instance.idSpecified) {
      int num = instance.id;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(num, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Reads a ResumeScript. This overload is also called by the Tutorial reader for that message's
  /// field 2.
  /// </summary>
  private static global::game.combat.comms.client.ResumeScript Read(global::game.combat.comms.client.ResumeScript instance, ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (instance == null) {
            global::game.combat.comms.client.ResumeScript local = new global::game.combat.comms.client.ResumeScript();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The id is stored as read and no range check is applied.
          int num1 = reader.ReadInt32();
          instance.id = num1;
          instance.idSpecified = true;
          continue;
        default:
          if (instance == null) {
            global::game.combat.comms.client.ResumeScript local = new global::game.combat.comms.client.ResumeScript();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          reader.AppendExtensionData(instance);
          continue;
      }
    if (instance == null) {
      global::game.combat.comms.client.ResumeScript local = new global::game.combat.comms.client.ResumeScript();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// Serializes a SetWaitTime. time is an unsigned varint, so values of 128 or more take extra
  /// bytes.
  /// </summary>
  private static void Write(global::game.combat.comms.client.SetWaitTime instance, ProtoBuf.ProtoWriter writer) {
    if (instance.GetType() != typeof(global::game.combat.comms.client.SetWaitTime))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.SetWaitTime), instance.GetType());
    if (instance.timeSpecified) {
      uint num = instance.time;
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
      // Worked example: time = 300 is encoded as 0xAC 0x02. The low seven bits give 0x2C, with the
      // continuation bit set to make 0xAC, and 300 >> 7 = 2 supplies the second byte.
      ProtoBuf.ProtoWriter.WriteUInt32(num, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Reads a SetWaitTime. Field 1 is the unsigned time, and all other fields go to extension data.
  /// </summary>
  private static global::game.combat.comms.client.SetWaitTime Read(global::game.combat.comms.client.SetWaitTime instance, ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (instance == null) {
            global::game.combat.comms.client.SetWaitTime local = new global::game.combat.comms.client.SetWaitTime();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // ReadUInt32 decodes the varint. For example, the bytes 0xAC 0x02 give back 300.
          uint num1 = reader.ReadUInt32();
          instance.time = num1;
          instance.timeSpecified = true;
          continue;
        default:
          if (instance == null) {
            global::game.combat.comms.client.SetWaitTime local = new global::game.combat.comms.client.SetWaitTime();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          reader.AppendExtensionData(instance);
          continue;
      }
    if (instance == null) {
      global::game.combat.comms.client.SetWaitTime local = new global::game.combat.comms.client.SetWaitTime();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// Serializes a Tutorial. It contains two optional nested messages, a WaitTimeOut in field 1 and
  /// a ResumeScript in field 2, and each is skipped when null.
  /// </summary>
  private static void Write(global::game.combat.comms.client.Tutorial instance, ProtoBuf.ProtoWriter writer) {
    if (instance.GetType() != typeof(global::game.combat.comms.client.Tutorial))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.Tutorial), instance.GetType());
    global::game.combat.comms.client.WaitTimeOut waitTimeOut = instance.waitTimeOut;
    // One token variable serves both nested writes. This works because each StartSubItem is closed
    // by its EndSubItem before the next one opens.
    ProtoBuf.SubItemToken last;
    if (waitTimeOut != null) {
      // A WaitTimeOut with no extension data writes no bytes of its own. Its presence still shows
      // on the wire as 0x0A 0x00: the tag, then a zero length.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(waitTimeOut, writer);
      CalvoLio.Write(waitTimeOut, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    global::game.combat.comms.client.ResumeScript resumeScript = instance.resumeScript;
    if (resumeScript != null) {
      // The ResumeScript tag is (2 << 3) | 2 = 18, written as 0x12.
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(resumeScript, writer);
      CalvoLio.Write(resumeScript, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Reads a Tutorial. Each nested field is read inside its own sub-item bounds by the overload for
  /// that type, and the field is stored only when the result is non-null.
  /// </summary>
  private static global::game.combat.comms.client.Tutorial Read(global::game.combat.comms.client.Tutorial instance, ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (instance == null) {
            global::game.combat.comms.client.Tutorial local = new global::game.combat.comms.client.Tutorial();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The existing waitTimeOut is passed in. A repeated field 1 is therefore read against
          // the object already held instead of a fresh one.
          global::game.combat.comms.client.WaitTimeOut waitTimeOut1 = instance.waitTimeOut;
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::game.combat.comms.client.WaitTimeOut waitTimeOut2 = CalvoLio.Read(waitTimeOut1, reader);
          // EndSubItem must follow even for an empty nested message, so the reader leaves the
          // zero-length region correctly.
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          global::game.combat.comms.client.WaitTimeOut waitTimeOut3 = waitTimeOut2;
          if (waitTimeOut3 != null) {
            instance.waitTimeOut = waitTimeOut3;
            continue;
          }
          continue;
        case 2:
          if (instance == null) {
            global::game.combat.comms.client.Tutorial local = new global::game.combat.comms.client.Tutorial();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The same pattern applies to field 2, using its own token so that the brackets stay
          // paired.
          global::game.combat.comms.client.ResumeScript resumeScript1 = instance.resumeScript;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::game.combat.comms.client.ResumeScript resumeScript2 = CalvoLio.Read(resumeScript1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          global::game.combat.comms.client.ResumeScript resumeScript3 = resumeScript2;
          if (resumeScript3 != null) {
            instance.resumeScript = resumeScript3;
            continue;
          }
          continue;
        default:
          if (instance == null) {
            global::game.combat.comms.client.Tutorial local = new global::game.combat.comms.client.Tutorial();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          reader.AppendExtensionData(instance);
          continue;
      }
    if (instance == null) {
      global::game.combat.comms.client.Tutorial local = new global::game.combat.comms.client.Tutorial();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// Serializes a UnitCommand: an optional unit id in field 2 and up to seven nested command
  /// messages. Each nested message is written only if its reference is non-null, in ascending field
  /// order.
  /// </summary>
  private static void Write(global::game.combat.comms.client.UnitCommand instance, ProtoBuf.ProtoWriter writer) {
    if (instance.GetType() != typeof(global::game.combat.comms.client.UnitCommand))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.UnitCommand), instance.GetType());
    if (instance.unitSpecified) {
      int num = instance.unit;
      // The unit tag is (2 << 3) | 0 = 16, written as 0x10. Field number 1 is never written by
      // this method.
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(num, writer);
    }
    global::game.combat.comms.client.Move move = instance.move;
    ProtoBuf.SubItemToken last;
    if (move != null) {
      // Field 3 holds a Move, tag byte 0x1A. The Move overload writes its own nested position, so
      // a command with a move can nest two levels deep.
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(move, writer);
      CalvoLio.Write(move, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    global::game.combat.comms.client.Attack attack = instance.attack;
    if (attack != null) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(attack, writer);
      CalvoLio.Write(attack, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    global::game.combat.comms.client.FireAtWillActive fireAtWillActive = instance.fireAtWillActive;
    if (fireAtWillActive != null) {
      // No field 5 is written. The nested fields jump from 4 to 6, so these numbers must stay in
      // step with the reader's cases.
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(fireAtWillActive, writer);
      CalvoLio.Write(fireAtWillActive, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    global::game.combat.comms.client.FireActiveAbilitiesWeapon abilitiesWeapon = instance.fireActiveAbilitiesWeapon;
    if (abilitiesWeapon != null) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(abilitiesWeapon, writer);
      CalvoLio.Write(abilitiesWeapon, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    global::game.combat.comms.client.PrimaryTarget primaryTarget = instance.primaryTarget;
    if (primaryTarget != null) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(primaryTarget, writer);
      CalvoLio.Write(primaryTarget, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    global::game.combat.comms.client.CancelAction cancelAction = instance.cancelAction;
    if (cancelAction != null) {
      ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(cancelAction, writer);
      CalvoLio.Write(cancelAction, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    global::game.combat.comms.client.GroupIndex groupIndex = instance.groupIndex;
    if (groupIndex != null) {
      // Field 10 is a nested GroupIndex. Its tag is (10 << 3) | 2 = 82, written as 0x52, which
      // still fits in a single byte.
      ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
      last = ProtoBuf.ProtoWriter.StartSubItem(groupIndex, writer);
      CalvoLio.Write(groupIndex, writer);
      ProtoBuf.ProtoWriter.EndSubItem(last, writer);
    }
    // Any unknown fields that were read earlier, including a field 1 or 5, are written back here
    // after the known fields.
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Reads a UnitCommand. The cases handle field numbers 2, 3, 4, 6, 7, 8, 9 and 10. Numbers 1 and
  /// 5, and any others, fall through to the default case and are kept as extension data.
  /// </summary>
  private static global::game.combat.comms.client.UnitCommand Read(global::game.combat.comms.client.UnitCommand instance, ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 2:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The unit id is a signed varint that matches WriteInt32 on the write side, and
          // unitSpecified records that it was sent.
          int num1 = reader.ReadInt32();
          instance.unit = num1;
          instance.unitSpecified = true;
          continue;
        case 3:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // Each nested case hands over its current member, so a repeated occurrence of the same
          // field is read against the existing object.
          global::game.combat.comms.client.Move move1 = instance.move;
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::game.combat.comms.client.Move move2 = CalvoLio.Read(move1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          global::game.combat.comms.client.Move move3 = move2;
          if (move3 != null) {
            instance.move = move3;
            continue;
          }
          continue;
        case 4:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          global::game.combat.comms.client.Attack attack1 = instance.attack;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The Attack overload of Read in this class parses the nested attack payload within the
          // sub-item bounds.
          global::game.combat.comms.client.Attack attack2 = CalvoLio.Read(attack1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          global::game.combat.comms.client.Attack attack3 = attack2;
          if (attack3 != null) {
            instance.attack = attack3;
            continue;
          }
          continue;
        case 6:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          global::game.combat.comms.client.FireAtWillActive fireAtWillActive1 = instance.fireAtWillActive;
          ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // For field 6, the FireAtWillActive overload reads the nested bytes between this case's
          // token pair.
          global::game.combat.comms.client.FireAtWillActive fireAtWillActive2 = CalvoLio.Read(fireAtWillActive1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token3, reader);
          global::game.combat.comms.client.FireAtWillActive fireAtWillActive3 = fireAtWillActive2;
          if (fireAtWillActive3 != null) {
            instance.fireAtWillActive = fireAtWillActive3;
            continue;
          }
          continue;
        case 7:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          global::game.combat.comms.client.FireActiveAbilitiesWeapon abilitiesWeapon1 = instance.fireActiveAbilitiesWeapon;
          ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // For field 7, the nested bytes are read by the FireActiveAbilitiesWeapon overload.
          global::game.combat.comms.client.FireActiveAbilitiesWeapon abilitiesWeapon2 = CalvoLio.Read(abilitiesWeapon1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token4, reader);
          global::game.combat.comms.client.FireActiveAbilitiesWeapon abilitiesWeapon3 = abilitiesWeapon2;
          if (abilitiesWeapon3 != null) {
            instance.fireActiveAbilitiesWeapon = abilitiesWeapon3;
            continue;
          }
          continue;
        case 8:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          global::game.combat.comms.client.PrimaryTarget target1 = instance.primaryTarget;
          ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // This uses the PrimaryTarget Read in this class, so the target arrives as a signed int
          // with its presence flag.
          global::game.combat.comms.client.PrimaryTarget target2 = CalvoLio.Read(target1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token5, reader);
          global::game.combat.comms.client.PrimaryTarget target3 = target2;
          if (target3 != null) {
            instance.primaryTarget = target3;
            continue;
          }
          continue;
        case 9:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          global::game.combat.comms.client.CancelAction cancelAction1 = instance.cancelAction;
          ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The CancelAction overload reads field 9. A null result leaves cancelAction unchanged.
          global::game.combat.comms.client.CancelAction cancelAction2 = CalvoLio.Read(cancelAction1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token6, reader);
          global::game.combat.comms.client.CancelAction cancelAction3 = cancelAction2;
          if (cancelAction3 != null) {
            instance.cancelAction = cancelAction3;
            continue;
          }
          continue;
        case 10:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          global::game.combat.comms.client.GroupIndex groupIndex1 = instance.groupIndex;
          ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // This calls the GroupIndex Read at the top of this class. Inside this sub-item, its
          // loop ends at the nested message's length.
          global::game.combat.comms.client.GroupIndex groupIndex2 = CalvoLio.Read(groupIndex1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token7, reader);
          global::game.combat.comms.client.GroupIndex groupIndex3 = groupIndex2;
          if (groupIndex3 != null) {
            instance.groupIndex = groupIndex3;
            continue;
          }
          continue;
        default:
          if (instance == null) {
            global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          reader.AppendExtensionData(instance);
          continue;
      }
    // A UnitCommand sent with no fields still comes back as a non-null object whose members are
    // all unset.
    if (instance == null) {
      global::game.combat.comms.client.UnitCommand local = new global::game.combat.comms.client.UnitCommand();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// WaitTimeOut has no mapped fields, so the only content its Write emits is retained extension
  /// data.
  /// </summary>
  private static void Write(global::game.combat.comms.client.WaitTimeOut instance, ProtoBuf.ProtoWriter writer) {
    if (instance.GetType() != typeof(global::game.combat.comms.client.WaitTimeOut))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.client.WaitTimeOut), instance.GetType());
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Reads a WaitTimeOut. With no known field numbers there is no switch, and every field read is
  /// appended as extension data.
  /// </summary>
  private static global::game.combat.comms.client.WaitTimeOut Read(global::game.combat.comms.client.WaitTimeOut instance, ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0) {
      if (instance == null) {
        global::game.combat.comms.client.WaitTimeOut local = new global::game.combat.comms.client.WaitTimeOut();
        ProtoBuf.ProtoReader.NoteObject(local, reader);
        instance = local;
      }
      // This call consumes the field's value, which is what allows the next ReadFieldHeader to
      // find a header.
      reader.AppendExtensionData(instance);
    }
    // An empty WaitTimeOut, such as the 0x0A 0x00 written by Tutorial, takes this path and still
    // produces an instance.
    if (instance == null) {
      global::game.combat.comms.client.WaitTimeOut local = new global::game.combat.comms.client.WaitTimeOut();
      ProtoBuf.ProtoReader.NoteObject(local, reader);
      instance = local;
    }
    return instance;
  }

  /// <summary>
  /// Serializes a CombatEntityDesc: an optional string type id, two optional unsigned ids, an
  /// optional float health, and a list of component messages.
  /// </summary>
  private static void Write(global::game.combat.comms.CombatEntityDesc instance, ProtoBuf.ProtoWriter writer) {
    if (instance.GetType() != typeof(global::game.combat.comms.CombatEntityDesc))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.CombatEntityDesc), instance.GetType());
    // typeId is written only when the flag is set and the string is non-null. A set flag with a
    // null string writes nothing for field 1.
    if (instance.typeIdSpecified) {
      string typeId = instance.typeId;
      if (typeId != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // WriteString emits the length and then the string's UTF-8 bytes. An empty string is sent
        // as tag 0x0A followed by length 0.
        ProtoBuf.ProtoWriter.WriteString(typeId, writer);
      }
    }
    if (instance.externIdSpecified) {
      uint num = instance.externId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
      // externId is an unsigned varint under tag 0x10. externBId below uses the same encoding
      // under field 3, tag 0x18.
      ProtoBuf.ProtoWriter.WriteUInt32(num, writer);
    }
    if (instance.externBIdSpecified) {
      uint num = instance.externBId;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteUInt32(num, writer);
    }
    if (instance.healthSpecified) {
      float num = instance.health;
      // The health tag is (4 << 3) | 5 = 37, written as 0x25, followed by four float bytes.
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
      ProtoBuf.ProtoWriter.WriteSingle(num, writer);
    }
    // A null list and an empty list both write nothing for field 5, so the two cases look the same
    // on the wire.
    if (instance.components != null) {
      foreach (global::game.combat.comms.ComponentDesc component in instance.components) {
        // Each component is written as its own field-5 entry with tag 0x2A. A list of three
        // components produces three separate length-delimited entries, in list order.
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken last = ProtoBuf.ProtoWriter.StartSubItem(component, writer);
        CalvoLio.Write(component, writer);
        ProtoBuf.ProtoWriter.EndSubItem(last, writer);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
  }

  /// <summary>
  /// Reads a CombatEntityDesc. The scalar fields set their Specified flags, and field 5 is read as
  /// a run of repeated nested ComponentDesc messages.
  /// </summary>
  private static global::game.combat.comms.CombatEntityDesc Read(global::game.combat.comms.CombatEntityDesc instance, ProtoBuf.ProtoReader reader) {
    int num1;
    while ((num1 = reader.ReadFieldHeader()) > 0)
    {
      switch (num1)
      {
        case 1:
          if (instance == null)
          {
            global::game.combat.comms.CombatEntityDesc local = new global::game.combat.comms.CombatEntityDesc();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          // The string is read from its length-delimited bytes.
          string str = reader.ReadString();
          if (str != null)
            instance.typeId = str;
          // The flag is set even when ReadString returned null, in which case typeId keeps its
          // earlier value.
          instance.typeIdSpecified = true;
          continue;
        case 2:
          if (instance == null)
          {
            global::game.combat.comms.CombatEntityDesc local = new global::game.combat.comms.CombatEntityDesc();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          uint num2 = reader.ReadUInt32();
          instance.externId = num2;
          instance.externIdSpecified = true;
          continue;
        case 3:
          if (instance == null)
          {
            global::game.combat.comms.CombatEntityDesc local = new global::game.combat.comms.CombatEntityDesc();
            ProtoBuf.ProtoReader.NoteObject(local, reader);
            instance = local;
          }
          uint num3 = reader.ReadUInt32();
          instance.externBId = num3;
          instance.externBIdSpecified = true;
          continue;
        case 4:
          if (instance == null)
					{
						global::game.combat.comms.CombatEntityDesc local = new global::game.combat.comms.CombatEntityDesc();
						ProtoBuf.ProtoReader.NoteObject(local, reader);
						instance = local;
					}
          // Reads the four fixed bytes written under tag 0x25.
          float num4 = reader.ReadSingle();
          instance.health = num4;
          instance.healthSpecified = true;
          continue;
        case 5:
          if (instance == null)
					{
						global::game.combat.comms.CombatEntityDesc local = new global::game.combat.comms.CombatEntityDesc();
						ProtoBuf.ProtoReader.NoteObject(local, reader);
						instance = local;
					}
          // Starts from the instance's existing list when it has one, and otherwise from a new
          // list.
          System.Collections.Generic.List<global::game.combat.comms.ComponentDesc> components = instance.components;
          if (components == null)
            components = new System.Collections.Generic.List<global::game.combat.comms.ComponentDesc>();
          // The field number is captured so the loop below can check whether the next header
          // repeats it.
          int fieldNumber = reader.FieldNumber;
          // The loop consumes consecutive field-5 entries in one go. TryReadFieldHeader moves on
          // only when the next header has the same number. For example, a sequence of fields 5, 5,
          // 4, 5 reads two components here, then case 4, then re-enters case 5 for the last
          // component.
          do
          {
            System.Collections.Generic.List<global::game.combat.comms.ComponentDesc> obj = components;
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Null is passed rather than an existing element, so each entry is read as a separate
            // component instead of being merged into a previous one.
            global::game.combat.comms.ComponentDesc instance1 = CalvoLio.Read((global::game.combat.comms.ComponentDesc) null, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            // Elements are added in wire order, which is the order the writer walked the list.
            obj.Add(instance1);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        default:
          if (instance == null)
					{
						global::game.combat.comms.CombatEntityDesc local = new global::game.combat.comms.CombatEntityDesc();
						ProtoBuf.ProtoReader.NoteObject(local, reader);
						instance = local;
					}
          reader.AppendExtensionData(instance);
          continue;
      }
    }
    // With no fields at all, the result is a new CombatEntityDesc with every flag false and no
    // extension data.
    if (instance == null)
		{
			global::game.combat.comms.CombatEntityDesc local = new global::game.combat.comms.CombatEntityDesc();
			ProtoBuf.ProtoReader.NoteObject(local, reader);
			instance = local;
		}
    return instance;
  }
}
