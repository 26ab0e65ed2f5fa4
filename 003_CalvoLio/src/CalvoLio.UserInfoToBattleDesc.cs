public sealed partial class CalvoLio : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Reads UserInfo fields until ReadFieldHeader returns 0, which marks the end of the message or
	/// of the enclosing sub-item. The instance is created lazily on the first field. NoteObject
	/// registers it with the reader right after construction, before any field data is applied. If
	/// no instance was passed in and the message is empty, the block after the loop still creates
	/// and registers one, so the result is never null.
	/// </summary>
	static com.belvora.net.proto.UserInfo Read(com.belvora.net.proto.UserInfo instance, ProtoBuf.ProtoReader source) {
		// Shared scratch value for the enum fields 1, 8 and 9. Each case overwrites it before
		// storing it, and the default branch throws, so a value from an earlier field never ends
		// up in a later one.
		com.belvora.net.proto.SocialNetwork socialNetwork = default(com.belvora.net.proto.SocialNetwork);
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			int _value;
			switch(field) {
				case 1:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// The enum arrives as an int32 varint. Only 1 through 8 map to members: for
					// example, 3 gives FACEBOOK. A 0, a negative number or 9 reaches the default
					// branch, which throws instead of storing an unmapped value.
					_value = source.ReadInt32();
					switch(_value) {
						case 1: socialNetwork = global::com.belvora.net.proto.SocialNetwork.GOOGLE; break;
						case 2: socialNetwork = global::com.belvora.net.proto.SocialNetwork.NATIVE; break;
						case 3: socialNetwork = global::com.belvora.net.proto.SocialNetwork.FACEBOOK; break;
						case 4: socialNetwork = global::com.belvora.net.proto.SocialNetwork.WECHAT; break;
						case 5: socialNetwork = global::com.belvora.net.proto.SocialNetwork.CORN_DEV; break;
						case 6: socialNetwork = global::com.belvora.net.proto.SocialNetwork.IOS; break;
						case 7: socialNetwork = global::com.belvora.net.proto.SocialNetwork.ANDROID; break;
						case 8: socialNetwork = global::com.belvora.net.proto.SocialNetwork.KONGREGATE; break;
						default: source.ThrowEnumException(typeof(com.belvora.net.proto.SocialNetwork), _value); break;
					}
					// The value and its Specified flag are set together. The flag is what records
					// that field 1 was present, even when the value equals the enum's default.
					instance.socialNetwork = socialNetwork;
					instance.socialNetworkSpecified = true;
					continue;
				case 2:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string authType = source.ReadString();
					// Only a non-null string replaces the current authType. The Specified flag is
					// set either way. The same pattern repeats for every string field below.
					if(authType != null) instance.authType = authType;
					instance.authTypeSpecified = true;
					continue;
				case 3:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string authData = source.ReadString();
					if(authData != null) instance.authData = authData;
					instance.authDataSpecified = true;
					continue;
				case 4:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string clientIp = source.ReadString();
					if(clientIp != null) instance.clientIp = clientIp;
					instance.clientIpSpecified = true;
					continue;
				case 5:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string trackingIds = source.ReadString();
					if(trackingIds != null) instance.trackingIds = trackingIds;
					instance.trackingIdsSpecified = true;
					continue;
				case 6:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// Stored as read with no range check, so negative client versions are
					// accepted.
					int clientVersion = source.ReadInt32();
					instance.clientVersion = clientVersion;
					instance.clientVersionSpecified = true;
					continue;
				case 7:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string clientTechnology = source.ReadString();
					if(clientTechnology != null) instance.clientTechnology = clientTechnology;
					instance.clientTechnologySpecified = true;
					continue;
				case 8:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					_value = source.ReadInt32();
					switch(_value) {
						case 1: socialNetwork = global::com.belvora.net.proto.SocialNetwork.GOOGLE; break;
						case 2: socialNetwork = global::com.belvora.net.proto.SocialNetwork.NATIVE; break;
						case 3: socialNetwork = global::com.belvora.net.proto.SocialNetwork.FACEBOOK; break;
						case 4: socialNetwork = global::com.belvora.net.proto.SocialNetwork.WECHAT; break;
						case 5: socialNetwork = global::com.belvora.net.proto.SocialNetwork.CORN_DEV; break;
						case 6: socialNetwork = global::com.belvora.net.proto.SocialNetwork.IOS; break;
						case 7: socialNetwork = global::com.belvora.net.proto.SocialNetwork.ANDROID; break;
						case 8: socialNetwork = global::com.belvora.net.proto.SocialNetwork.KONGREGATE; break;
						default: source.ThrowEnumException(typeof(com.belvora.net.proto.SocialNetwork), _value); break;
					}
					// Field 8 uses the same 1 to 8 mapping as field 1 but stores into
					// authPlatform. Field 9 below does the same for devicePlatform.
					instance.authPlatform = socialNetwork;
					instance.authPlatformSpecified = true;
					continue;
				case 9:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					_value = source.ReadInt32();
					switch(_value) {
						case 1: socialNetwork = global::com.belvora.net.proto.SocialNetwork.GOOGLE; break;
						case 2: socialNetwork = global::com.belvora.net.proto.SocialNetwork.NATIVE; break;
						case 3: socialNetwork = global::com.belvora.net.proto.SocialNetwork.FACEBOOK; break;
						case 4: socialNetwork = global::com.belvora.net.proto.SocialNetwork.WECHAT; break;
						case 5: socialNetwork = global::com.belvora.net.proto.SocialNetwork.CORN_DEV; break;
						case 6: socialNetwork = global::com.belvora.net.proto.SocialNetwork.IOS; break;
						case 7: socialNetwork = global::com.belvora.net.proto.SocialNetwork.ANDROID; break;
						case 8: socialNetwork = global::com.belvora.net.proto.SocialNetwork.KONGREGATE; break;
						default: source.ThrowEnumException(typeof(com.belvora.net.proto.SocialNetwork), _value); break;
					}
					instance.devicePlatform = socialNetwork;
					instance.devicePlatformSpecified = true;
					continue;
				case 10:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string clientBuildVersion = source.ReadString();
					if(clientBuildVersion != null) instance.clientBuildVersion = clientBuildVersion;
					instance.clientBuildVersionSpecified = true;
					continue;
				// Any field number not listed above, such as 11 or higher, is not discarded.
				// AppendExtensionData copies the raw field into the object's extension storage,
				// where a writer's ProtoWriter.AppendExtensionData call can re-emit it.
				default:
					if(instance == null) { instance = new com.belvora.net.proto.UserInfo(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					source.AppendExtensionData((com.belvora.net.proto.UserInfo)instance);
					continue;
			}
		}
		// Reached only when the message had no fields and the caller passed null. An empty message
		// therefore yields a fresh registered object rather than null.
		if(instance == null) {
			com.belvora.net.proto.UserInfo created = new com.belvora.net.proto.UserInfo();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			return created;
		}
		return instance;
	}
	/// <summary>
	/// Writes a BaseDesc in ascending field order 1 to 4. Scalars are emitted only when their
	/// Specified flag is set, and modules once per element. The runtime-type check throws for any
	/// subclass, since only BaseDesc's own fields are written here.
	/// </summary>
	static void Write(game.combat.comms.BaseDesc obj, ProtoBuf.ProtoWriter dest) {
		if(obj.GetType() != typeof(game.combat.comms.BaseDesc)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.BaseDesc), obj.GetType());
		if(obj.ownerIDSpecified) {
			uint ownerID = obj.ownerID;
			// Field 1 is a varint with tag byte (1 << 3) | 0 = 8. For example, ownerID 300 then
			// encodes as the two bytes AC 02.
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(ownerID, dest);
		}
		// A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
		// Each module becomes its own length-delimited field 2 entry rather than a packed block.
		if(obj.modules != null) {
			System.Collections.Generic.List<game.combat.comms.ModuleDesc> modules = obj.modules;
			foreach(game.combat.comms.ModuleDesc module in modules) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				// StartSubItem opens a length-delimited region for the nested ModuleDesc, and
				// EndSubItem closes it once that message is written. Tokens must be closed in the
				// same nesting order they were opened.
				ProtoBuf.SubItemToken moduleToken = ProtoBuf.ProtoWriter.StartSubItem(module, dest);
				Write(module, dest);
				ProtoBuf.ProtoWriter.EndSubItem(moduleToken, dest);
			}
		}
		if(obj.posxSpecified) {
			uint posx = obj.posx;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(posx, dest);
		}
		if(obj.posySpecified) {
			uint posy = obj.posy;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(posy, dest);
		}
		// Re-emits any unknown fields captured by Read after the known ones. This lets data the
		// reader did not recognise survive a read-then-write round trip.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Mirrors the writer, but fields may arrive in any order. Scalar fields overwrite earlier
	/// values, so the last occurrence wins. Passing a non-null instance makes the read fill in that
	/// object instead of creating a new one.
	/// </summary>
	static game.combat.comms.BaseDesc Read(game.combat.comms.BaseDesc instance, ProtoBuf.ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
					if(instance == null) { instance = new game.combat.comms.BaseDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					uint ownerID = source.ReadUInt32();
					instance.ownerID = ownerID;
					instance.ownerIDSpecified = true;
					continue;
				case 2:
					if(instance == null) { instance = new game.combat.comms.BaseDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					System.Collections.Generic.List<game.combat.comms.ModuleDesc> modules = instance.modules;
					if(modules == null) modules = new System.Collections.Generic.List<game.combat.comms.ModuleDesc>();
					// Repeated entries usually arrive back to back. The do/while reads one
					// ModuleDesc per entry. TryReadFieldHeader consumes the next header only when
					// it is field 2 again, leaving any other header for the outer loop. Entries
					// separated by other fields come back through this case on a later pass.
					int fieldNumber = source.FieldNumber;
					do {
						System.Collections.Generic.List<game.combat.comms.ModuleDesc> list = modules;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						// The nested Read receives null, so every entry becomes a new ModuleDesc.
						// StartSubItem/EndSubItem limit that read to the entry's own length, so it
						// cannot run into the parent's following fields.
						game.combat.comms.ModuleDesc module = Read((game.combat.comms.ModuleDesc)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						list.Add(module);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				case 3:
					if(instance == null) { instance = new game.combat.comms.BaseDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					uint posx = source.ReadUInt32();
					instance.posx = posx;
					instance.posxSpecified = true;
					continue;
				case 4:
					if(instance == null) { instance = new game.combat.comms.BaseDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					uint posy = source.ReadUInt32();
					instance.posy = posy;
					instance.posySpecified = true;
					continue;
				default:
					if(instance == null) { instance = new game.combat.comms.BaseDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					source.AppendExtensionData((game.combat.comms.BaseDesc)instance);
					continue;
			}
		}
		if(instance == null) {
			game.combat.comms.BaseDesc created = new game.combat.comms.BaseDesc();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			return created;
		}
		return instance;
	}
	/// <summary>
	/// Writes the only known field, modulestates, as one length-delimited field 1 entry per
	/// element, followed by any stored extension data. As with the other writers, a subclass
	/// instance throws.
	/// </summary>
	static void Write(game.combat.comms.BaseState obj, ProtoBuf.ProtoWriter dest) {
		if(obj.GetType() != typeof(game.combat.comms.BaseState)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.BaseState), obj.GetType());
		if(obj.modulestates != null) {
			System.Collections.Generic.List<game.combat.comms.ModuleState> modulestates = obj.modulestates;
			foreach(game.combat.comms.ModuleState moduleState in modulestates) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(moduleState, dest);
				Write(moduleState, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Field 1 is collected with the same batch loop as BaseDesc modules. Every other field number
	/// goes to extension data, so unknown bytes in a BaseState are kept rather than skipped.
	/// </summary>
	static game.combat.comms.BaseState Read(game.combat.comms.BaseState instance, ProtoBuf.ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
					if(instance == null) { instance = new game.combat.comms.BaseState(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					System.Collections.Generic.List<game.combat.comms.ModuleState> modulestates = instance.modulestates;
					if(modulestates == null) modulestates = new System.Collections.Generic.List<game.combat.comms.ModuleState>();
					int fieldNumber = source.FieldNumber;
					do {
						System.Collections.Generic.List<game.combat.comms.ModuleState> list = modulestates;
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						game.combat.comms.ModuleState moduleState = Read((game.combat.comms.ModuleState)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						list.Add(moduleState);
					} while(source.TryReadFieldHeader(fieldNumber));
					continue;
				default:
					if(instance == null) { instance = new game.combat.comms.BaseState(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					source.AppendExtensionData((game.combat.comms.BaseState)instance);
					continue;
			}
		}
		if(instance == null) {
			game.combat.comms.BaseState created = new game.combat.comms.BaseState();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			return created;
		}
		return instance;
	}
	/// <summary>
	/// The single optional varint field 1 is written only when connectionStateSpecified is set.
	/// Without it, the output holds only whatever extension data the object carries.
	/// </summary>
	static void Write(game.combat.comms.BattleConnection obj, ProtoBuf.ProtoWriter dest) {
		if(obj.GetType() != typeof(game.combat.comms.BattleConnection)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.BattleConnection), obj.GetType());
		if(obj.connectionStateSpecified) {
			uint connectionState = obj.connectionState;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(connectionState, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Reads the one known field, with unknown fields going to extension data. An empty message
	/// returns a new BattleConnection whose connectionStateSpecified this method never sets.
	/// </summary>
	static game.combat.comms.BattleConnection Read(game.combat.comms.BattleConnection instance, ProtoBuf.ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
					if(instance == null) { instance = new game.combat.comms.BattleConnection(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					uint connectionState = source.ReadUInt32();
					instance.connectionState = connectionState;
					instance.connectionStateSpecified = true;
					continue;
				default:
					if(instance == null) { instance = new game.combat.comms.BattleConnection(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					source.AppendExtensionData((game.combat.comms.BattleConnection)instance);
					continue;
			}
		}
		if(instance == null) {
			game.combat.comms.BattleConnection created = new game.combat.comms.BattleConnection();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			return created;
		}
		return instance;
	}
	/// <summary>
	/// Writes a BattleDesc in field order 1 to 8, recursing into the PlayerDesc, FleetDesc and
	/// BaseDesc writers for nested messages. The three floats are fixed 4-byte little-endian
	/// values, with tag bytes 45, 53 and 61 for fields 5, 6 and 7 ((n &lt;&lt; 3) | 5).
	/// </summary>
	static void Write(game.combat.comms.BattleDesc obj, ProtoBuf.ProtoWriter dest) {
		if(obj.GetType() != typeof(game.combat.comms.BattleDesc)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.BattleDesc), obj.GetType());
		if(obj.battleIDSpecified) {
			string battleID = obj.battleID;
			// A string needs both its Specified flag and a non-null value. A flagged but null
			// battleID writes nothing, so a reader sees the field as absent.
			if(battleID != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(battleID, dest);
			}
		}
		if(obj.players != null) {
			System.Collections.Generic.List<game.combat.comms.PlayerDesc> players = obj.players;
			foreach(game.combat.comms.PlayerDesc player in players) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken playerToken = ProtoBuf.ProtoWriter.StartSubItem(player, dest);
				Write(player, dest);
				ProtoBuf.ProtoWriter.EndSubItem(playerToken, dest);
			}
		}
		if(obj.fleets != null) {
			System.Collections.Generic.List<game.combat.comms.FleetDesc> fleets = obj.fleets;
			foreach(game.combat.comms.FleetDesc fleet in fleets) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken fleetToken = ProtoBuf.ProtoWriter.StartSubItem(fleet, dest);
				Write(fleet, dest);
				ProtoBuf.ProtoWriter.EndSubItem(fleetToken, dest);
			}
		}
		// Field 4 has no Specified flag: presence is the reference itself, so a null base means no
		// field 4 in the output.
		game.combat.comms.BaseDesc baseDesc = obj.@base;
		if(baseDesc != null) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken baseToken = ProtoBuf.ProtoWriter.StartSubItem(baseDesc, dest);
			Write(baseDesc, dest);
			ProtoBuf.ProtoWriter.EndSubItem(baseToken, dest);
		}
		// Float fields are written whenever flagged, including 0 or NaN. There is no skipping of
		// default values here.
		if(obj.fleet0DirXSpecified) {
			float fleet0DirX = obj.fleet0DirX;
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, dest);
			ProtoBuf.ProtoWriter.WriteSingle(fleet0DirX, dest);
		}
		if(obj.fleet0DirYSpecified) {
			float fleet0DirY = obj.fleet0DirY;
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed32, dest);
			ProtoBuf.ProtoWriter.WriteSingle(fleet0DirY, dest);
		}
		if(obj.maxDamageSpecified) {
			float maxDamage = obj.maxDamage;
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed32, dest);
			ProtoBuf.ProtoWriter.WriteSingle(maxDamage, dest);
		}
		if(obj.cloudsNameSpecified) {
			string cloudsName = obj.cloudsName;
			if(cloudsName != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(cloudsName, dest);
			}
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}
	/// <summary>
	/// Accepts fields in any order. Players and fleets use the batched repeated-field loop, and the
	/// base message in field 4 is read into the existing base when one is present. Unknown fields
	/// go to extension data as in the other readers.
	/// </summary>
	static game.combat.comms.BattleDesc Read(game.combat.comms.BattleDesc instance, ProtoBuf.ProtoReader source) {
		int field;
		while((field = source.ReadFieldHeader()) > 0) {
			switch(field) {
				case 1:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string battleID = source.ReadString();
					if(battleID != null) instance.battleID = battleID;
					instance.battleIDSpecified = true;
					continue;
				case 2:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					System.Collections.Generic.List<game.combat.comms.PlayerDesc> players = instance.players;
					if(players == null) players = new System.Collections.Generic.List<game.combat.comms.PlayerDesc>();
					// The field number is captured so TryReadFieldHeader continues the batch only
					// while entries keep carrying this same number.
					int playersField = source.FieldNumber;
					do {
						System.Collections.Generic.List<game.combat.comms.PlayerDesc> playerList = players;
						ProtoBuf.SubItemToken playerToken = ProtoBuf.ProtoReader.StartSubItem(source);
						game.combat.comms.PlayerDesc player = Read((game.combat.comms.PlayerDesc)null, source);
						ProtoBuf.ProtoReader.EndSubItem(playerToken, source);
						playerList.Add(player);
					} while(source.TryReadFieldHeader(playersField));
					continue;
				case 3:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					System.Collections.Generic.List<game.combat.comms.FleetDesc> fleets = instance.fleets;
					if(fleets == null) fleets = new System.Collections.Generic.List<game.combat.comms.FleetDesc>();
					int fleetsField = source.FieldNumber;
					do {
						System.Collections.Generic.List<game.combat.comms.FleetDesc> fleetList = fleets;
						ProtoBuf.SubItemToken fleetToken = ProtoBuf.ProtoReader.StartSubItem(source);
						game.combat.comms.FleetDesc fleet = Read((game.combat.comms.FleetDesc)null, source);
						ProtoBuf.ProtoReader.EndSubItem(fleetToken, source);
						fleetList.Add(fleet);
					} while(source.TryReadFieldHeader(fleetsField));
					continue;
				case 4:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// The current base is handed to the BaseDesc reader, so a later field 4
					// occurrence fills in the same object instead of starting fresh. Because that
					// reader always returns an object, base gets set on the first occurrence too.
					game.combat.comms.BaseDesc existingBase = instance.@base;
					ProtoBuf.SubItemToken baseToken = ProtoBuf.ProtoReader.StartSubItem(source);
					game.combat.comms.BaseDesc readBase = Read(existingBase, source);
					ProtoBuf.ProtoReader.EndSubItem(baseToken, source);
					game.combat.comms.BaseDesc baseDesc = readBase;
					if(baseDesc != null) instance.@base = baseDesc;
					continue;
				case 5:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					// Stored with no range or NaN check. The Specified flag records that field 5
					// was present, even if the value is 0.
					float fleet0DirX = source.ReadSingle();
					instance.fleet0DirX = fleet0DirX;
					instance.fleet0DirXSpecified = true;
					continue;
				case 6:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					float fleet0DirY = source.ReadSingle();
					instance.fleet0DirY = fleet0DirY;
					instance.fleet0DirYSpecified = true;
					continue;
				case 7:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					float maxDamage = source.ReadSingle();
					instance.maxDamage = maxDamage;
					instance.maxDamageSpecified = true;
					continue;
				case 8:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					string cloudsName = source.ReadString();
					if(cloudsName != null) instance.cloudsName = cloudsName;
					instance.cloudsNameSpecified = true;
					continue;
				// Unlisted fields on a BattleDesc, including any beyond 8, are preserved for the
				// writer's AppendExtensionData call.
				default:
					if(instance == null) { instance = new game.combat.comms.BattleDesc(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
					source.AppendExtensionData((game.combat.comms.BattleDesc)instance);
					continue;
			}
		}
		// An empty BattleDesc message still produces a registered instance. This method leaves its
		// lists, base and Specified flags untouched.
		if(instance == null) {
			game.combat.comms.BattleDesc created = new game.combat.comms.BattleDesc();
			ProtoBuf.ProtoReader.NoteObject(created, source);
			return created;
		}
		return instance;
	}
}
