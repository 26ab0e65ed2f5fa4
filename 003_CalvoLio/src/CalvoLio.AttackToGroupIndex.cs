/*
 * Converts client combat command messages between objects and the protocol buffer wire format by
 * hand, using static Write and Read overloads on the CalvoLio type model. Command is the envelope.
 * Its Write and Read call the per-type overloads for each nested message and wrap each one in a
 * length-prefixed sub-item, so data flows from the envelope down to leaf messages such as Connect
 * and ClientReady. Optional scalars go on the wire only when their Specified flag is set, and
 * reading sets that flag again, so presence survives a round trip. Unknown fields are kept as
 * extension data on read and emitted again at the end of each write.
 */
#pragma warning disable CS1591, CS0612, CS3021
  using global::System;
  using global::System.Collections.Generic;
  using global::ProtoBuf.Meta;
  using global::System.Text;
  
  public sealed partial class CalvoLio : global::ProtoBuf.Meta.TypeModel {
    
    #region Serialization code
    /// <summary>
    /// Builds or fills an Attack from the current message. obj is the instance to merge into and
    /// may be null; in that case one is created on the first field or at the end. Field 1 carries
    /// target as a varint int32, and under protobuf's int32 encoding a negative target such as -1
    /// takes ten bytes on the wire.
    /// </summary>
    private static game.combat.comms.client.Attack Read(game.combat.comms.client.Attack obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      // ReadFieldHeader returns the next field number, or zero or less once the current message or
      // sub-item is used up, which ends the loop. The switch dispatches on that number, so fields
      // may arrive in any order.
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            // The instance is created lazily inside each case, so an instance passed in by the
            // caller is reused and not replaced.
            if (obj == null)
            {
              obj = new game.combat.comms.client.Attack();
              // NoteObject registers the new instance with the reader before any of its fields are
              // filled.
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // Fields this overload does not recognise are not dropped: AppendExtensionData copies
            // the raw field onto obj's extension store so a later Write can emit it again.
            reader.AppendExtensionData(obj);
            break;
          case 1:
            if (obj == null)
            {
              obj = new game.combat.comms.client.Attack();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int num2 = reader.ReadInt32();
            obj.target = num2;
            // Setting targetSpecified marks the field as present, which tells a received 0 apart
            // from a field that never arrived.
            obj.targetSpecified = true;
            break;
        }
      }
      // A message with no fields at all still yields a new instance, so this method never returns
      // null.
      if (obj == null)
      {
        obj = new game.combat.comms.client.Attack();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// CancelAction has no known fields, so writing it emits only the extension data it captured.
    /// An instance with none produces an empty message body.
    /// </summary>
    private static void Write(game.combat.comms.client.CancelAction obj, ProtoBuf.ProtoWriter writer)
    {
      // The runtime type must match exactly, so a subclass of CancelAction is rejected through
      // ThrowUnexpectedSubtype and is not written as its base. obj must be non-null because
      // GetType is called on it.
      if (((object)obj).GetType() != typeof(game.combat.comms.client.CancelAction))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.CancelAction), ((object)obj).GetType());
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// With no known fields, every field header read here goes to extension data, so an incoming
    /// CancelAction keeps whatever payload it carried.
    /// </summary>
    private static game.combat.comms.client.CancelAction Read(game.combat.comms.client.CancelAction obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        if (obj == null)
        {
          obj = new game.combat.comms.client.CancelAction();
          ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        // The loop still walks every field so the reader reaches the end of the message; only the
        // extension store receives the data.
        reader.AppendExtensionData(obj);
      }
      if (obj == null)
      {
        obj = new game.combat.comms.client.CancelAction();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Writes userId as varint field 1 only when userIdSpecified is set. The header byte is (1
    /// &lt;&lt; 3) | 0 = 0x08, followed by the value, so userId 300 becomes 0x08 0xAC 0x02.
    /// </summary>
    private static void Write(game.combat.comms.client.ClientReady obj, ProtoBuf.ProtoWriter writer)
    {
      if (((object)obj).GetType() != typeof(game.combat.comms.client.ClientReady))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.ClientReady), ((object)obj).GetType());
      }
      if (obj.userIdSpecified)
      {
        int num = obj.userId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
      // Extension data captured on read is appended after the known fields, which keeps fields
      // this code does not model.
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reverses the ClientReady Write: field 1 sets userId and its Specified flag. A second field 1
    /// in the same message overwrites the first, because each occurrence simply assigns.
    /// </summary>
    private static game.combat.comms.client.ClientReady Read(game.combat.comms.client.ClientReady obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            if (obj == null)
            {
              obj = new game.combat.comms.client.ClientReady();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            break;
          case 1:
            if (obj == null)
            {
              obj = new game.combat.comms.client.ClientReady();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int num2 = reader.ReadInt32();
            obj.userId = num2;
            obj.userIdSpecified = true;
            break;
        }
      }
      if (obj == null)
      {
        obj = new game.combat.comms.client.ClientReady();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Writes each non-null nested command as a length-delimited field (wire type String), numbered
    /// 1 to 6, 14, 15 and 70, in that order. A null member is left out, so one Command can carry
    /// several members at once.
    /// </summary>
    private static void Write(game.combat.comms.client.Command obj, ProtoBuf.ProtoWriter writer)
    {
      if (((object)obj).GetType() != typeof(game.combat.comms.client.Command))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.Command), ((object)obj).GetType());
      }
      game.combat.comms.client.Connect connect = obj.connect;
      // One token variable is reused for every sub-item. Each StartSubItem must be closed by
      // EndSubItem with its own token before the next one starts, because EndSubItem completes the
      // length-prefixed block that StartSubItem opened.
      ProtoBuf.SubItemToken value;
      if (connect != null)
      {
        // The header comes before StartSubItem. For field 1 with wire type 2 it is (1 << 3) | 2 =
        // 0x0A, followed by the sub-item's length and then its bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        value = ProtoBuf.ProtoWriter.StartSubItem(connect, writer);
        CalvoLio.Write(connect, writer);
        ProtoBuf.ProtoWriter.EndSubItem(value, writer);
      }
      List<game.combat.comms.client.UnitCommand> unitCommands = obj.unitCommands;
      if (unitCommands != null)
      {
        List<game.combat.comms.client.UnitCommand> list = unitCommands;
        // Each list element becomes its own field-2 entry, repeated and not packed. An empty list
        // writes nothing, the same as a null one.
        foreach (game.combat.comms.client.UnitCommand item in list)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
          value = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
          CalvoLio.Write(item, writer);
          ProtoBuf.ProtoWriter.EndSubItem(value, writer);
        }
      }
      game.combat.comms.client.ClientReady clientReady = obj.clientReady;
      if (clientReady != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        value = ProtoBuf.ProtoWriter.StartSubItem(clientReady, writer);
        CalvoLio.Write(clientReady, writer);
        ProtoBuf.ProtoWriter.EndSubItem(value, writer);
      }
      game.combat.comms.client.AIMode setAIMode = obj.setAIMode;
      if (setAIMode != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        value = ProtoBuf.ProtoWriter.StartSubItem(setAIMode, writer);
        CalvoLio.Write(setAIMode, writer);
        ProtoBuf.ProtoWriter.EndSubItem(value, writer);
      }
      game.combat.comms.client.MaxDamage setMaxDamage = obj.setMaxDamage;
      if (setMaxDamage != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
        value = ProtoBuf.ProtoWriter.StartSubItem(setMaxDamage, writer);
        CalvoLio.Write(setMaxDamage, writer);
        ProtoBuf.ProtoWriter.EndSubItem(value, writer);
      }
      game.combat.comms.client.DebugStopBattle debugStopBattle = obj.debugStopBattle;
      if (debugStopBattle != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
        value = ProtoBuf.ProtoWriter.StartSubItem(debugStopBattle, writer);
        CalvoLio.Write(debugStopBattle, writer);
        ProtoBuf.ProtoWriter.EndSubItem(value, writer);
      }
      game.combat.comms.client.DebugRestart debugRestartCommand = obj.debugRestartCommand;
      if (debugRestartCommand != null)
      {
        // Field 14 follows field 6 directly; field numbers 7 to 13 do not appear in this envelope.
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
        value = ProtoBuf.ProtoWriter.StartSubItem(debugRestartCommand, writer);
        CalvoLio.Write(debugRestartCommand, writer);
        ProtoBuf.ProtoWriter.EndSubItem(value, writer);
      }
      game.combat.comms.PingPong pingCommand = obj.pingCommand;
      if (pingCommand != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
        value = ProtoBuf.ProtoWriter.StartSubItem(pingCommand, writer);
        CalvoLio.Write(pingCommand, writer);
        ProtoBuf.ProtoWriter.EndSubItem(value, writer);
      }
      game.combat.comms.client.Tutorial tutorial = obj.tutorial;
      if (tutorial != null)
      {
        // Field 70 needs a two-byte header: (70 << 3) | 2 = 562, which is above 127 and so takes
        // the two varint bytes 0xB2 0x04.
        ProtoBuf.ProtoWriter.WriteFieldHeader(70, ProtoBuf.WireType.String, writer);
        value = ProtoBuf.ProtoWriter.StartSubItem(tutorial, writer);
        CalvoLio.Write(tutorial, writer);
        ProtoBuf.ProtoWriter.EndSubItem(value, writer);
      }
      // Unknown fields captured earlier are written last, after field 70.
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the envelope. Each known field number selects one nested message type, and the nested
    /// Read receives the member's current value, so repeated occurrences of the same field merge
    /// into the existing object and do not replace it.
    /// </summary>
    private static game.combat.comms.client.Command Read(game.combat.comms.client.Command obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          // The case order differs from the field order, which is harmless because dispatch is by
          // field number alone.
          case 15:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              game.combat.comms.PingPong value9 = obj.pingCommand;
              // StartSubItem reads the length prefix and limits the nested Read to that many
              // bytes, so the nested loop stops at the end of the sub-message. EndSubItem then
              // returns the reader to the outer message.
              ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoReader.StartSubItem(reader);
              game.combat.comms.PingPong obj9 = CalvoLio.Read(value9, reader);
              ProtoBuf.ProtoReader.EndSubItem(token9, reader);
              game.combat.comms.PingPong pingCommand = obj9;
              // Only a non-null result is stored, so a nested Read never clears a member that was
              // already set.
              if (pingCommand != null)
              {
                obj.pingCommand = pingCommand;
              }
              break;
            }
          case 14:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              game.combat.comms.client.DebugRestart value8 = obj.debugRestartCommand;
              ProtoBuf.SubItemToken token8 = ProtoBuf.ProtoReader.StartSubItem(reader);
              game.combat.comms.client.DebugRestart obj8 = CalvoLio.Read(value8, reader);
              ProtoBuf.ProtoReader.EndSubItem(token8, reader);
              game.combat.comms.client.DebugRestart debugRestartCommand = obj8;
              if (debugRestartCommand != null)
              {
                obj.debugRestartCommand = debugRestartCommand;
              }
              break;
            }
          case 6:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              game.combat.comms.client.DebugStopBattle value7 = obj.debugStopBattle;
              ProtoBuf.SubItemToken token7 = ProtoBuf.ProtoReader.StartSubItem(reader);
              game.combat.comms.client.DebugStopBattle obj7 = CalvoLio.Read(value7, reader);
              ProtoBuf.ProtoReader.EndSubItem(token7, reader);
              game.combat.comms.client.DebugStopBattle debugStopBattle = obj7;
              if (debugStopBattle != null)
              {
                obj.debugStopBattle = debugStopBattle;
              }
              break;
            }
          case 1:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              // Passing the existing connect lets a second field-1 entry update individual Connect
              // fields while leaving the others as they were.
              game.combat.comms.client.Connect value2 = obj.connect;
              ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
              game.combat.comms.client.Connect obj2 = CalvoLio.Read(value2, reader);
              ProtoBuf.ProtoReader.EndSubItem(token2, reader);
              game.combat.comms.client.Connect connect = obj2;
              if (connect != null)
              {
                obj.connect = connect;
              }
              break;
            }
          case 2:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              // A list already present on obj is appended to, so entries from earlier field-2 runs
              // are kept.
              List<game.combat.comms.client.UnitCommand> list = obj.unitCommands;
              if (list == null)
              {
                list = new List<game.combat.comms.client.UnitCommand>();
              }
              // The field number is captured so that TryReadFieldHeader can keep consuming
              // consecutive field-2 headers in one pass. A different field number ends the
              // do-while without being consumed and is left for the outer loop.
              int num2 = reader.FieldNumber;
              do
              {
                List<game.combat.comms.client.UnitCommand> list2 = list;
                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Each element is read with a null starting value, so every entry is a new
                // UnitCommand that does not merge into the previous one. Two field-2 entries give
                // two list items.
                game.combat.comms.client.UnitCommand obj2 = CalvoLio.Read((game.combat.comms.client.UnitCommand)null, reader);
                ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                list2.Add(obj2);
              }
              while (reader.TryReadFieldHeader(num2));
              break;
            }
          case 3:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              game.combat.comms.client.ClientReady value3 = obj.clientReady;
              ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
              game.combat.comms.client.ClientReady obj3 = CalvoLio.Read(value3, reader);
              ProtoBuf.ProtoReader.EndSubItem(token3, reader);
              game.combat.comms.client.ClientReady clientReady = obj3;
              if (clientReady != null)
              {
                obj.clientReady = clientReady;
              }
              break;
            }
          case 4:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              game.combat.comms.client.AIMode value4 = obj.setAIMode;
              ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
              game.combat.comms.client.AIMode obj4 = CalvoLio.Read(value4, reader);
              ProtoBuf.ProtoReader.EndSubItem(token4, reader);
              game.combat.comms.client.AIMode setAIMode = obj4;
              if (setAIMode != null)
              {
                obj.setAIMode = setAIMode;
              }
              break;
            }
          case 5:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              game.combat.comms.client.MaxDamage value5 = obj.setMaxDamage;
              ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoReader.StartSubItem(reader);
              game.combat.comms.client.MaxDamage obj5 = CalvoLio.Read(value5, reader);
              ProtoBuf.ProtoReader.EndSubItem(token5, reader);
              game.combat.comms.client.MaxDamage setMaxDamage = obj5;
              if (setMaxDamage != null)
              {
                obj.setMaxDamage = setMaxDamage;
              }
              break;
            }
          case 70:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Command();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              game.combat.comms.client.Tutorial value6 = obj.tutorial;
              ProtoBuf.SubItemToken token6 = ProtoBuf.ProtoReader.StartSubItem(reader);
              game.combat.comms.client.Tutorial obj6 = CalvoLio.Read(value6, reader);
              ProtoBuf.ProtoReader.EndSubItem(token6, reader);
              game.combat.comms.client.Tutorial tutorial = obj6;
              if (tutorial != null)
              {
                obj.tutorial = tutorial;
              }
              break;
            }
          // Field numbers outside the known set, such as 7 or 16, are kept as extension data on
          // the Command.
          default:
            if (obj == null)
            {
              obj = new game.combat.comms.client.Command();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            break;
        }
      }
      // An empty Command message still yields an instance with every member unset.
      if (obj == null)
      {
        obj = new game.combat.comms.client.Command();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Writes up to seven optional fields, each gated by its Specified flag. String fields also
    /// skip a null value, so battleIdSpecified set to true with a null battleId emits nothing for
    /// field 2.
    /// </summary>
    private static void Write(game.combat.comms.client.Connect obj, ProtoBuf.ProtoWriter writer)
    {
      if (((object)obj).GetType() != typeof(game.combat.comms.client.Connect))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.Connect), ((object)obj).GetType());
      }
      if (obj.userIdSpecified)
      {
        int num = obj.userId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num, writer);
      }
      if (obj.battleIdSpecified)
      {
        string text = obj.battleId;
        if (text != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
          ProtoBuf.ProtoWriter.WriteString(text, writer);
        }
      }
      if (obj.battleUIdSpecified)
      {
        string text2 = obj.battleUId;
        if (text2 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
          ProtoBuf.ProtoWriter.WriteString(text2, writer);
        }
      }
      // isSpectator is a varint bool, so true is written as header 0x20 followed by 0x01.
      if (obj.isSpectatorSpecified)
      {
        bool flag = obj.isSpectator;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
      }
      if (obj.playerNameSpecified)
      {
        string text3 = obj.playerName;
        if (text3 != null)
        {
          ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
          ProtoBuf.ProtoWriter.WriteString(text3, writer);
        }
      }
      // clientVersion and aiMode are unsigned varints. A value under 128, such as 5, takes one
      // byte after its header, which is 0x30 for field 6 and 0x38 for field 7.
      if (obj.clientVersionSpecified)
      {
        uint num2 = obj.clientVersion;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(num2, writer);
      }
      if (obj.aiModeSpecified)
      {
        uint num3 = obj.aiMode;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(num3, writer);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Each field number maps to one Connect member and sets its Specified flag. The case order is
    /// irrelevant.
    /// </summary>
    private static game.combat.comms.client.Connect Read(game.combat.comms.client.Connect obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        // These locals are shared between cases that read the same type. For example, value holds
        // either aiMode or clientVersion depending on the field number.
        uint value;
        string value2;
        bool value3;
        int value4;
        switch (num)
        {
          case 7:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              value = reader.ReadUInt32();
              obj.aiMode = value;
              obj.aiModeSpecified = true;
              break;
            }
          case 6:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              value = reader.ReadUInt32();
              obj.clientVersion = value;
              obj.clientVersionSpecified = true;
              break;
            }
          case 5:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              value2 = reader.ReadString();
              // The Specified flag below is set even when the string read is null; playerName then
              // keeps its previous value.
              if (value2 != null)
              {
                obj.playerName = value2;
              }
              obj.playerNameSpecified = true;
              break;
            }
          case 4:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              value3 = reader.ReadBoolean();
              obj.isSpectator = value3;
              obj.isSpectatorSpecified = true;
              break;
            }
          case 3:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              value2 = reader.ReadString();
              if (value2 != null)
              {
                obj.battleUId = value2;
              }
              obj.battleUIdSpecified = true;
              break;
            }
          case 2:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              // battleId and battleUId use separate fields 2 and 3, so each keeps its own
              // Specified flag and can arrive without the other.
              value2 = reader.ReadString();
              if (value2 != null)
              {
                obj.battleId = value2;
              }
              obj.battleIdSpecified = true;
              break;
            }
          case 1:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              // userId is read as a signed int32, the same type the Write uses for field 1.
              value4 = reader.ReadInt32();
              obj.userId = value4;
              obj.userIdSpecified = true;
              break;
            }
          default:
            {
              if (obj == null)
              {
                obj = new game.combat.comms.client.Connect();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
              }
              reader.AppendExtensionData(obj);
              break;
            }
        }
      }
      if (obj == null)
      {
        obj = new game.combat.comms.client.Connect();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// DebugRestart has no known fields, so only its type is checked and any captured extension
    /// data is emitted.
    /// </summary>
    private static void Write(game.combat.comms.client.DebugRestart obj, ProtoBuf.ProtoWriter writer)
    {
      if (((object)obj).GetType() != typeof(game.combat.comms.client.DebugRestart))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.DebugRestart), ((object)obj).GetType());
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Every incoming field is treated as unknown and stored as extension data. An empty message
    /// gives a new DebugRestart.
    /// </summary>
    private static game.combat.comms.client.DebugRestart Read(game.combat.comms.client.DebugRestart obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        if (obj == null)
        {
          obj = new game.combat.comms.client.DebugRestart();
          ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        reader.AppendExtensionData(obj);
      }
      if (obj == null)
      {
        obj = new game.combat.comms.client.DebugRestart();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// outcome and stars are written as unsigned varint fields 1 and 2, each only when flagged. A
    /// flagged zero is still written, as 0x08 0x00 for outcome.
    /// </summary>
    private static void Write(game.combat.comms.client.DebugStopBattle obj, ProtoBuf.ProtoWriter writer)
    {
      if (((object)obj).GetType() != typeof(game.combat.comms.client.DebugStopBattle))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.DebugStopBattle), ((object)obj).GetType());
      }
      if (obj.outcomeSpecified)
      {
        uint num = obj.outcome;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(num, writer);
      }
      if (obj.starsSpecified)
      {
        uint num2 = obj.stars;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(num2, writer);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reverses the DebugStopBattle Write. outcome and stars are read independently, so either one
    /// may be present without the other.
    /// </summary>
    private static game.combat.comms.client.DebugStopBattle Read(game.combat.comms.client.DebugStopBattle obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            if (obj == null)
            {
              obj = new game.combat.comms.client.DebugStopBattle();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            break;
          case 2:
            if (obj == null)
            {
              obj = new game.combat.comms.client.DebugStopBattle();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // A repeated field 2 replaces the earlier stars value; the last occurrence in the
            // message wins.
            uint stars = reader.ReadUInt32();
            obj.stars = stars;
            obj.starsSpecified = true;
            break;
          case 1:
            if (obj == null)
            {
              obj = new game.combat.comms.client.DebugStopBattle();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            uint outcome = reader.ReadUInt32();
            obj.outcome = outcome;
            obj.outcomeSpecified = true;
            break;
        }
      }
      if (obj == null)
      {
        obj = new game.combat.comms.client.DebugStopBattle();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Mixes encodings: slotInd and target are varints, while posX, posY and direction are Fixed32.
    /// Each float therefore always costs a header byte plus four bytes; posX of 1.5f is header 0x15
    /// followed by the little-endian bytes 00 00 C0 3F.
    /// </summary>
    private static void Write(game.combat.comms.client.FireActiveAbilitiesWeapon obj, ProtoBuf.ProtoWriter writer)
    {
      if (((object)obj).GetType() != typeof(game.combat.comms.client.FireActiveAbilitiesWeapon))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.FireActiveAbilitiesWeapon), ((object)obj).GetType());
      }
      if (obj.slotIndSpecified)
      {
        uint num = obj.slotInd;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(num, writer);
      }
      if (obj.posXSpecified)
      {
        float num2 = obj.posX;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
        ProtoBuf.ProtoWriter.WriteSingle(num2, writer);
      }
      if (obj.posYSpecified)
      {
        float num3 = obj.posY;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, writer);
        ProtoBuf.ProtoWriter.WriteSingle(num3, writer);
      }
      if (obj.directionSpecified)
      {
        float num4 = obj.direction;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
        ProtoBuf.ProtoWriter.WriteSingle(num4, writer);
      }
      // target is a signed int32 varint, so a negative value such as -1 is sign-extended to ten
      // bytes after its header 0x28.
      if (obj.targetSpecified)
      {
        int num5 = obj.target;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// ReadSingle expects the Fixed32 layout that Write produces. Fields 2 to 4 are read as floats
    /// and fields 1 and 5 as integers, matching the Write field by field.
    /// </summary>
    private static game.combat.comms.client.FireActiveAbilitiesWeapon Read(game.combat.comms.client.FireActiveAbilitiesWeapon obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            if (obj == null)
            {
              obj = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            break;
          case 5:
            if (obj == null)
            {
              obj = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            int num5 = reader.ReadInt32();
            obj.target = num5;
            obj.targetSpecified = true;
            break;
          case 4:
            if (obj == null)
            {
              obj = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            // direction is stored as received, with no range check or normalisation applied.
            float num4 = reader.ReadSingle();
            obj.direction = num4;
            obj.directionSpecified = true;
            break;
          case 3:
            if (obj == null)
            {
              obj = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            float num3 = reader.ReadSingle();
            obj.posY = num3;
            obj.posYSpecified = true;
            break;
          case 2:
            if (obj == null)
            {
              obj = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            float num2 = reader.ReadSingle();
            obj.posX = num2;
            obj.posXSpecified = true;
            break;
          case 1:
            if (obj == null)
            {
              obj = new game.combat.comms.client.FireActiveAbilitiesWeapon();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            uint slotInd = reader.ReadUInt32();
            obj.slotInd = slotInd;
            obj.slotIndSpecified = true;
            break;
        }
      }
      if (obj == null)
      {
        obj = new game.combat.comms.client.FireActiveAbilitiesWeapon();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Writes on as bool field 1 only when onSpecified is set. A flagged false still appears on the
    /// wire as 0x08 0x00, while an unflagged instance writes no field 1 at all.
    /// </summary>
    private static void Write(game.combat.comms.client.FireAtWillActive obj, ProtoBuf.ProtoWriter writer)
    {
      if (((object)obj).GetType() != typeof(game.combat.comms.client.FireAtWillActive))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.FireAtWillActive), ((object)obj).GetType());
      }
      if (obj.onSpecified)
      {
        bool flag = obj.on;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteBoolean(flag, writer);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reverses the FireAtWillActive Write: field 1 sets on and onSpecified, and any other field
    /// goes to extension data.
    /// </summary>
    private static game.combat.comms.client.FireAtWillActive Read(game.combat.comms.client.FireAtWillActive obj, ProtoBuf.ProtoReader reader)
    {
      int num;
      while ((num = reader.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          default:
            if (obj == null)
            {
              obj = new game.combat.comms.client.FireAtWillActive();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
            break;
          case 1:
            if (obj == null)
            {
              obj = new game.combat.comms.client.FireAtWillActive();
              ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            bool @on = reader.ReadBoolean();
            obj.on = @on;
            obj.onSpecified = true;
            break;
        }
      }
      if (obj == null)
      {
        obj = new game.combat.comms.client.FireAtWillActive();
        ProtoBuf.ProtoReader.NoteObject(obj, reader);
      }
      return obj;
    }
    /// <summary>
    /// Writes index as unsigned varint field 1 when indexSpecified is set, so index 200 becomes
    /// 0x08 0xC8 0x01.
    /// </summary>
    private static void Write(game.combat.comms.client.GroupIndex obj, ProtoBuf.ProtoWriter writer)
    {
      if (((object)obj).GetType() != typeof(game.combat.comms.client.GroupIndex))
      {
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.client.GroupIndex), ((object)obj).GetType());
      }
      if (obj.indexSpecified)
      {
        uint num = obj.index;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(num, writer);
      }
      // Any extension data captured for this GroupIndex follows field 1.
      ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    #endregion
  }

#pragma warning restore CS1591, CS0612, CS3021
