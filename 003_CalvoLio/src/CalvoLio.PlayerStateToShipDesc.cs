public sealed partial class CalvoLio : ProtoBuf.Meta.TypeModel {
/// <summary>
/// Builds a PlayerState from the reader's current message. The obj argument lets the caller merge
/// into an existing instance; when it is null, a new instance is created only once the first field
/// arrives, or at the end if none do.
/// </summary>
private static game.combat.comms.PlayerState Read(game.combat.comms.PlayerState obj, ProtoBuf.ProtoReader reader) {
	int field;
	// ReadFieldHeader returns the field number of each tag in turn and a value of zero or less
	// once the current message or sub-item ends, so this loop consumes exactly one message.
	while((field = reader.ReadFieldHeader()) > 0) {
		switch(field) {
			case 1: {
				// Every case begins with the same lazy creation, so a message with no fields
				// allocates nothing inside the loop. Whichever field comes first creates the
				// object, and the later fields reuse it.
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					// The new instance is registered with the reader as soon as it exists, before
					// any nested reads below can run.
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// Field 1 is a varint read as a signed 32-bit value. If the field repeats, the
				// last occurrence wins because each one overwrites userid.
				int intValue = reader.ReadInt32();
				obj.userid = (int)(intValue);
				// The Specified flag records that the field was present on the wire, so a zero
				// userid can be told apart from an absent one and is written back out.
				obj.useridSpecified = true;
				break;
			}
			case 2: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// StartSubItem limits the reader to the length-delimited nested message.
				// EndSubItem must be called with the same token, or the outer loop would resume at
				// the wrong position.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// The current fleetstate is passed in so that a second occurrence of field 2
				// merges into the object already read instead of starting from scratch.
				game.combat.comms.FleetState fleetState = Read(obj.fleetstate, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// The field is replaced only by a non-null result, so an existing value is kept if
				// the nested read yields nothing.
				if((object)fleetState != null) {
					obj.fleetstate = (game.combat.comms.FleetState)fleetState;
				}
				break;
			}
			case 3: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				game.combat.comms.BaseState baseState = Read(obj.basestate, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if((object)baseState != null) {
					obj.basestate = (game.combat.comms.BaseState)baseState;
				}
				break;
			}
			case 4: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// Field 4 is a repeated message. Existing entries in projectilestates are kept,
				// and new ones are added after them.
				global::System.Collections.Generic.List<game.combat.comms.ProjectileState> projectileStates = obj.projectilestates;
				if((object)projectileStates == null) {
					projectileStates = new global::System.Collections.Generic.List<game.combat.comms.ProjectileState>();
					}
				// The field number is captured before looping so that TryReadFieldHeader can pull
				// in back-to-back entries with the same number. For example, three consecutive
				// field-4 entries are consumed in one pass of this case.
				int fieldNumber = reader.FieldNumber;
				// A do/while is used because the header for the first element has already been
				// read by the outer loop. Only the following headers need the match check.
				do {
					global::System.Collections.Generic.List<game.combat.comms.ProjectileState> projectileList = projectileStates;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each element is read from a null seed, so every entry is a fresh instance
					// and never merges into an earlier one.
					game.combat.comms.ProjectileState projectile = Read((game.combat.comms.ProjectileState)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					projectileList.Add(projectile);
				} while(reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 5: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// Field 5 uses the same repeated-message pattern as field 4, with StrikersState
				// entries.
				global::System.Collections.Generic.List<game.combat.comms.StrikersState> strikersStates = obj.strikersstates;
				if((object)strikersStates == null) {
					strikersStates = new global::System.Collections.Generic.List<game.combat.comms.StrikersState>();
					}
				int fieldNumber = reader.FieldNumber;
				do {
					global::System.Collections.Generic.List<game.combat.comms.StrikersState> strikersList = strikersStates;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					game.combat.comms.StrikersState strikers = Read((game.combat.comms.StrikersState)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					strikersList.Add(strikers);
				} while(reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 6: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// Field 6 uses the same repeated-message pattern, with BeamState entries.
				global::System.Collections.Generic.List<game.combat.comms.BeamState> beamStates = obj.beamstates;
				if((object)beamStates == null) {
					beamStates = new global::System.Collections.Generic.List<game.combat.comms.BeamState>();
					}
				int fieldNumber = reader.FieldNumber;
				do {
					global::System.Collections.Generic.List<game.combat.comms.BeamState> beamList = beamStates;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					game.combat.comms.BeamState beam = Read((game.combat.comms.BeamState)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					beamList.Add(beam);
				} while(reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 7: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// Field 7 uses the same repeated-message pattern, with Star entries.
				// Non-consecutive runs of the same field number come back through the outer switch
				// and are handled again here.
				global::System.Collections.Generic.List<game.combat.comms.Star> starStates = obj.starstates;
				if((object)starStates == null) {
					starStates = new global::System.Collections.Generic.List<game.combat.comms.Star>();
					}
				int fieldNumber = reader.FieldNumber;
				do {
					global::System.Collections.Generic.List<game.combat.comms.Star> starList = starStates;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					game.combat.comms.Star star = Read((game.combat.comms.Star)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					starList.Add(star);
				} while(reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			case 8: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// Field 8 is a plain signed varint. Its values are not checked against any
				// enumeration here.
				int intValue = reader.ReadInt32();
				obj.battleOutcome = (int)(intValue);
				obj.battleOutcomeSpecified = true;
				break;
			}
			case 13: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// ReadSingle reads the 4-byte little-endian float of a Fixed32 field, so maxHealth
				// keeps the exact bits that were sent.
				float floatValue = reader.ReadSingle();
				obj.maxHealth = (float)(floatValue);
				obj.maxHealthSpecified = true;
				break;
			}
			case 14: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				int intValue = reader.ReadInt32();
				obj.baseLevel = (int)(intValue);
				obj.baseLevelSpecified = true;
				break;
			}
			case 15: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// A null result leaves any previous playerName in place. The Specified flag below
				// is still set, so presence is recorded either way.
				string stringValue = reader.ReadString();
				if(stringValue != null) {
					obj.playerName = (string)(stringValue);
				}
				obj.playerNameSpecified = true;
				break;
			}
			case 16: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				int intValue = reader.ReadInt32();
				obj.fleetLevel = (int)(intValue);
				obj.fleetLevelSpecified = true;
				break;
			}
			case 17: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// Fields 17 and 18 follow the same string pattern as field 15.
				string stringValue = reader.ReadString();
				if(stringValue != null) {
					obj.allianceId = (string)(stringValue);
				}
				obj.allianceIdSpecified = true;
				break;
			}
			case 18: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				string stringValue = reader.ReadString();
				if(stringValue != null) {
					obj.allianceTag = (string)(stringValue);
				}
				obj.allianceTagSpecified = true;
				break;
			}
			case 19: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// avatarId is read unsigned. Values above int.MaxValue are therefore kept as they
				// are rather than turning negative.
				uint uintValue = reader.ReadUInt32();
				obj.avatarId = (uint)(uintValue);
				obj.avatarIdSpecified = true;
				break;
			}
			// Field numbers with no case here, such as 9 to 12 or anything above 19, are stored as
			// extension data on the object. They are not dropped and can be written back out
			// unchanged.
			default: {
				if((object)obj == null) {
					obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				reader.AppendExtensionData((ProtoBuf.IExtensible)(obj));
				break;
			}
		}
	}
	// An empty message still produces a fresh instance, so the method never returns null.
	if((object)obj == null) {
		obj = (game.combat.comms.PlayerState)(global::System.Object)new game.combat.comms.PlayerState();
		ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
	}
	return obj;
}
/// <summary>
/// Writes a Polygon2DState body: each point is written as a nested message, followed by any stored
/// extension data.
/// </summary>
private static void Write(game.combat.comms.Polygon2DState obj, ProtoBuf.ProtoWriter writer) {
	// Only the exact type is accepted. A subclass instance makes ThrowUnexpectedSubtype raise an
	// exception instead of being written with missing fields.
	switch((obj.GetType() == typeof(game.combat.comms.Polygon2DState)) ? 0U : 1U) {
		case 1U: {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.Polygon2DState), ((object)(obj)).GetType());
			break;
		}
	}
	global::System.Collections.Generic.List<game.combat.comms.Vec2> points = (global::System.Collections.Generic.List<game.combat.comms.Vec2>)obj.points;
	// A null points list writes nothing for field 1. An empty list writes nothing either, because
	// the loop never runs.
	switch((points == null) ? 1U : 0U) {
		case 1U: {
			break;
		}
		default: {
			global::System.Collections.Generic.List<game.combat.comms.Vec2> pointList = (global::System.Collections.Generic.List<game.combat.comms.Vec2>)points;
			foreach(game.combat.comms.Vec2 point in pointList) {
				// Each point gets its own field-1 header with wire type String (length-delimited).
				// For example, three points produce three separate headers, each followed by its
				// own length-prefixed body.
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				// StartSubItem reserves the length prefix, which EndSubItem fills in once the
				// nested Write has finished.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)(point), writer);
				Write(point, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
			break;
		}
	}
	// Unknown fields captured when the object was read are appended last, so they survive a
	// read-then-write round trip.
	ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(obj), writer);
}
/// <summary>
/// Reads a Polygon2DState using the same lazy-creation and merge rules as the PlayerState reader.
/// </summary>
private static game.combat.comms.Polygon2DState Read(game.combat.comms.Polygon2DState obj, ProtoBuf.ProtoReader reader) {
	int field;
	while((field = reader.ReadFieldHeader()) > 0) {
		switch(field) {
			case 1: {
				if((object)obj == null) {
					obj = (game.combat.comms.Polygon2DState)(global::System.Object)new game.combat.comms.Polygon2DState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// Field 1 adds its points after any already present in obj.points, so a merge
				// keeps the earlier points.
				global::System.Collections.Generic.List<game.combat.comms.Vec2> points = obj.points;
				if((object)points == null) {
					points = new global::System.Collections.Generic.List<game.combat.comms.Vec2>();
					}
				// Consecutive field-1 entries are read in one pass. A header with a different
				// number ends the do/while and returns control to the outer loop.
				int fieldNumber = reader.FieldNumber;
				do {
					global::System.Collections.Generic.List<game.combat.comms.Vec2> pointList = points;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each Vec2 is read from a null seed, so every point is a new instance.
					game.combat.comms.Vec2 point = Read((game.combat.comms.Vec2)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					pointList.Add(point);
				} while(reader.TryReadFieldHeader(fieldNumber));
				break;
			}
			default: {
				if((object)obj == null) {
					obj = (game.combat.comms.Polygon2DState)(global::System.Object)new game.combat.comms.Polygon2DState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				reader.AppendExtensionData((ProtoBuf.IExtensible)(obj));
				break;
			}
		}
	}
	// An empty body still yields a non-null Polygon2DState.
	if((object)obj == null) {
		obj = (game.combat.comms.Polygon2DState)(global::System.Object)new game.combat.comms.Polygon2DState();
		ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
	}
	return obj;
}
/// <summary>
/// Writes a ProjectileState in ascending field order from 1 to 20. Each scalar is emitted only when
/// its Specified flag is set, mirroring the reader, which sets that flag for every field it sees.
/// </summary>
private static void Write(game.combat.comms.ProjectileState obj, ProtoBuf.ProtoWriter writer) {
	switch((obj.GetType() == typeof(game.combat.comms.ProjectileState)) ? 0U : 1U) {
		case 1U: {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.ProjectileState), ((object)(obj)).GetType());
			break;
		}
	}
	// The switch on Specified means an unset id writes no bytes at all, not a zero. When it is
	// set, the header for field 1 with wire type Variant is the single byte (1<<3)|0 = 8.
	switch(obj.idSpecified ? 0U : 1U) {
		case 0U: {
			uint id = (uint)obj.id;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32((uint)(id), writer);
			break;
		}
	}
	switch(obj.targetXSpecified ? 0U : 1U) {
		case 0U: {
			float targetX = (float)obj.targetX;
			// Floats use Fixed32, so each one always takes four bytes after its header. For field
			// 2, that header is (2<<3)|5 = 21.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(targetX), writer);
			break;
		}
	}
	switch(obj.targetYSpecified ? 0U : 1U) {
		case 0U: {
			float targetY = (float)obj.targetY;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(targetY), writer);
			break;
		}
	}
	switch(obj.targetZSpecified ? 0U : 1U) {
		case 0U: {
			float targetZ = (float)obj.targetZ;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(targetZ), writer);
			break;
		}
	}
	switch(obj.timeToTargetSpecified ? 0U : 1U) {
		case 0U: {
			float timeToTarget = (float)obj.timeToTarget;
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(timeToTarget), writer);
			break;
		}
	}
	switch(obj.targetShieldedSpecified ? 0U : 1U) {
		case 0U: {
			bool targetShielded = (bool)obj.targetShielded;
			// Booleans are written as varints of 0 or 1 under wire type Variant.
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean((bool)(targetShielded), writer);
			break;
		}
	}
	switch(obj.shipVsShipSpecified ? 0U : 1U) {
		case 0U: {
			bool shipVsShip = (bool)obj.shipVsShip;
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean((bool)(shipVsShip), writer);
			break;
		}
	}
	switch(obj.targetIsShipSpecified ? 0U : 1U) {
		case 0U: {
			bool targetIsShip = (bool)obj.targetIsShip;
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean((bool)(targetIsShip), writer);
			break;
		}
	}
	// The enum is mapped explicitly to its wire numbers (NONE 0, START 1, MID 2, END 3) instead of
	// being cast, so these numbers must stay in step with the reader's switch.
	switch(obj.stateSpecified ? 0U : 1U) {
		case 0U: {
			game.combat.comms.ProjectileState.ExplosionState state = (game.combat.comms.ProjectileState.ExplosionState)obj.state;
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			switch(state) {
				case game.combat.comms.ProjectileState.ExplosionState.NONE: {
					ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
					break;
				}
				case game.combat.comms.ProjectileState.ExplosionState.START: {
					ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
					break;
				}
				case game.combat.comms.ProjectileState.ExplosionState.MID: {
					ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
					break;
				}
				case game.combat.comms.ProjectileState.ExplosionState.END: {
					ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
					break;
				}
				// Any enum value outside the four known members throws through ThrowEnumException
				// instead of writing an unknown number.
				default: {
					ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)(state));
					break;
				}
			}
			break;
		}
	}
	switch(obj.hitIdSpecified ? 0U : 1U) {
		case 0U: {
			uint hitId = (uint)obj.hitId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32((uint)(hitId), writer);
			break;
		}
	}
	switch(obj.progressSpecified ? 0U : 1U) {
		case 0U: {
			float progress = (float)obj.progress;
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(progress), writer);
			break;
		}
	}
	switch(obj.startXSpecified ? 0U : 1U) {
		case 0U: {
			float startX = (float)obj.startX;
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(startX), writer);
			break;
		}
	}
	switch(obj.startYSpecified ? 0U : 1U) {
		case 0U: {
			float startY = (float)obj.startY;
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(startY), writer);
			break;
		}
	}
	switch(obj.startZSpecified ? 0U : 1U) {
		case 0U: {
			float startZ = (float)obj.startZ;
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(startZ), writer);
			break;
		}
	}
	switch(obj.projectiletypeSpecified ? 0U : 1U) {
		case 0U: {
			string projectileType = (string)obj.projectiletype;
			// Even when projectiletypeSpecified is set, a null string writes nothing, since a
			// length-delimited field has no null encoding.
			switch((projectileType == null) ? 1U : 0U) {
				case 0U: {
					ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString((string)(projectileType), writer);
					break;
				}
			}
			break;
		}
	}
	switch(obj.modaoesizeSpecified ? 0U : 1U) {
		case 0U: {
			float modAoeSize = (float)obj.modaoesize;
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(modAoeSize), writer);
			break;
		}
	}
	// parentProjectileId, chain and hitId are unsigned varints, so they are read back with
	// ReadUInt32.
	switch(obj.parentProjectileIdSpecified ? 0U : 1U) {
		case 0U: {
			uint parentProjectileId = (uint)obj.parentProjectileId;
			ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32((uint)(parentProjectileId), writer);
			break;
		}
	}
	switch(obj.explosionSpecified ? 0U : 1U) {
		case 0U: {
			bool explosion = (bool)obj.explosion;
			ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean((bool)(explosion), writer);
			break;
		}
	}
	switch(obj.chainSpecified ? 0U : 1U) {
		case 0U: {
			uint chain = (uint)obj.chain;
			ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32((uint)(chain), writer);
			break;
		}
	}
	switch(obj.ricochetSpecified ? 0U : 1U) {
		case 0U: {
			bool ricochet = (bool)obj.ricochet;
			ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean((bool)(ricochet), writer);
			break;
		}
	}
	// Extension data comes after field 20, so unknown fields stored on the object keep their
	// values, though not their position in the original stream.
	ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(obj), writer);
}
/// <summary>
/// Reads a ProjectileState. Like the other readers, it creates the instance lazily, sets the
/// Specified flag for each field it sees, and returns a non-null result even for an empty message.
/// </summary>
private static game.combat.comms.ProjectileState Read(game.combat.comms.ProjectileState obj, ProtoBuf.ProtoReader reader) {
	int field;
	while((field = reader.ReadFieldHeader()) > 0) {
		switch(field) {
			case 1: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// A repeated field 1 overwrites id, so the last occurrence in the stream wins.
				uint uintValue = reader.ReadUInt32();
				obj.id = (uint)(uintValue);
				obj.idSpecified = true;
				break;
			}
			case 2: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.targetX = (float)(floatValue);
				obj.targetXSpecified = true;
				break;
			}
			case 3: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.targetY = (float)(floatValue);
				obj.targetYSpecified = true;
				break;
			}
			case 4: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.targetZ = (float)(floatValue);
				obj.targetZSpecified = true;
				break;
			}
			case 5: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.timeToTarget = (float)(floatValue);
				obj.timeToTargetSpecified = true;
				break;
			}
			case 6: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// ReadBoolean treats the varint as a flag, and the Specified flag is set alongside
				// it as for every other scalar.
				bool boolValue = reader.ReadBoolean();
				obj.targetShielded = (bool)(boolValue);
				obj.targetShieldedSpecified = true;
				break;
			}
			case 7: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				bool boolValue = reader.ReadBoolean();
				obj.shipVsShip = (bool)(boolValue);
				obj.shipVsShipSpecified = true;
				break;
			}
			case 8: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				bool boolValue = reader.ReadBoolean();
				obj.targetIsShip = (bool)(boolValue);
				obj.targetIsShipSpecified = true;
				break;
			}
			case 9: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// The enum arrives as a signed varint and is mapped back through the same 0 to 3
				// table the writer uses. For example, a wire value of 2 sets state to MID.
				int intValue = reader.ReadInt32();
				game.combat.comms.ProjectileState.ExplosionState explosionState;
				switch(intValue) {
					case 0: {
						explosionState = game.combat.comms.ProjectileState.ExplosionState.NONE;
						break;
					}
					case 1: {
						explosionState = game.combat.comms.ProjectileState.ExplosionState.START;
						break;
					}
					case 2: {
						explosionState = game.combat.comms.ProjectileState.ExplosionState.MID;
						break;
					}
					case 3: {
						explosionState = game.combat.comms.ProjectileState.ExplosionState.END;
						break;
					}
					// Numbers outside 0 to 3 are rejected by ThrowEnumException rather than being
					// stored as an undefined enum value.
					default: {
						reader.ThrowEnumException(typeof(game.combat.comms.ProjectileState.ExplosionState), intValue);
						// This assignment keeps explosionState definitely assigned for the
						// compiler after the throwing call.
						explosionState = default(game.combat.comms.ProjectileState.ExplosionState);
						break;
					}
				}
				obj.state = explosionState;
				obj.stateSpecified = true;
				break;
			}
			case 10: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				uint uintValue = reader.ReadUInt32();
				obj.hitId = (uint)(uintValue);
				obj.hitIdSpecified = true;
				break;
			}
			case 11: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.progress = (float)(floatValue);
				obj.progressSpecified = true;
				break;
			}
			case 12: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.startX = (float)(floatValue);
				obj.startXSpecified = true;
				break;
			}
			case 13: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.startY = (float)(floatValue);
				obj.startYSpecified = true;
				break;
			}
			case 14: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.startZ = (float)(floatValue);
				obj.startZSpecified = true;
				break;
			}
			case 15: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				// A null string keeps the previous projectiletype, but projectiletypeSpecified is
				// still set to true.
				string stringValue = reader.ReadString();
				if(stringValue != null) {
					obj.projectiletype = (string)(stringValue);
				}
				obj.projectiletypeSpecified = true;
				break;
			}
			case 16: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				float floatValue = reader.ReadSingle();
				obj.modaoesize = (float)(floatValue);
				obj.modaoesizeSpecified = true;
				break;
			}
			case 17: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				uint uintValue = reader.ReadUInt32();
				obj.parentProjectileId = (uint)(uintValue);
				obj.parentProjectileIdSpecified = true;
				break;
			}
			case 18: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				bool boolValue = reader.ReadBoolean();
				obj.explosion = (bool)(boolValue);
				obj.explosionSpecified = true;
				break;
			}
			case 19: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				uint uintValue = reader.ReadUInt32();
				obj.chain = (uint)(uintValue);
				obj.chainSpecified = true;
				break;
			}
			case 20: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				bool boolValue = reader.ReadBoolean();
				obj.ricochet = (bool)(boolValue);
				obj.ricochetSpecified = true;
				break;
			}
			// Unrecognised field numbers are kept as extension data, just as in the PlayerState
			// reader.
			default: {
				if((object)obj == null) {
					obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
					ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
				}
				reader.AppendExtensionData((ProtoBuf.IExtensible)(obj));
				break;
			}
		}
	}
	// If no fields were read, a new ProjectileState is created here so callers always receive an
	// instance.
	if((object)obj == null) {
		obj = (game.combat.comms.ProjectileState)(global::System.Object)new game.combat.comms.ProjectileState();
		ProtoBuf.ProtoReader.NoteObject((object)obj, reader);
	}
	return obj;
}
/// <summary>
/// Writes an ExplosionState as a standalone value under field 1, using the same 0 to 3 mapping as
/// the in-message enum field.
/// </summary>
private static void Write(game.combat.comms.ProjectileState.ExplosionState value, ProtoBuf.ProtoWriter writer) {
	ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
	// Values outside the four members reach the default branch and throw. The field header has
	// already been written at that point, so the output is left incomplete.
	switch(value) {
		case game.combat.comms.ProjectileState.ExplosionState.NONE: {
			ProtoBuf.ProtoWriter.WriteInt32((int)0, writer);
			break;
		}
		case game.combat.comms.ProjectileState.ExplosionState.START: {
			ProtoBuf.ProtoWriter.WriteInt32((int)1, writer);
			break;
		}
		case game.combat.comms.ProjectileState.ExplosionState.MID: {
			ProtoBuf.ProtoWriter.WriteInt32((int)2, writer);
			break;
		}
		case game.combat.comms.ProjectileState.ExplosionState.END: {
			ProtoBuf.ProtoWriter.WriteInt32((int)3, writer);
			break;
		}
		default: {
			ProtoBuf.ProtoWriter.ThrowEnumException(writer, (object)(value));
			break;
		}
	}
}
/// <summary>
/// The value argument is not used. The result comes only from the int32 read here, using the same
/// table as the writer.
/// </summary>
private static game.combat.comms.ProjectileState.ExplosionState Read(game.combat.comms.ProjectileState.ExplosionState value, ProtoBuf.ProtoReader reader) {
	int number = reader.ReadInt32();
	game.combat.comms.ProjectileState.ExplosionState state;
	switch(number) {
		case 0: {
			state = game.combat.comms.ProjectileState.ExplosionState.NONE;
			break;
		}
		case 1: {
			state = game.combat.comms.ProjectileState.ExplosionState.START;
			break;
		}
		case 2: {
			state = game.combat.comms.ProjectileState.ExplosionState.MID;
			break;
		}
		case 3: {
			state = game.combat.comms.ProjectileState.ExplosionState.END;
			break;
		}
		default: {
			// A number such as 7, which is not 0 to 3, is reported through ThrowEnumException. The
			// default assignment after it only satisfies definite assignment.
			reader.ThrowEnumException(typeof(game.combat.comms.ProjectileState.ExplosionState), number);
			state = default(game.combat.comms.ProjectileState.ExplosionState);
			break;
		}
	}
	return state;
}
/// <summary>
/// Writes a ShipDesc body. Nested messages are written only when non-null, and scalars only when
/// their Specified flag is set, followed by any stored extension data.
/// </summary>
private static void Write(game.combat.comms.ShipDesc obj, ProtoBuf.ProtoWriter writer) {
	switch((obj.GetType() == typeof(game.combat.comms.ShipDesc)) ? 0U : 1U) {
		case 1U: {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(game.combat.comms.ShipDesc), ((object)(obj)).GetType());
			break;
		}
	}
	// entity is written as a length-delimited sub-message under field 1 only when non-null. There
	// is no Specified flag for it, so null alone means absent.
	switch((game.combat.comms.CombatEntityDesc)obj.entity==null ? 1U : 0U) {
		case 0U: {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token;
			// The token from StartSubItem must be passed to EndSubItem once the nested Write
			// returns, so that the reserved length prefix is filled with the body's size.
			token = ProtoBuf.ProtoWriter.StartSubItem((object)(game.combat.comms.CombatEntityDesc)obj.entity, writer);
			Write((game.combat.comms.CombatEntityDesc)obj.entity, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			break;
		}
	}
	// pos follows the same null-means-absent rule as entity, under field 2.
	switch((game.combat.comms.Coord)obj.pos==null ? 1U : 0U) {
		case 0U: {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token;
			token = ProtoBuf.ProtoWriter.StartSubItem((object)(game.combat.comms.Coord)obj.pos, writer);
			Write((game.combat.comms.Coord)obj.pos, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			break;
		}
	}
	// rotation, minHealth and damageScaler are Fixed32 floats, while fleetInd is an unsigned
	// varint under field 4.
	switch(obj.rotationSpecified ? 0U : 1U) {
		case 0U: {
			float rotation = (float)obj.rotation;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(rotation), writer);
			break;
		}
	}
	switch(obj.fleetIndSpecified ? 0U : 1U) {
		case 0U: {
			uint fleetInd = (uint)obj.fleetInd;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32((uint)(fleetInd), writer);
			break;
		}
	}
	switch(obj.minHealthSpecified ? 0U : 1U) {
		case 0U: {
			float minHealth = (float)obj.minHealth;
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(minHealth), writer);
			break;
		}
	}
	switch(obj.tagSpecified ? 0U : 1U) {
		case 0U: {
			string tag = (string)obj.tag;
			// A null tag writes nothing even when tagSpecified is true, matching how the other
			// string fields are handled.
			switch((tag == null) ? 1U : 0U) {
				case 0U: {
					ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
					ProtoBuf.ProtoWriter.WriteString((string)(tag), writer);
					break;
				}
			}
			break;
		}
	}
	switch(obj.damageScalerSpecified ? 0U : 1U) {
		case 0U: {
			float damageScaler = (float)obj.damageScaler;
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Fixed32, writer);
			ProtoBuf.ProtoWriter.WriteSingle((float)(damageScaler), writer);
			break;
		}
	}
	// Stored unknown fields are appended after field 7, so data read from a stream with extra
	// fields can be written back out with them.
	ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)(obj), writer);
}
}
