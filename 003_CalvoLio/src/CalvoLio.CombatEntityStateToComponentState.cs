public sealed partial class CalvoLio : global::ProtoBuf.Meta.TypeModel
{
	
	/// <summary>
	/// Serializes a CombatEntityState as protobuf fields in ascending field number, from 1 to 12
	/// and then 15. Each scalar is emitted only when its matching Specified flag is true. A cleared
	/// flag leaves the field off the wire even if it holds a non-default value, and the reader then
	/// leaves that member as constructed. Unknown fields captured on read are appended last, so a
	/// read-then-write round trip keeps them.
	/// </summary>
	private static void Write(global::game.combat.comms.CombatEntityState instance, global::ProtoBuf.ProtoWriter dest)
	{
		// The field layout below is fixed to this exact type. A derived instance is rejected
		// rather than having its extra members silently dropped.
		if (instance.GetType() != typeof(global::game.combat.comms.CombatEntityState))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.CombatEntityState), instance.GetType());
		}
		if (instance.serverIndSpecified)
		{
			uint value = instance.serverInd;
			// The header byte is (field << 3) | wire type, so field 1 as a varint is written as
			// 0x08. The uint then follows in 1 to 5 bytes depending on size, so 300 takes two
			// bytes, 0xAC 0x02.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
		}
		if (instance.healthSpecified)
		{
			float value2 = instance.health;
			// Fixed32 floats always take four bytes after the header (2 << 3 | 5 = 0x15), whatever
			// the value, so 100f costs five bytes in total.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value2, dest);
		}
		if (instance.shieldHealthSpecified)
		{
			float value3 = instance.shieldHealth;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value3, dest);
		}
		if (instance.shieldOverloadedSpecified)
		{
			bool value4 = instance.shieldOverloaded;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			// A bool goes out as a varint 0 or 1. When the flag is set, false is still written as
			// an explicit 0.
			global::ProtoBuf.ProtoWriter.WriteBoolean(value4, dest);
		}
		// A null list writes nothing, and so does an empty one. Each element gets its own field-5
		// header, so n components produce n length-prefixed entries rather than one packed block.
		if (instance.components != null)
		{
			foreach (global::game.combat.comms.ComponentState item in instance.components)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
				// StartSubItem reserves the length prefix for the nested message, and EndSubItem
				// fills it in once the item is written. The pair must stay balanced around the
				// nested Write, or the length will not match the bytes that follow.
				global::ProtoBuf.SubItemToken value7 = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				global::CalvoLio.Write(item, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(value7, dest);
			}
		}
		if (instance.hasEscapedSpecified)
		{
			bool value8 = instance.hasEscaped;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(value8, dest);
		}
		if (instance.groupIndexSpecified)
		{
			uint value9 = instance.groupIndex;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value9, dest);
		}
		if (instance.hitSpecified)
		{
			global::game.combat.comms.CombatEntityState.HitState value10 = instance.hit;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			// Each enum member is mapped by name to a fixed wire number (NONE 0, LIGHT 1, MEDIUM
			// 2, BIG 3) rather than cast. Renumbering the C# enum therefore does not change the
			// bytes, but adding a member without a branch here makes the write throw.
			switch (value10)
			{
			case global::game.combat.comms.CombatEntityState.HitState.NONE:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
				break;
			default:
				if (value10 == global::game.combat.comms.CombatEntityState.HitState.LIGHT)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
					break;
				}
				if (value10 == global::game.combat.comms.CombatEntityState.HitState.MEDIUM)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
					break;
				}
				if (value10 == global::game.combat.comms.CombatEntityState.HitState.BIG)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
					break;
				}
				// Any value outside the four named members, such as (HitState)7 from a cast,
				// raises an enum exception instead of writing an unreadable number.
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value10);
				break;
			}
		}
		if (instance.weaponsOffTimeSpecified)
		{
			float value11 = instance.weaponsOffTime;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value11, dest);
		}
		if (instance.shieldOffTimeSpecified)
		{
			float value12 = instance.shieldOffTime;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value12, dest);
		}
		if (instance.stasisTimeSpecified)
		{
			float value13 = instance.stasisTime;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value13, dest);
		}
		// Buffs follow the same repeated-message pattern as components: one header and one
		// length-prefixed sub-message per element, with null or empty lists writing nothing.
		if (instance.buffs != null)
		{
			foreach (global::game.combat.comms.BuffSwitch buff in instance.buffs)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken value14 = global::ProtoBuf.ProtoWriter.StartSubItem(buff, dest);
				global::CalvoLio.Write(buff, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(value14, dest);
			}
		}
		// The string needs both the Specified flag and a non-null value. A set flag with a null
		// typeId writes nothing, so the reader will not see the flag as set.
		if (instance.typeIdSpecified)
		{
			string value15 = instance.typeId;
			if (value15 != null)
			{
				// Field 15 as a string encodes its header as (15 << 3) | 2 = 122, which still fits
				// in one varint byte.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value15, dest);
			}
		}
		// Extension data holds fields this serializer did not recognise on read. Writing it after
		// the known fields puts it at the end of the message.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	
	/// <summary>
	/// Decodes fields until ReadFieldHeader returns 0 at the end of the message or sub-item. Fields
	/// may arrive in any order, and a repeated scalar field overwrites the earlier value. The
	/// target object is created lazily on the first field and registered with NoteObject so the
	/// reader can track it; the end-of-loop check covers an empty message. Passing a non-null
	/// instance merges the incoming fields into it.
	/// </summary>
	private static global::game.combat.comms.CombatEntityState Read(global::game.combat.comms.CombatEntityState instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// This lazy-create block repeats in every case, so whichever field arrives first
				// builds the object. Only the read call and the member it sets change between
				// cases.
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				uint index = source.ReadUInt32();
				instance.serverInd = index;
				// Setting the Specified flag alongside the value lets a later Write emit this
				// field again. Without it, the value would be decoded but dropped on the next
				// serialization.
				instance.serverIndSpecified = true;
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj2 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
					instance = obj2;
				}
				float index2 = source.ReadSingle();
				instance.health = index2;
				instance.healthSpecified = true;
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj3 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
					instance = obj3;
				}
				float index3 = source.ReadSingle();
				instance.shieldHealth = index3;
				instance.shieldHealthSpecified = true;
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj4 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
					instance = obj4;
				}
				bool index4 = source.ReadBoolean();
				instance.shieldOverloaded = index4;
				instance.shieldOverloadedSpecified = true;
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj5 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
					instance = obj5;
				}
				global::System.Collections.Generic.List<global::game.combat.comms.ComponentState> components = instance.components;
				if (components == null)
				{
					components = new global::System.Collections.Generic.List<global::game.combat.comms.ComponentState>();
				}
				// The current field number is saved so the do-while can keep consuming elements
				// while the next header repeats the same number. With fields 5, 5, 7 on the wire,
				// the loop reads two components and leaves 7 for the outer switch.
				int fieldNumber = source.FieldNumber;
				do
				{
					// The token bounds the nested read to the sub-message's length prefix. The
					// ComponentState reader then stops at that boundary, and EndSubItem moves past
					// it.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// Null is passed so the nested reader creates a fresh ComponentState for every
					// element instead of reusing one.
					global::game.combat.comms.ComponentState component = global::CalvoLio.Read((global::game.combat.comms.ComponentState)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					components.Add(component);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 6:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj6 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
					instance = obj6;
				}
				bool index2 = source.ReadBoolean();
				instance.hasEscaped = index2;
				instance.hasEscapedSpecified = true;
				break;
			}
			case 7:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj7 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
					instance = obj7;
				}
				uint index5 = source.ReadUInt32();
				instance.groupIndex = index5;
				instance.groupIndexSpecified = true;
				break;
			}
			case 8:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj8 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
					instance = obj8;
				}
				// The varint is read as a signed int and translated back through the same fixed
				// table the writer uses. A 2 on the wire becomes MEDIUM, for example.
				int num2 = source.ReadInt32();
				global::game.combat.comms.CombatEntityState.HitState hitState = default(global::game.combat.comms.CombatEntityState.HitState);
				switch (num2)
				{
				case 0:
					hitState = global::game.combat.comms.CombatEntityState.HitState.NONE;
					break;
				case 1:
					hitState = global::game.combat.comms.CombatEntityState.HitState.LIGHT;
					break;
				case 2:
					hitState = global::game.combat.comms.CombatEntityState.HitState.MEDIUM;
					break;
				case 3:
					hitState = global::game.combat.comms.CombatEntityState.HitState.BIG;
					break;
				default:
					// Numbers outside 0 to 3 throw instead of storing an undefined enum value.
					source.ThrowEnumException(typeof(global::game.combat.comms.CombatEntityState.HitState), num2);
					break;
				}
				global::game.combat.comms.CombatEntityState.HitState index6 = hitState;
				instance.hit = index6;
				instance.hitSpecified = true;
				break;
			}
			case 9:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj9 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj9, source);
					instance = obj9;
				}
				float index7 = source.ReadSingle();
				instance.weaponsOffTime = index7;
				instance.weaponsOffTimeSpecified = true;
				break;
			}
			case 10:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj10 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj10, source);
					instance = obj10;
				}
				float index8 = source.ReadSingle();
				instance.shieldOffTime = index8;
				instance.shieldOffTimeSpecified = true;
				break;
			}
			case 11:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj11 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj11, source);
					instance = obj11;
				}
				float index9 = source.ReadSingle();
				instance.stasisTime = index9;
				instance.stasisTimeSpecified = true;
				break;
			}
			case 12:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj12 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj12, source);
					instance = obj12;
				}
				global::System.Collections.Generic.List<global::game.combat.comms.BuffSwitch> buffs = instance.buffs;
				if (buffs == null)
				{
					buffs = new global::System.Collections.Generic.List<global::game.combat.comms.BuffSwitch>();
				}
				// The same adjacency logic applies to field 12. Consecutive buff entries are read
				// in one loop, and a later non-adjacent field 12 starts a new loop through the
				// outer switch.
				int fieldNumber2 = source.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::game.combat.comms.BuffSwitch buff = global::CalvoLio.Read((global::game.combat.comms.BuffSwitch)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
					buffs.Add(buff);
				}
				while (source.TryReadFieldHeader(fieldNumber2));
				break;
			}
			case 15:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj13 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj13, source);
					instance = obj13;
				}
				string text = source.ReadString();
				// The null check keeps an existing typeId on a merge when the read yields null.
				// The Specified flag is still set, because the field was present on the wire.
				if (text != null)
				{
					instance.typeId = text;
				}
				instance.typeIdSpecified = true;
				break;
			}
			default:
				if (instance == null)
				{
					global::game.combat.comms.CombatEntityState obj14 = new global::game.combat.comms.CombatEntityState();
					global::ProtoBuf.ProtoReader.NoteObject(obj14, source);
					instance = obj14;
				}
				// Unrecognised field numbers, including 13 and 14 here, are stored as extension
				// data on the instance. The writer's AppendExtensionData can then emit them again.
				source.AppendExtensionData(instance);
				break;
			}
		}
		// An empty message never enters the switch, so without this block the method would return
		// null instead of a default object.
		if (instance == null)
		{
			global::game.combat.comms.CombatEntityState obj15 = new global::game.combat.comms.CombatEntityState();
			global::ProtoBuf.ProtoReader.NoteObject(obj15, source);
			instance = obj15;
		}
		return instance;
	}

	
	/// <summary>
	/// Always writes a field-1 header before the value, so the enum goes out as a one-field message
	/// using the same name-to-number table as the CombatEntityState writer.
	/// </summary>
	private static void Write(global::game.combat.comms.CombatEntityState.HitState value, global::ProtoBuf.ProtoWriter dest)
	{
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
		switch (value)
		{
		case global::game.combat.comms.CombatEntityState.HitState.NONE:
			global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
			break;
		default:
			if (value == global::game.combat.comms.CombatEntityState.HitState.LIGHT)
			{
				global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
				break;
			}
			if (value == global::game.combat.comms.CombatEntityState.HitState.MEDIUM)
			{
				global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
				break;
			}
			if (value == global::game.combat.comms.CombatEntityState.HitState.BIG)
			{
				global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
				break;
			}
			// Values that match none of the four named members throw rather than writing a raw
			// number.
			global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value);
			break;
		}
	}

	
	/// <summary>
	/// Reads no field header itself. It expects the reader to be positioned on the varint value, so
	/// the caller must already have consumed the header. The instance argument is ignored and the
	/// result starts at the enum default; the default branch throws on unknown numbers before that
	/// default can be returned.
	/// </summary>
	private static global::game.combat.comms.CombatEntityState.HitState Read(global::game.combat.comms.CombatEntityState.HitState instance, global::ProtoBuf.ProtoReader source)
	{
		global::game.combat.comms.CombatEntityState.HitState result = default(global::game.combat.comms.CombatEntityState.HitState);
		int num = source.ReadInt32();
		switch (num)
		{
		case 0:
			result = global::game.combat.comms.CombatEntityState.HitState.NONE;
			break;
		case 1:
			result = global::game.combat.comms.CombatEntityState.HitState.LIGHT;
			break;
		case 2:
			result = global::game.combat.comms.CombatEntityState.HitState.MEDIUM;
			break;
		case 3:
			result = global::game.combat.comms.CombatEntityState.HitState.BIG;
			break;
		default:
			source.ThrowEnumException(typeof(global::game.combat.comms.CombatEntityState.HitState), num);
			break;
		}
		return result;
	}

	
	/// <summary>
	/// Unlike the entity writer, deltaTime and playerId have no Specified flags and are written on
	/// every call, even when they are zero. Ship states are written as repeated length-prefixed
	/// sub-messages under field 3.
	/// </summary>
	private static void Write(global::game.combat.comms.CombatState instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::game.combat.comms.CombatState))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.CombatState), instance.GetType());
		}
		float value = instance.deltaTime;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, dest);
		global::ProtoBuf.ProtoWriter.WriteSingle(value, dest);
		int value2 = instance.playerId;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		// WriteInt32 on a negative playerId takes the full ten-byte varint form. A value such as
		// 42 fits in one byte.
		global::ProtoBuf.ProtoWriter.WriteInt32(value2, dest);
		// A null shipStates list is skipped, and an empty one also writes nothing. Each ship gets
		// its own field-3 header and length prefix.
		if (instance.shipStates != null)
		{
			foreach (global::game.combat.comms.ShipState item in instance.shipStates)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.SubItemToken value4 = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
				global::CalvoLio.Write(item, dest);
				global::ProtoBuf.ProtoWriter.EndSubItem(value4, dest);
			}
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	
	/// <summary>
	/// Decodes fields in any order until the end marker and merges them into a supplied instance or
	/// a lazily created one. Fields 1 and 2 are assigned directly, with no Specified flag to set.
	/// The NoteObject registration and end-of-loop creation follow the same pattern as the entity
	/// reader, so an empty message still yields an object.
	/// </summary>
	private static global::game.combat.comms.CombatState Read(global::game.combat.comms.CombatState instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatState obj = new global::game.combat.comms.CombatState();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				float deltaTime = source.ReadSingle();
				instance.deltaTime = deltaTime;
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatState obj2 = new global::game.combat.comms.CombatState();
					global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
					instance = obj2;
				}
				int playerId = source.ReadInt32();
				instance.playerId = playerId;
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					global::game.combat.comms.CombatState obj3 = new global::game.combat.comms.CombatState();
					global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
					instance = obj3;
				}
				global::System.Collections.Generic.List<global::game.combat.comms.ShipState> shipStates = instance.shipStates;
				if (shipStates == null)
				{
					shipStates = new global::System.Collections.Generic.List<global::game.combat.comms.ShipState>();
				}
				// Consecutive field-3 headers are consumed inside this loop, each decoding one
				// ShipState bounded by its own length prefix. The first non-matching header is
				// returned to the outer switch.
				int fieldNumber = source.FieldNumber;
				do
				{
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					global::game.combat.comms.ShipState shipState = global::CalvoLio.Read((global::game.combat.comms.ShipState)null, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					shipStates.Add(shipState);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				break;
			}
			default:
				if (instance == null)
				{
					global::game.combat.comms.CombatState obj4 = new global::game.combat.comms.CombatState();
					global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
					instance = obj4;
				}
				// Any unrecognised field number is kept as extension data so that a later Write on
				// this instance can append it again.
				source.AppendExtensionData(instance);
				break;
			}
		}
		if (instance == null)
		{
			global::game.combat.comms.CombatState obj5 = new global::game.combat.comms.CombatState();
			global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
			instance = obj5;
		}
		return instance;
	}

	
	/// <summary>
	/// Writes each present ComponentDesc field in order 1 to 7. Strings need both the Specified
	/// flag and a non-null value, and numbers need only the flag. Unknown fields captured on read
	/// are appended at the end.
	/// </summary>
	private static void Write(global::game.combat.comms.ComponentDesc instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::game.combat.comms.ComponentDesc))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.ComponentDesc), instance.GetType());
		}
		if (instance.componentIDSpecified)
		{
			string value = instance.componentID;
			if (value != null)
			{
				// The length-delimited string header for field 1 is 0x0A, and the UTF-8 bytes
				// follow their length varint.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value, dest);
			}
		}
		if (instance.slotIDSpecified)
		{
			string value2 = instance.slotID;
			if (value2 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value2, dest);
			}
		}
		if (instance.externIdSpecified)
		{
			uint value3 = instance.externId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			// externId and externBId are unsigned varints. Small ids such as 5 take one byte, and
			// values of 128 or more need two or more.
			global::ProtoBuf.ProtoWriter.WriteUInt32(value3, dest);
		}
		if (instance.externBIdSpecified)
		{
			uint value4 = instance.externBId;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value4, dest);
		}
		if (instance.delayBeforeFireSpecified)
		{
			float value5 = instance.delayBeforeFire;
			// The delay and scaler floats are always four bytes each after the header, so 0.5f
			// still costs the full width.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value5, dest);
		}
		if (instance.delayAfterFireSpecified)
		{
			float value6 = instance.delayAfterFire;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value6, dest);
		}
		if (instance.damageScalerSpecified)
		{
			float value7 = instance.damageScaler;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value7, dest);
		}
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}

	
	/// <summary>
	/// Decodes ComponentDesc fields in any order until the end marker, setting each value together
	/// with its Specified flag so that Write will reproduce it. A supplied instance is merged into,
	/// and repeated fields overwrite earlier ones. The instance is created and noted on the first
	/// field, or at the end for an empty message.
	/// </summary>
	private static global::game.combat.comms.ComponentDesc Read(global::game.combat.comms.ComponentDesc instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					global::game.combat.comms.ComponentDesc obj = new global::game.combat.comms.ComponentDesc();
					global::ProtoBuf.ProtoReader.NoteObject(obj, source);
					instance = obj;
				}
				string text = source.ReadString();
				// A null read keeps the previous componentID, but the flag is set regardless
				// because the field was present.
				if (text != null)
				{
					instance.componentID = text;
				}
				instance.componentIDSpecified = true;
				break;
			}
			case 2:
			{
				if (instance == null)
				{
					global::game.combat.comms.ComponentDesc obj2 = new global::game.combat.comms.ComponentDesc();
					global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
					instance = obj2;
				}
				string text2 = source.ReadString();
				if (text2 != null)
				{
					instance.slotID = text2;
				}
				instance.slotIDSpecified = true;
				break;
			}
			case 3:
			{
				if (instance == null)
				{
					global::game.combat.comms.ComponentDesc obj3 = new global::game.combat.comms.ComponentDesc();
					global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
					instance = obj3;
				}
				uint externId = source.ReadUInt32();
				instance.externId = externId;
				instance.externIdSpecified = true;
				break;
			}
			case 4:
			{
				if (instance == null)
				{
					global::game.combat.comms.ComponentDesc obj4 = new global::game.combat.comms.ComponentDesc();
					global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
					instance = obj4;
				}
				uint externBId = source.ReadUInt32();
				instance.externBId = externBId;
				instance.externBIdSpecified = true;
				break;
			}
			case 5:
			{
				if (instance == null)
				{
					global::game.combat.comms.ComponentDesc obj5 = new global::game.combat.comms.ComponentDesc();
					global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
					instance = obj5;
				}
				float delayBeforeFire = source.ReadSingle();
				instance.delayBeforeFire = delayBeforeFire;
				instance.delayBeforeFireSpecified = true;
				break;
			}
			case 6:
			{
				if (instance == null)
				{
					global::game.combat.comms.ComponentDesc obj6 = new global::game.combat.comms.ComponentDesc();
					global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
					instance = obj6;
				}
				float delayAfterFire = source.ReadSingle();
				instance.delayAfterFire = delayAfterFire;
				instance.delayAfterFireSpecified = true;
				break;
			}
			case 7:
			{
				if (instance == null)
				{
					global::game.combat.comms.ComponentDesc obj7 = new global::game.combat.comms.ComponentDesc();
					global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
					instance = obj7;
				}
				float damageScaler = source.ReadSingle();
				instance.damageScaler = damageScaler;
				instance.damageScalerSpecified = true;
				break;
			}
			default:
				if (instance == null)
				{
					global::game.combat.comms.ComponentDesc obj8 = new global::game.combat.comms.ComponentDesc();
					global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
					instance = obj8;
				}
				// Field numbers above 7, or any unlisted number, go to extension data rather than
				// being discarded.
				source.AppendExtensionData(instance);
				break;
			}
		}
		// The fallback creation guarantees a non-null result even when the sub-message has zero
		// length.
		if (instance == null)
		{
			global::game.combat.comms.ComponentDesc obj9 = new global::game.combat.comms.ComponentDesc();
			global::ProtoBuf.ProtoReader.NoteObject(obj9, source);
			instance = obj9;
		}
		return instance;
	}

	
	/// <summary>
	/// Writes ComponentState using field numbers 1 to 3, 13 to 15, and 21 to 22. The gaps exist
	/// only on the wire and do not cost extra bytes. As in the other writers, each field depends on
	/// its Specified flag, strings are also skipped when null, and extension data is appended last.
	/// </summary>
	private static void Write(global::game.combat.comms.ComponentState instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::game.combat.comms.ComponentState))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::game.combat.comms.ComponentState), instance.GetType());
		}
		if (instance.indexSpecified)
		{
			uint value = instance.index;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(value, dest);
		}
		if (instance.directionSpecified)
		{
			float value2 = instance.direction;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value2, dest);
		}
		if (instance.fireSpecified)
		{
			global::game.combat.comms.ComponentState.FireStatus value3 = instance.fire;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			// FireStatus values map by name to the numbers 0 to 7 in the order NONE, FIRED, MISS,
			// then the five MISS variants. A reader must use the same table for the values to
			// round-trip.
			switch (value3)
			{
			case global::game.combat.comms.ComponentState.FireStatus.NONE:
				global::ProtoBuf.ProtoWriter.WriteInt32(0, dest);
				break;
			default:
				if (value3 == global::game.combat.comms.ComponentState.FireStatus.FIRED)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(1, dest);
					break;
				}
				if (value3 == global::game.combat.comms.ComponentState.FireStatus.MISS)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(2, dest);
					break;
				}
				if (value3 == global::game.combat.comms.ComponentState.FireStatus.MISS_ALREADY_FIRED)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(3, dest);
					break;
				}
				if (value3 == global::game.combat.comms.ComponentState.FireStatus.MISS_NOT_LOADED)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(4, dest);
					break;
				}
				if (value3 == global::game.combat.comms.ComponentState.FireStatus.MISS_NOT_LOCKED)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(5, dest);
					break;
				}
				if (value3 == global::game.combat.comms.ComponentState.FireStatus.MISS_NOT_READY)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(6, dest);
					break;
				}
				if (value3 == global::game.combat.comms.ComponentState.FireStatus.MISS_BROKEN)
				{
					global::ProtoBuf.ProtoWriter.WriteInt32(7, dest);
					break;
				}
				// A FireStatus outside the eight named members throws instead of being written as
				// a raw integer.
				global::ProtoBuf.ProtoWriter.ThrowEnumException(dest, value3);
				break;
			}
		}
		if (instance.componentidSpecified)
		{
			string value4 = instance.componentid;
			if (value4 != null)
			{
				// Field 13 as a string encodes its header as (13 << 3) | 2 = 106, still a single
				// byte.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value4, dest);
			}
		}
		if (instance.slotidSpecified)
		{
			string value5 = instance.slotid;
			if (value5 != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
				global::ProtoBuf.ProtoWriter.WriteString(value5, dest);
			}
		}
		if (instance.strikersidSpecified)
		{
			uint value6 = instance.strikersid;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
			// strikersid is an unsigned varint under field 15, header byte 120.
			global::ProtoBuf.ProtoWriter.WriteUInt32(value6, dest);
		}
		if (instance.modmaxrangeSpecified)
		{
			float value7 = instance.modmaxrange;
			// Field 21 with Fixed32 gives a header of (21 << 3) | 5 = 173. That exceeds 127, so
			// the varint header takes two bytes, 0xAD 0x01, before the four float bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value7, dest);
		}
		if (instance.modminrangeSpecified)
		{
			float value8 = instance.modminrange;
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Fixed32, dest);
			global::ProtoBuf.ProtoWriter.WriteSingle(value8, dest);
		}
		// Extension data is written after the known fields, so any unknown fields read earlier
		// come out at the end of the message.
		global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
	}
}
