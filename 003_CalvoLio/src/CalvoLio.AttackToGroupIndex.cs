#pragma warning disable CS1591, CS0612, CS3021
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf.Meta;
  using global::System.Text;
  
  public sealed partial class CalvoLio : global::ProtoBuf.Meta.TypeModel {
    
    #region Serialization code
    /// <summary>
    /// Reads an Attack from the current message or sub-item. Passing an existing instance merges
    /// the fields read into it; passing null creates one.
    /// </summary>
    private static game.combat.comms.client.Attack Read(game.combat.comms.client.Attack a, ProtoBuf.ProtoReader b)
    {
      int num;
      // ReadFieldHeader returns 0 at the end of the current message or sub-item, so the loop stops
      // at that boundary.
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            // The instance is created only when the first field arrives, so a caller's existing
            // instance is reused and merged into rather than replaced.
            if (a == null)
            {
              a = new game.combat.comms.client.Attack();
              // The new instance is registered with the reader before any of its fields are
              // filled.
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // Unknown field numbers are stored on the object so that Write can emit them again,
            // and a round trip keeps fields this code does not model.
            b.AppendExtensionData(a);
            break;
          case 1:
            if (a == null)
            {
              a = new game.combat.comms.client.Attack();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int num2 = b.ReadInt32();
            a.target = num2;
            // Setting the flag makes Write emit the field even when the value is 0. Without it, a
            // target of 0 would be dropped on the next write.
            a.targetSpecified = true;
            break;
        }
      }
      // An empty message (zero fields) still returns a non-null default instance, never null.
      if (a == null)
      {
        a = new game.combat.comms.client.Attack();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    /// <summary>
    /// CancelAction has no modelled fields, so only extension data is written.
    /// </summary>
    private static void Write(game.combat.comms.client.CancelAction a, ProtoBuf.ProtoWriter b)
    {
      // Only the exact type is accepted. A derived instance would have its extra members silently
      // lost, so it throws instead.
      if (((object)a).GetType() != typeof(game.combat.comms.client.CancelAction))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.CancelAction), ((object)a).GetType());
      }
      // Extension data is written after all known fields. The reader accepts fields in any order,
      // so this placement does not affect decoding.
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static game.combat.comms.client.CancelAction Read(game.combat.comms.client.CancelAction a, ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        // Because no field is known here, every field read goes to extension data.
        if (a == null)
        {
          a = new game.combat.comms.client.CancelAction();
          ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        b.AppendExtensionData(a);
      }
      if (a == null)
      {
        a = new game.combat.comms.client.CancelAction();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    private static void Write(game.combat.comms.client.ClientReady a, ProtoBuf.ProtoWriter b)
    {
      if (((object)a).GetType() != typeof(game.combat.comms.client.ClientReady))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.ClientReady), ((object)a).GetType());
      }
      // The field is emitted only when its flag is set. For example, userId 5 becomes two bytes:
      // tag 0x08 (field 1, varint) and then 0x05.
      if (a.userIdSpecified)
      {
        int num = a.userId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteInt32(num, b);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static game.combat.comms.client.ClientReady Read(game.combat.comms.client.ClientReady a, ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            if (a == null)
            {
              a = new game.combat.comms.client.ClientReady();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.AppendExtensionData(a);
            break;
          case 1:
            if (a == null)
            {
              a = new game.combat.comms.client.ClientReady();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int num2 = b.ReadInt32();
            a.userId = num2;
            a.userIdSpecified = true;
            break;
        }
      }
      if (a == null)
      {
        a = new game.combat.comms.client.ClientReady();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    /// <summary>
    /// Writes each non-null member as a length-delimited sub-message under its own field number:
    /// 1–6, 14, 15 and 70. Null members produce no bytes.
    /// </summary>
    private static void Write(game.combat.comms.client.Command a, ProtoBuf.ProtoWriter b)
    {
      if (((object)a).GetType() != typeof(game.combat.comms.client.Command))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.Command), ((object)a).GetType());
      }
      game.combat.comms.client.Connect connect = a.connect;
      ProtoBuf.SubItemToken value;
      if (connect != null)
      {
        // The header comes first, then StartSubItem/EndSubItem wrap the nested write so the length
        // prefix matches the bytes written between them. Each token must be ended with the same
        // writer.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
        value = ProtoBuf.ProtoWriter.StartSubItem(connect, b);
        CalvoLio.Write(connect, b);
        ProtoBuf.ProtoWriter.EndSubItem(value, b);
      }
      List<game.combat.comms.client.UnitCommand> unitCommands = a.unitCommands;
      if (unitCommands != null)
      {
        List<game.combat.comms.client.UnitCommand> list = unitCommands;
        // Repeated items are not packed. Every element gets its own field-2 header. A null or
        // empty list writes nothing.
        foreach (game.combat.comms.client.UnitCommand item in list)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
          value = ProtoBuf.ProtoWriter.StartSubItem(item, b);
          CalvoLio.Write(item, b);
          ProtoBuf.ProtoWriter.EndSubItem(value, b);
        }
      }
      game.combat.comms.client.ClientReady clientReady = a.clientReady;
      if (clientReady != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
        value = ProtoBuf.ProtoWriter.StartSubItem(clientReady, b);
        CalvoLio.Write(clientReady, b);
        ProtoBuf.ProtoWriter.EndSubItem(value, b);
      }
      game.combat.comms.client.AIMode setAIMode = a.setAIMode;
      if (setAIMode != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
        value = ProtoBuf.ProtoWriter.StartSubItem(setAIMode, b);
        CalvoLio.Write(setAIMode, b);
        ProtoBuf.ProtoWriter.EndSubItem(value, b);
      }
      game.combat.comms.client.MaxDamage setMaxDamage = a.setMaxDamage;
      if (setMaxDamage != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
        value = ProtoBuf.ProtoWriter.StartSubItem(setMaxDamage, b);
        CalvoLio.Write(setMaxDamage, b);
        ProtoBuf.ProtoWriter.EndSubItem(value, b);
      }
      game.combat.comms.client.DebugStopBattle debugStopBattle = a.debugStopBattle;
      if (debugStopBattle != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
        value = ProtoBuf.ProtoWriter.StartSubItem(debugStopBattle, b);
        CalvoLio.Write(debugStopBattle, b);
        ProtoBuf.ProtoWriter.EndSubItem(value, b);
      }
      game.combat.comms.client.DebugRestart debugRestartCommand = a.debugRestartCommand;
      if (debugRestartCommand != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, b);
        value = ProtoBuf.ProtoWriter.StartSubItem(debugRestartCommand, b);
        CalvoLio.Write(debugRestartCommand, b);
        ProtoBuf.ProtoWriter.EndSubItem(value, b);
      }
      game.combat.comms.PingPong pingCommand = a.pingCommand;
      if (pingCommand != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, b);
        value = ProtoBuf.ProtoWriter.StartSubItem(pingCommand, b);
        CalvoLio.Write(pingCommand, b);
        ProtoBuf.ProtoWriter.EndSubItem(value, b);
      }
      game.combat.comms.client.Tutorial tutorial = a.tutorial;
      if (tutorial != null)
      {
        // Field 70 needs a two-byte tag: (70 << 3) | 2 = 562, which is above 127 and so does not
        // fit in one varint byte.
        ProtoBuf.ProtoWriter.WriteFieldHeader(70, ProtoBuf.WireType.String, b);
        value = ProtoBuf.ProtoWriter.StartSubItem(tutorial, b);
        CalvoLio.Write(tutorial, b);
        ProtoBuf.ProtoWriter.EndSubItem(value, b);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads a Command. The case order in the switch does not matter because each header is matched
    /// by number, and fields may arrive in any order.
    /// </summary>
    private static game.combat.comms.client.Command Read(game.combat.comms.client.Command a, ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 15:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              game.combat.comms.PingPong value9 = a.pingCommand;
              ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoReader.StartSubItem(b);
              // The current member value is passed in, so a sub-message that appears more than
              // once is merged into one instance instead of the last one winning.
              game.combat.comms.PingPong obj9 = CalvoLio.Read(value9, b);
              ProtoBuf.ProtoReader.EndSubItem(token9, b);
              game.combat.comms.PingPong pingCommand = obj9;
              // A null result never clears a member that is already set.
              if (pingCommand != null)
              {
                a.pingCommand = pingCommand;
              }
              break;
            }
          case 14:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              game.combat.comms.client.DebugRestart value8 = a.debugRestartCommand;
              ProtoBuf.SubItemToken token8 = ProtoBuf.ProtoReader.StartSubItem(b);
              game.combat.comms.client.DebugRestart obj8 = CalvoLio.Read(value8, b);
              ProtoBuf.ProtoReader.EndSubItem(token8, b);
              game.combat.comms.client.DebugRestart debugRestartCommand = obj8;
              if (debugRestartCommand != null)
              {
                a.debugRestartCommand = debugRestartCommand;
              }
              break;
            }
          case 6:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              game.combat.comms.client.DebugStopBattle value7 = a.debugStopBattle;
              ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(b);
              game.combat.comms.client.DebugStopBattle obj7 = CalvoLio.Read(value7, b);
              ProtoBuf.ProtoReader.EndSubItem(token7, b);
              game.combat.comms.client.DebugStopBattle debugStopBattle = obj7;
              if (debugStopBattle != null)
              {
                a.debugStopBattle = debugStopBattle;
              }
              break;
            }
          case 1:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              game.combat.comms.client.Connect value2 = a.connect;
              ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(b);
              game.combat.comms.client.Connect obj2 = CalvoLio.Read(value2, b);
              ProtoBuf.ProtoReader.EndSubItem(token2, b);
              game.combat.comms.client.Connect connect = obj2;
              if (connect != null)
              {
                a.connect = connect;
              }
              break;
            }
          case 2:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              List<game.combat.comms.client.UnitCommand> list = a.unitCommands;
              if (list == null)
              {
                list = new List<game.combat.comms.client.UnitCommand>();
              }
              // The field number is kept so that TryReadFieldHeader can consume the next header
              // only if it repeats field 2. That lets consecutive elements be read in one pass.
              int num2 = b.FieldNumber;
              do
              {
                List<game.combat.comms.client.UnitCommand> list2 = list;
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(b);
                // Null is passed so each list element is a fresh instance and is never merged with
                // the one before.
                game.combat.comms.client.UnitCommand obj2 = CalvoLio.Read((game.combat.comms.client.UnitCommand)null, b);
                ProtoBuf.ProtoReader.EndSubItem(token2, b);
                list2.Add(obj2);
              }
              while (b.TryReadFieldHeader(num2));
              break;
            }
          case 3:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              game.combat.comms.client.ClientReady value3 = a.clientReady;
              ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(b);
              game.combat.comms.client.ClientReady obj3 = CalvoLio.Read(value3, b);
              ProtoBuf.ProtoReader.EndSubItem(token3, b);
              game.combat.comms.client.ClientReady clientReady = obj3;
              if (clientReady != null)
              {
                a.clientReady = clientReady;
              }
              break;
            }
          case 4:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              game.combat.comms.client.AIMode value4 = a.setAIMode;
              ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(b);
              game.combat.comms.client.AIMode obj4 = CalvoLio.Read(value4, b);
              ProtoBuf.ProtoReader.EndSubItem(token4, b);
              game.combat.comms.client.AIMode setAIMode = obj4;
              if (setAIMode != null)
              {
                a.setAIMode = setAIMode;
              }
              break;
            }
          case 5:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              game.combat.comms.client.MaxDamage value5 = a.setMaxDamage;
              ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(b);
              game.combat.comms.client.MaxDamage obj5 = CalvoLio.Read(value5, b);
              ProtoBuf.ProtoReader.EndSubItem(token5, b);
              game.combat.comms.client.MaxDamage setMaxDamage = obj5;
              if (setMaxDamage != null)
              {
                a.setMaxDamage = setMaxDamage;
              }
              break;
            }
          case 70:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              game.combat.comms.client.Tutorial value6 = a.tutorial;
              ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(b);
              game.combat.comms.client.Tutorial obj6 = CalvoLio.Read(value6, b);
              ProtoBuf.ProtoReader.EndSubItem(token6, b);
              game.combat.comms.client.Tutorial tutorial = obj6;
              if (tutorial != null)
              {
                a.tutorial = tutorial;
              }
              break;
            }
          default:
            if (a == null)
            {
              a = new game.combat.comms.client.Command();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.AppendExtensionData(a);
            break;
        }
      }
      if (a == null)
      {
        a = new game.combat.comms.client.Command();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    /// <summary>
    /// Each scalar is written only when its Specified flag is true, which lets 0, false and "" be
    /// sent on purpose as distinct from absent.
    /// </summary>
    private static void Write(game.combat.comms.client.Connect a, ProtoBuf.ProtoWriter b)
    {
      if (((object)a).GetType() != typeof(game.combat.comms.client.Connect))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.Connect), ((object)a).GetType());
      }
      if (a.userIdSpecified)
      {
        int num = a.userId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        // A negative int32 is sign-extended to 64 bits on the wire, so userId -1 takes 10 varint
        // bytes plus the tag.
        ProtoBuf.ProtoWriter.WriteInt32(num, b);
      }
      if (a.battleIdSpecified)
      {
        string text = a.battleId;
        // With the flag set but a null string, nothing is written. The field then reads back as
        // unspecified.
        if (text != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
          // Strings are length-prefixed. For example, "abc" in field 2 is tag 0x12, length 3, then
          // 3 bytes, for 5 bytes in total.
          ProtoBuf.ProtoWriter.WriteString(text, b);
        }
      }
      if (a.battleUIdSpecified)
      {
        string text2 = a.battleUId;
        if (text2 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
          ProtoBuf.ProtoWriter.WriteString(text2, b);
        }
      }
      if (a.isSpectatorSpecified)
      {
        bool flag = a.isSpectator;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
        // Bools go out as a varint 0 or 1, so each one costs two bytes including the tag.
        ProtoBuf.ProtoWriter.WriteBoolean(flag, b);
      }
      if (a.playerNameSpecified)
      {
        string text3 = a.playerName;
        if (text3 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, b);
          ProtoBuf.ProtoWriter.WriteString(text3, b);
        }
      }
      if (a.clientVersionSpecified)
      {
        uint num2 = a.clientVersion;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteUInt32(num2, b);
      }
      if (a.aiModeSpecified)
      {
        uint num3 = a.aiMode;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteUInt32(num3, b);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads a Connect. Repeated scalar fields overwrite the earlier value, so the last occurrence
    /// wins.
    /// </summary>
    private static game.combat.comms.client.Connect Read(game.combat.comms.client.Connect a, ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        // These locals are shared across the cases only to hold the value that was just decoded.
        // Nothing carries over between iterations.
        uint value;
        string value2;
        bool value3;
        int value4;
        switch (num)
        {
          case 7:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              value = b.ReadUInt32();
              a.aiMode = value;
              a.aiModeSpecified = true;
              break;
            }
          case 6:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              value = b.ReadUInt32();
              a.clientVersion = value;
              a.clientVersionSpecified = true;
              break;
            }
          case 5:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              value2 = b.ReadString();
              // A null string never overwrites the current value, but the flag below is still set.
              if (value2 != null)
              {
                a.playerName = value2;
              }
              // The flag is set whenever the field is present on the wire, even if the value was
              // not replaced.
              a.playerNameSpecified = true;
              break;
            }
          case 4:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              value3 = b.ReadBoolean();
              a.isSpectator = value3;
              a.isSpectatorSpecified = true;
              break;
            }
          case 3:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              value2 = b.ReadString();
              if (value2 != null)
              {
                a.battleUId = value2;
              }
              a.battleUIdSpecified = true;
              break;
            }
          case 2:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              value2 = b.ReadString();
              if (value2 != null)
              {
                a.battleId = value2;
              }
              a.battleIdSpecified = true;
              break;
            }
          case 1:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              value4 = b.ReadInt32();
              a.userId = value4;
              a.userIdSpecified = true;
              break;
            }
          default:
            {
              if (a == null)
              {
                a = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(a, b);
              }
              b.AppendExtensionData(a);
              break;
            }
        }
      }
      if (a == null)
      {
        a = new game.combat.comms.client.Connect();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    private static void Write(game.combat.comms.client.DebugRestart a, ProtoBuf.ProtoWriter b)
    {
      if (((object)a).GetType() != typeof(game.combat.comms.client.DebugRestart))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.DebugRestart), ((object)a).GetType());
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// DebugRestart has no known fields. All input is kept as extension data, and an empty body
    /// yields a default instance.
    /// </summary>
    private static game.combat.comms.client.DebugRestart Read(game.combat.comms.client.DebugRestart a, ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        if (a == null)
        {
          a = new game.combat.comms.client.DebugRestart();
          ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        b.AppendExtensionData(a);
      }
      if (a == null)
      {
        a = new game.combat.comms.client.DebugRestart();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    private static void Write(game.combat.comms.client.DebugStopBattle a, ProtoBuf.ProtoWriter b)
    {
      if (((object)a).GetType() != typeof(game.combat.comms.client.DebugStopBattle))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.DebugStopBattle), ((object)a).GetType());
      }
      // outcome and stars are independent. Either one, both or neither may be sent.
      if (a.outcomeSpecified)
      {
        uint num = a.outcome;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteUInt32(num, b);
      }
      if (a.starsSpecified)
      {
        uint num2 = a.stars;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteUInt32(num2, b);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads a DebugStopBattle. A field that is absent leaves its flag false, and Write then skips
    /// it.
    /// </summary>
    private static game.combat.comms.client.DebugStopBattle Read(game.combat.comms.client.DebugStopBattle a, ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            if (a == null)
            {
              a = new game.combat.comms.client.DebugStopBattle();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.AppendExtensionData(a);
            break;
          case 2:
            if (a == null)
            {
              a = new game.combat.comms.client.DebugStopBattle();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            uint stars = b.ReadUInt32();
            a.stars = stars;
            a.starsSpecified = true;
            break;
          case 1:
            if (a == null)
            {
              a = new game.combat.comms.client.DebugStopBattle();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            uint outcome = b.ReadUInt32();
            a.outcome = outcome;
            a.outcomeSpecified = true;
            break;
        }
      }
      if (a == null)
      {
        a = new game.combat.comms.client.DebugStopBattle();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    /// <summary>
    /// Writes ability fire. Slot and target are varints, while positions and direction are
    /// fixed-width floats.
    /// </summary>
    private static void Write(game.combat.comms.client.FireActiveAbilitiesWeapon a, ProtoBuf.ProtoWriter b)
    {
      if (((object)a).GetType() != typeof(game.combat.comms.client.FireActiveAbilitiesWeapon))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.FireActiveAbilitiesWeapon), ((object)a).GetType());
      }
      if (a.slotIndSpecified)
      {
        uint num = a.slotInd;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteUInt32(num, b);
      }
      if (a.posXSpecified)
      {
        float num2 = a.posX;
        // Fixed32 always uses 4 bytes whatever the value. With tag 0x15 (field 2, wire type 5),
        // each float field costs 5 bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, b);
        ProtoBuf.ProtoWriter.WriteSingle(num2, b);
      }
      if (a.posYSpecified)
      {
        float num3 = a.posY;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, b);
        ProtoBuf.ProtoWriter.WriteSingle(num3, b);
      }
      if (a.directionSpecified)
      {
        float num4 = a.direction;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, b);
        ProtoBuf.ProtoWriter.WriteSingle(num4, b);
      }
      if (a.targetSpecified)
      {
        int num5 = a.target;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
        // target is an int32, so a negative value costs 10 varint bytes on the wire.
        ProtoBuf.ProtoWriter.WriteInt32(num5, b);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    /// <summary>
    /// Reads ability fire. The reader must match the wire type used by Write: ReadSingle for fields
    /// 2–4 and varints for fields 1 and 5.
    /// </summary>
    private static game.combat.comms.client.FireActiveAbilitiesWeapon Read(game.combat.comms.client.FireActiveAbilitiesWeapon a, ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            if (a == null)
            {
              a = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.AppendExtensionData(a);
            break;
          case 5:
            if (a == null)
            {
              a = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            int num5 = b.ReadInt32();
            a.target = num5;
            a.targetSpecified = true;
            break;
          case 4:
            if (a == null)
            {
              a = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // ReadSingle consumes exactly 4 bytes. A sender that used a varint here would
            // desynchronise the rest of this sub-item.
            float num4 = b.ReadSingle();
            a.direction = num4;
            a.directionSpecified = true;
            break;
          case 3:
            if (a == null)
            {
              a = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            float num3 = b.ReadSingle();
            a.posY = num3;
            a.posYSpecified = true;
            break;
          case 2:
            if (a == null)
            {
              a = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            float num2 = b.ReadSingle();
            a.posX = num2;
            a.posXSpecified = true;
            break;
          case 1:
            if (a == null)
            {
              a = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            uint slotInd = b.ReadUInt32();
            a.slotInd = slotInd;
            a.slotIndSpecified = true;
            break;
        }
      }
      if (a == null)
      {
        a = new game.combat.comms.client.FireActiveAbilitiesWeapon();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    private static void Write(game.combat.comms.client.FireAtWillActive a, ProtoBuf.ProtoWriter b)
    {
      if (((object)a).GetType() != typeof(game.combat.comms.client.FireAtWillActive))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.FireAtWillActive), ((object)a).GetType());
      }
      // A toggle of false is sent only when onSpecified is true. Otherwise the field is omitted
      // and reads back as unspecified.
      if (a.onSpecified)
      {
        bool flag = a.on;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteBoolean(flag, b);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    private static game.combat.comms.client.FireAtWillActive Read(game.combat.comms.client.FireAtWillActive a, ProtoBuf.ProtoReader b)
    {
      int num;
      while ((num = b.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            if (a == null)
            {
              a = new game.combat.comms.client.FireAtWillActive();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            b.AppendExtensionData(a);
            break;
          case 1:
            if (a == null)
            {
              a = new game.combat.comms.client.FireAtWillActive();
              ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            // The @ prefix only lets the identifier on be used as a local name.
            bool @on = b.ReadBoolean();
            a.on = @on;
            a.onSpecified = true;
            break;
        }
      }
      if (a == null)
      {
        a = new game.combat.comms.client.FireAtWillActive();
        ProtoBuf.ProtoReader.NoteObject(a, b);
      }
      return a;
    }
    private static void Write(game.combat.comms.client.GroupIndex a, ProtoBuf.ProtoWriter b)
    {
      if (((object)a).GetType() != typeof(game.combat.comms.client.GroupIndex))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.GroupIndex), ((object)a).GetType());
      }
      // index is unsigned, so values 0–127 fit in one varint byte and 128 needs two.
      if (a.indexSpecified)
      {
        uint num = a.index;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
        ProtoBuf.ProtoWriter.WriteUInt32(num, b);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
    #endregion
  }

#pragma warning restore CS1591, CS0612, CS3021
