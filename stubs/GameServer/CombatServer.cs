// Stand-in for the game's combat server, on 127.0.0.1 only. Every message on its socket is
// serialized with CalvoLio and framed by the client's ActionFraming.
// - A battle request (a GPCombatMessage with createBattleRequest, as the game server sends it)
//   sets up a battle: players p1/p2 (user ids), fleets f1/f2 (comma lists of ship type ids) and
//   h1/h2 (each ship's health points, 400 when not given).
// - A client's Command with connect joins that battle: the server sends the BattleDesc and then a
//   BattleState every tick, each worked out from the battle so far: a full state with the
//   countdown (3 s, in which the client's ships warp in), countdown ticks, then the battle, where ships move toward the nearest enemy and,
//   in range, fire shots (projectile "bolt") whose hits lower the target's health, and each kill
//   of the second side wins the first a star (three at most). A carrier launches its squadron
//   ("wasp") instead: held at the carrier for a tick (Launching), it flies to the target
//   (Flying), hits it once there and comes back (Returning) to land, after which the hangar
//   charges and launches it again; a ship with a cannon in range of an enemy squadron in the air
//   shoots at it, each hit taking a quarter of its health, and at none it is lost and the hangar charges
//   again. A lancer fires its beam ("laserBeam") at the target, a BeamState each tick while it
//   fires (and one inactive when it stops), each tick a hit as a shot is. A disruptor's shots
//   do no harm but put the target in stasis (it neither moves nor fires) for 400 ms, renewed by
//   each hit. Each ship's state carries its weapon (slot 1: cannon, hangar, stasisProjector or
//   beamEmitter) with its fire status and range. A base's minefield (CreateBattle with its ids) lies at (0, 0) and goes off
//   under the first attacking ship within 450 of it, hitting it for 200. A battle at a base
//   (CreateBattle with its modules) holds the base's modules on the second side, in the
//   defender's basestate: each stands at its cells' centre (the client's combat view draws a cell
//   as one server unit), is taken as a target as a ship is, and is destroyed at 0 health; a turret
//   fires its cannon (slot 1, "turretCannon") at the nearest attacker in range. Once a side (its
//   ships and modules) is gone (or
//   the time is up), two quiet ticks for the last hits to play out and then the end (mapId and
//   battleLog), with each player's outcome (1 won, 0 lost), after which the link is closed; for
//   a battle handed over with CreateBattle's onEnded, once the client has closed it, and the
//   gateway is then told which minefields went off.
// A tick is 200 ms of battle time; TickMillis is the real time between the states sent. While
// Answering is false the battles stand still and send nothing (a server that stopped answering).
// The gateway stand-in hands it battles in process (CreateBattle).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.belvora.net.proto;
using game.combat.comms;
using game.combat.comms.client;
using Lib.Engine.Comms;

namespace GameServer
{
	public class CombatServer : IDisposable
	{
		public const uint TICK = 200;
		/// <summary>Long enough for the client's ships to warp in before the battle starts.</summary>
		public const uint COUNTDOWN = 3000;
		public const uint BATTLE_TIME = 60000;
		public const float SPEED = 100f;
		public const float RANGE = 400f;
		public const float DAMAGE = 100f;
		public const float DEFAULT_HEALTH = 400f;
		public const int MAP_ID = 101;
		public const int END_TICKS = 2;
		/// <summary>The ship types that fight otherwise than with a cannon, the weapons, the shots and squadrons.</summary>
		public const string CARRIER = "carrier";
		public const string DISRUPTOR = "disruptor";
		public const string LANCER = "lancer";
		public const string BEAM = "laserBeam";
		public const string BEAM_EMITTER = "beamEmitter";
		public const string CANNON = "cannon";
		public const string HANGAR = "hangar";
		public const string STASIS_PROJECTOR = "stasisProjector";
		public const string PROJECTILE = "bolt";
		public const string STRIKERS = "wasp";
		public const float PROJECTILE_SPEED = 2000f;
		public const float STRIKER_SPEED = 200f;
		public const uint STASIS = 400;
		public const uint SQUADRON_IDS = 1000;
		public const float SQUADRON_HEALTH = 400f;
		/// <summary>Beyond the range of an attacker that has come to fire at the base.</summary>
		public const float MINE_RADIUS = 450f;
		public const string TURRET = "MOD_REB_TUR_01";
		public const string TURRET_WEAPON = "turretCannon";
		public const float MINE_DAMAGE = 200f;

		private readonly CalvoLio mModel = new CalvoLio();
		private readonly Dictionary<string, GPCombatCreateBattleRequest> mRequests = new Dictionary<string, GPCombatCreateBattleRequest>();
		private readonly Dictionary<string, string[]> mMinefields = new Dictionary<string, string[]>();
		private readonly Dictionary<string, BaseModule[]> mModules = new Dictionary<string, BaseModule[]>();
		private readonly Dictionary<string, Action<List<string>>> mOnEnded = new Dictionary<string, Action<List<string>>>();
		private readonly List<TcpClient> mClients = new List<TcpClient>();
		private TcpListener mListener;

		public int Port { get; private set; }
		public volatile int TickMillis = 200;
		/// <summary>While false the battles stand still: no state is sent, the links stay open.</summary>
		public volatile bool Answering = true;

		public void Start(int port = 0)
		{
			mListener = new TcpListener(IPAddress.Loopback, port);
			mListener.Start();
			Port = ((IPEndPoint)mListener.LocalEndpoint).Port;
			new Thread(AcceptLoop) { IsBackground = true }.Start();
		}

		public void Dispose()
		{
			if (mListener != null)
			{
				mListener.Stop();
			}
			lock (mClients)
			{
				foreach (TcpClient c in mClients)
				{
					c.Close();
				}
			}
		}

		/// <summary>
		/// Sets up a battle for the clients' connects, as a battle request on the socket does.
		/// </summary>
		public void CreateBattle(GPCombatCreateBattleRequest request)
		{
			CreateBattle(request, new string[0], new BaseModule[0], null);
		}

		/// <summary>A module of the defender's base in a battle at it: its instance id, type, cell and size in cells.</summary>
		public class BaseModule
		{
			public uint Id;
			public string TypeId;
			public int GridX, GridY, Size;
		}

		/// <summary>
		/// The same for a battle at a base with minefields (their ids) and modules; onEnded is told,
		/// once the end is sent, which of the minefields went off.
		/// </summary>
		public void CreateBattle(GPCombatCreateBattleRequest request, string[] minefields, BaseModule[] modules, Action<List<string>> onEnded)
		{
			lock (mRequests)
			{
				mRequests[request.battleId] = request;
				mMinefields[request.battleId] = minefields;
				mModules[request.battleId] = modules;
				mOnEnded[request.battleId] = onEnded;
			}
		}

		private void AcceptLoop()
		{
			try
			{
				while (true)
				{
					TcpClient client = mListener.AcceptTcpClient();
					lock (mClients)
					{
						mClients.Add(client);
					}
					new Thread(delegate() { Serve(client); }) { IsBackground = true }.Start();
				}
			}
			catch (Exception)
			{
				// The listener was stopped.
			}
		}

		private void Serve(TcpClient client)
		{
			try
			{
				using (client)
				{
					Stream stream = client.GetStream();
					MemoryStream buffer = new MemoryStream();
					byte[] body = ReadFrame(stream, buffer);
					GPCombatCreateBattleRequest request = AsBattleRequest(body);
					if (request != null)
					{
						CreateBattle(request);
						return;
					}
					Command command = Decode<Command>(body);
					if (command.connect == null)
					{
						return;
					}
					GPCombatCreateBattleRequest battleRequest;
					string[] minefields;
					BaseModule[] modules;
					Action<List<string>> onEnded;
					lock (mRequests)
					{
						mRequests.TryGetValue(command.connect.battleId, out battleRequest);
						mMinefields.TryGetValue(command.connect.battleId, out minefields);
						mModules.TryGetValue(command.connect.battleId, out modules);
						mOnEnded.TryGetValue(command.connect.battleId, out onEnded);
					}
					if (battleRequest == null)
					{
						return;
					}
					Battle battle = new Battle(battleRequest, minefields, modules);
					Send(stream, battle.Desc());
					while (true)
					{
						while (!Answering)
						{
							Thread.Sleep(TickMillis);
						}
						BattleState state = battle.Next();
						Send(stream, state);
						if (state.battleLogSpecified)
						{
							if (onEnded != null)
							{
								WaitClosed(stream);
								onEnded(battle.SpentMinefields);
							}
							return;
						}
						Thread.Sleep(TickMillis);
					}
				}
			}
			catch (Exception)
			{
				// The client went away.
			}
		}

		/// <summary>
		/// Waits (10 s at most) for the client to leave the battle and close its link.
		/// </summary>
		private static void WaitClosed(Stream stream)
		{
			stream.ReadTimeout = 10000;
			byte[] chunk = new byte[256];
			try
			{
				while (stream.Read(chunk, 0, chunk.Length) > 0)
				{
				}
			}
			catch (IOException)
			{
				// Timed out.
			}
		}

		/// <summary>
		/// The body as a battle request, or null when it is none (a client's Command).
		/// </summary>
		private GPCombatCreateBattleRequest AsBattleRequest(byte[] body)
		{
			try
			{
				GPCombatMessage msg = Decode<GPCombatMessage>(body);
				return msg.createBattleRequest;
			}
			catch (Exception)
			{
				return null;
			}
		}

		private byte[] ReadFrame(Stream stream, MemoryStream buffer)
		{
			byte[] chunk = new byte[8192];
			byte[] body;
			while ((body = ActionFraming.TakeFrame(buffer)) == null)
			{
				int read = stream.Read(chunk, 0, chunk.Length);
				if (read <= 0)
				{
					throw new EndOfStreamException();
				}
				ActionFraming.Append(buffer, chunk, 0, read);
			}
			return body;
		}

		private T Decode<T>(byte[] body)
		{
			using (MemoryStream ms = new MemoryStream(body))
			{
				return (T)mModel.Deserialize(ms, null, typeof(T));
			}
		}

		private void Send(Stream stream, object message)
		{
			using (MemoryStream ms = new MemoryStream())
			{
				mModel.Serialize(ms, message);
				byte[] frame = ActionFraming.Frame(ms.ToArray());
				stream.Write(frame, 0, frame.Length);
				stream.Flush();
			}
		}

		private class Ship
		{
			public uint Id;
			public int Side;
			public string TypeId;
			public float X, Y, Rotation;
			public float Health, MaxHealth;
			public bool Alive { get { return Health > 0; } }
			public ComponentState.FireStatus Fire = ComponentState.FireStatus.CHARGING;
			/// <summary>Battle time left in stasis, and the stasis time a hit gave since the last state.</summary>
			public uint StasisLeft, StasisSent;
			public Squadron Squadron;
			/// <summary>The base module this is, null for a ship.</summary>
			public BaseModule Module;
			/// <summary>Whether the ship's beam was last sent active.</summary>
			public bool Beaming;
			/// <summary>A ship with a cannon (a turret too): it shoots squadrons in range.</summary>
			public bool HasCannon { get { return TypeId != CARRIER && TypeId != DISRUPTOR && TypeId != LANCER; } }
		}

		private class Squadron
		{
			public uint Id;
			public float X, Y;
			public float Health = SQUADRON_HEALTH;
			public Ship Carrier, Target;
			public bool Returning;
		}

		/// <summary>
		/// One battle, worked out tick by tick from where its ships are and how much health they
		/// have left.
		/// </summary>
		private class Battle
		{
			private readonly GPCombatCreateBattleRequest mRequest;
			private readonly int[] mUsers = new int[2];
			private readonly List<Ship> mShips = new List<Ship>();
			private uint mCountdown = COUNTDOWN;
			private uint mBattleTime = BATTLE_TIME;
			private bool mSentFull;
			private uint mNextProjectile = 1;
			private uint mStars;
			private int mEndTicks = END_TICKS;

			private readonly List<string> mMinefields = new List<string>();
			/// <summary>The minefields that went off, in order.</summary>
			public readonly List<string> SpentMinefields = new List<string>();

			public Battle(GPCombatCreateBattleRequest request, string[] minefields, BaseModule[] modules)
			{
				mMinefields.AddRange(minefields);
				mRequest = request;
				mUsers[0] = int.Parse(request.p1);
				mUsers[1] = int.Parse(request.p2);
				AddFleet(0, request.f1, request.h1Specified ? float.Parse(request.h1) : DEFAULT_HEALTH);
				AddFleet(1, request.f2, request.h2Specified ? float.Parse(request.h2) : DEFAULT_HEALTH);
				foreach (BaseModule m in modules)
				{
					mShips.Add(new Ship { Id = m.Id, Side = 1, TypeId = m.TypeId, Module = m, X = m.GridX + m.Size / 2f, Y = m.GridY + m.Size / 2f, Health = DEFAULT_HEALTH, MaxHealth = DEFAULT_HEALTH });
				}
			}

			/// <summary>
			/// The first side starts at x -500 facing +x, the second at +500 facing -x, one ship
			/// every 100 along y.
			/// </summary>
			private void AddFleet(int side, string fleet, float health)
			{
				string[] types = fleet.Split(',');
				for (int i = 0; i < types.Length; i++)
				{
					Ship s = new Ship();
					s.Id = (uint)mShips.Count + 1;
					s.Side = side;
					s.TypeId = types[i].Trim();
					s.X = side == 0 ? -500f : 500f;
					s.Y = i * 100f;
					s.Rotation = side == 0 ? 0f : (float)Math.PI;
					s.Health = s.MaxHealth = health;
					mShips.Add(s);
				}
			}

			public BattleDesc Desc()
			{
				BattleDesc desc = new BattleDesc();
				desc.battleID = mRequest.battleId;
				for (int side = 0; side < 2; side++)
				{
					desc.players.Add(new PlayerDesc { userID = (uint)mUsers[side] });
					FleetDesc fleet = new FleetDesc { ownerID = (uint)mUsers[side] };
					foreach (Ship s in mShips)
					{
						if (s.Side == side && s.Module == null)
						{
							ShipDesc sd = new ShipDesc();
							sd.entity = new CombatEntityDesc { typeId = s.TypeId, health = s.MaxHealth };
							sd.pos = new Coord { x = (int)s.X, y = (int)s.Y };
							sd.rotation = s.Rotation;
							sd.fleetInd = (uint)side;
							fleet.ships.Add(sd);
						}
					}
					desc.fleets.Add(fleet);
				}
				return desc;
			}

			/// <summary>
			/// The next state: the full state first, then countdown ticks, battle ticks and the end.
			/// </summary>
			public BattleState Next()
			{
				BattleState state = new BattleState();
				PlayerState[] players = Players(state);
				if (!mSentFull)
				{
					mSentFull = true;
					state.time = 0;
					state.isfullstate = true;
					state.countdownTime = COUNTDOWN;
					state.mapId = MAP_ID;
					for (int side = 0; side < 2; side++)
					{
						players[side].playerName = "Player " + mUsers[side];
						foreach (Ship s in mShips)
						{
							if (s.Side == side)
							{
								AddState(players[side], s, true);
							}
						}
					}
					return state;
				}
				state.time = TICK;
				if (mCountdown > 0)
				{
					mCountdown -= TICK;
					return state;
				}
				mBattleTime = mBattleTime > TICK ? mBattleTime - TICK : 0;
				state.battleTime = mBattleTime;
				List<Ship> changed = new List<Ship>();
				List<Ship> beaming = new List<Ship>();
				foreach (Ship s in mShips)
				{
					if (!s.Alive || s.Module != null && s.TypeId != TURRET)
					{
						continue;
					}
					Ship target = Nearest(s);
					if (target == null)
					{
						break;
					}
					Changed(changed, s);
					s.Fire = ComponentState.FireStatus.CHARGING;
					if (s.Squadron != null)
					{
						Fly(players, s, changed);
					}
					if (s.StasisLeft > 0)
					{
						s.StasisLeft = s.StasisLeft > TICK ? s.StasisLeft - TICK : 0;
						continue;
					}
					Squadron prey = s.HasCannon ? SquadronInRange(s) : null;
					if (prey != null)
					{
						s.Fire = ComponentState.FireStatus.firing;
						Shoot(players, s, prey.Id, prey.X, prey.Y);
						HitSquadron(players, prey);
						continue;
					}
					float dx = target.X - s.X, dy = target.Y - s.Y;
					float dist = (float)Math.Sqrt(dx * dx + dy * dy);
					if (dist > RANGE)
					{
						if (s.Module != null)
						{
							continue;
						}
						float step = Math.Min(SPEED, dist - RANGE);
						s.X += dx / dist * step;
						s.Y += dy / dist * step;
						s.Rotation = (float)Math.Atan2(dy, dx);
						continue;
					}
					if (s.TypeId == CARRIER)
					{
						if (s.Squadron == null)
						{
							Launch(players, s, target);
						}
						continue;
					}
					s.Fire = ComponentState.FireStatus.firing;
					Changed(changed, target);
					if (s.TypeId == LANCER)
					{
						players[s.Side].beamstates.Add(new BeamState { id = s.Id, beamtype = BEAM, ownerId = s.Id, slotId = 1, targetId = target.Id, active = true, firePosX = s.X, firePosY = s.Y, targetIsShip = target.Module == null });
						beaming.Add(s);
						Hit(players, target, DAMAGE);
						continue;
					}
					Shoot(players, s, target.Id, target.X, target.Y);
					if (s.TypeId == DISRUPTOR)
					{
						target.StasisLeft = target.StasisSent = STASIS;
						continue;
					}
					Hit(players, target, DAMAGE);
				}
				foreach (Ship s in mShips)
				{
					if (s.Beaming && !beaming.Contains(s))
					{
						players[s.Side].beamstates.Add(new BeamState { id = s.Id, active = false });
					}
					s.Beaming = beaming.Contains(s);
				}
				Mines(players, changed);
				foreach (Ship c in changed)
				{
					AddState(players[c.Side], c, false);
				}
				int winner = Winner();
				if ((winner >= 0 || mBattleTime == 0) && mEndTicks-- <= 0)
				{
					state.mapId = MAP_ID;
					state.battleLog = "battle " + mRequest.battleId + " won by " + (winner >= 0 ? mUsers[winner].ToString() : "nobody");
					for (int side = 0; side < 2; side++)
					{
						players[side].battleOutcome = side == winner ? 1 : 0;
					}
				}
				return state;
			}


			/// <summary>
			/// The hit lowers the target's health; each kill of the second side wins the first a
			/// star (three at most).
			/// </summary>
			private void Hit(PlayerState[] players, Ship target, float damage)
			{
				target.Health = Math.Max(0f, target.Health - damage);
				if (!target.Alive && target.Squadron != null)
				{
					players[target.Side].strikersstates.Add(new StrikersState { id = target.Squadron.Id, hit = StrikersState.StrikersHitState.PARENT_DEATH, health = 0f });
					target.Squadron = null;
				}
				if (!target.Alive && target.Side == 1 && target.Module == null && mStars < 3)
				{
					players[0].starstates.Add(new Star { id = ++mStars });
				}
			}

			/// <summary>
			/// A shot (projectile "bolt") from the ship at the target's place, hitting it.
			/// </summary>
			private void Shoot(PlayerState[] players, Ship from, uint targetId, float x, float y)
			{
				float dist = (float)Math.Sqrt((x - from.X) * (x - from.X) + (y - from.Y) * (y - from.Y));
				players[from.Side].projectilestates.Add(new ProjectileState { id = mNextProjectile++, projectiletype = PROJECTILE, timeToTarget = dist / PROJECTILE_SPEED, startX = from.X, startY = from.Y, targetX = x, targetY = y, hitId = targetId, state = ProjectileState.ExplosionState.HIT });
			}

			/// <summary>
			/// A carrier in range launches its squadron (from its hangar, slot 1): held at the
			/// carrier for this tick.
			/// </summary>
			private void Launch(PlayerState[] players, Ship carrier, Ship target)
			{
				Squadron sq = carrier.Squadron = new Squadron { Id = SQUADRON_IDS + carrier.Id, X = carrier.X, Y = carrier.Y, Carrier = carrier, Target = target };
				carrier.Fire = ComponentState.FireStatus.Launching;
				players[carrier.Side].strikersstates.Add(StrikersStateOf(sq));
			}

			/// <summary>
			/// The squadron flies at STRIKER_SPEED to its target (the carrier's nearest enemy once
			/// the first is gone) and hits it once there, then back to the carrier, where it lands.
			/// </summary>
			private void Fly(PlayerState[] players, Ship carrier, List<Ship> changed)
			{
				Squadron sq = carrier.Squadron;
				if (!sq.Returning && !sq.Target.Alive)
				{
					sq.Target = Nearest(carrier);
					sq.Returning = sq.Target == null;
				}
				float tx = sq.Returning ? carrier.X : sq.Target.X, ty = sq.Returning ? carrier.Y : sq.Target.Y;
				float dx = tx - sq.X, dy = ty - sq.Y;
				float dist = (float)Math.Sqrt(dx * dx + dy * dy);
				float step = Math.Min(STRIKER_SPEED, dist);
				if (dist > 0)
				{
					sq.X += dx / dist * step;
					sq.Y += dy / dist * step;
				}
				carrier.Fire = sq.Returning ? ComponentState.FireStatus.Returning : ComponentState.FireStatus.Flying;
				StrikersState state = StrikersStateOf(sq);
				if (step == dist && sq.Returning)
				{
					state.isLanding = true;
					carrier.Squadron = null;
					carrier.Fire = ComponentState.FireStatus.CHARGING;
				}
				else if (step == dist)
				{
					Changed(changed, sq.Target);
					Hit(players, sq.Target, DAMAGE);
					sq.Returning = true;
				}
				players[carrier.Side].strikersstates.Add(state);
			}

			private StrikersState StrikersStateOf(Squadron sq)
			{
				return new StrikersState { id = sq.Id, strikerstype = STRIKERS, ownerInd = sq.Carrier.Id, slotInd = 1, targetId = sq.Target != null ? sq.Target.Id : 0, x = sq.X, y = sq.Y, health = sq.Health / SQUADRON_HEALTH };
			}

			/// <summary>An enemy squadron in the air within RANGE of the ship, or null.</summary>
			private Squadron SquadronInRange(Ship from)
			{
				foreach (Ship c in mShips)
				{
					Squadron sq = c.Squadron;
					if (c.Side != from.Side && sq != null && c.Fire != ComponentState.FireStatus.Launching && (sq.X - from.X) * (sq.X - from.X) + (sq.Y - from.Y) * (sq.Y - from.Y) <= RANGE * RANGE)
					{
						return sq;
					}
				}
				return null;
			}

			/// <summary>
			/// A hit takes DAMAGE of the squadron's health; at none it is lost, and its carrier's
			/// hangar charges again.
			/// </summary>
			private void HitSquadron(PlayerState[] players, Squadron sq)
			{
				sq.Health = Math.Max(0f, sq.Health - DAMAGE);
				if (sq.Health == 0f)
				{
					sq.Carrier.Squadron = null;
				}
				players[sq.Carrier.Side].strikersstates.Add(new StrikersState { id = sq.Id, health = sq.Health / SQUADRON_HEALTH });
			}

			/// <summary>
			/// The base's minefields lie between the fleets, at (0, 0): each goes off under the first
			/// attacking ship within MINE_RADIUS of it, a blast from there that hits the ship.
			/// </summary>
			private void Mines(PlayerState[] players, List<Ship> changed)
			{
				foreach (string mine in mMinefields.ToArray())
				{
					Ship s = mShips.Find(x => x.Side == 0 && x.Alive && x.X * x.X + x.Y * x.Y <= MINE_RADIUS * MINE_RADIUS);
					if (s == null)
					{
						return;
					}
					ProjectileState blast = new ProjectileState { id = mNextProjectile++, projectiletype = PROJECTILE, startX = 0, startY = 0, targetX = s.X, targetY = s.Y, hitId = s.Id, state = ProjectileState.ExplosionState.HIT };
					players[1].projectilestates.Add(blast);
					Hit(players, s, MINE_DAMAGE);
					Changed(changed, s);
					mMinefields.Remove(mine);
					SpentMinefields.Add(mine);
				}
			}

			private static void Changed(List<Ship> changed, Ship s)
			{
				if (!changed.Contains(s))
				{
					changed.Add(s);
				}
			}

			private PlayerState[] Players(BattleState state)
			{
				PlayerState[] players = new PlayerState[2];
				for (int side = 0; side < 2; side++)
				{
					players[side] = new PlayerState { userid = mUsers[side], fleetstate = new FleetState() };
					state.playerstates.Add(players[side]);
				}
				return players;
			}

			/// <summary>A ship's state to its player's fleet state, a module's to its base state.</summary>
			private void AddState(PlayerState player, Ship s, bool full)
			{
				if (s.Module == null)
				{
					player.fleetstate.shipstates.Add(ShipStateOf(s, full));
					return;
				}
				ModuleState ms = new ModuleState();
				ms.entity = new CombatEntityState { serverInd = s.Id, health = s.Health / s.MaxHealth };
				if (full)
				{
					ms.entity.typeId = s.TypeId;
					ms.gridX = s.Module.GridX;
					ms.gridY = s.Module.GridY;
				}
				if (s.TypeId == TURRET)
				{
					ms.entity.components.Add(new ComponentState { index = 1, slotid = "1", componentid = TURRET_WEAPON, fire = s.Alive ? s.Fire : ComponentState.FireStatus.OFF, modmaxrange = RANGE });
				}
				if (player.basestate == null)
				{
					player.basestate = new BaseState();
				}
				player.basestate.modulestates.Add(ms);
			}

			private ShipState ShipStateOf(Ship s, bool full)
			{
				ShipState ss = new ShipState();
				ss.entity = new CombatEntityState { serverInd = s.Id, health = s.Health / s.MaxHealth };
				if (full)
				{
					ss.entity.typeId = s.TypeId;
					ss.entity.shieldHealth = 1f;
				}
				ss.x = s.X;
				ss.y = s.Y;
				ss.rotation = s.Rotation;
				if (s.StasisSent > 0)
				{
					ss.entity.stasisTime = s.StasisSent / 1000f;
					s.StasisSent = 0;
				}
				string weapon = s.TypeId == CARRIER ? HANGAR : s.TypeId == DISRUPTOR ? STASIS_PROJECTOR : s.TypeId == LANCER ? BEAM_EMITTER : CANNON;
				ss.entity.components.Add(new ComponentState { index = 1, componentid = weapon, fire = s.Alive ? s.Fire : ComponentState.FireStatus.OFF, modmaxrange = RANGE });
				return ss;
			}

			private Ship Nearest(Ship from)
			{
				Ship best = null;
				float bestDist = float.MaxValue;
				foreach (Ship s in mShips)
				{
					if (s.Side != from.Side && s.Alive)
					{
						float d = (s.X - from.X) * (s.X - from.X) + (s.Y - from.Y) * (s.Y - from.Y);
						if (d < bestDist)
						{
							bestDist = d;
							best = s;
						}
					}
				}
				return best;
			}

			/// <summary>
			/// The side that still has ships or modules when the other has none, or -1.
			/// </summary>
			private int Winner()
			{
				bool[] alive = new bool[2];
				foreach (Ship s in mShips)
				{
					alive[s.Side] |= s.Alive;
				}
				if (alive[0] != alive[1])
				{
					return alive[0] ? 0 : 1;
				}
				return -1;
			}
		}
	}
}
