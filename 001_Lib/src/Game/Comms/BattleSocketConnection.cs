using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using game.combat.comms;
using game.combat.comms.client;
using Game.Controllers;
using Lib.Core.Logging;
using Lib.Engine.Comms;
using ProtoBuf.Meta;

namespace Game.Comms
{
	/// <summary>
	/// The socket to the combat server at Config's combat host, trying its ports in turn. It sends
	/// client Commands, the first a connect to the battle, and receives the battle's BattleDesc and
	/// then its BattleStates, each serialized with CalvoLio and framed as the gateway's Actions
	/// (ActionFraming). The states are queued for the CombatController (IBattleStateListener).
	/// A link that drops before the battle's end is connected again (IsReconnecting meanwhile);
	/// once every port has failed, or after ForceDispose, OnDisconnected is raised.
	/// </summary>
	public class BattleSocketConnection : IBattleComms, IBattleStateListener
	{
		private static readonly Logger log = Log.GetLoggerForClass(typeof(BattleSocketConnection));
		private const int CONNECT_TIMEOUT_MILLIS = 5000;

		private readonly TypeModel mModel = new CalvoLio();
		private readonly Queue<BattleState> mStates = new Queue<BattleState>();
		private readonly MemoryStream mBuffer = new MemoryStream();
		private IConnection mConnection;
		private Connect mConnect;
		private int mPortIndex;
		private bool mDescReceived;
		private bool mEnded;
		private volatile bool mReconnecting;
		private volatile bool mDisposed;

		public event Action<BattleDesc> OnBattleDesc;
		public event Action OnDisconnected;

		public BattleDesc BattleDesc { get; private set; }

		/// <summary>
		/// Connects to the battle as the user; the port tried first is Config's first combat port.
		/// </summary>
		public void Connect(int userId, string battleId, string playerName, bool isSpectator)
		{
			mConnect = new Connect();
			mConnect.userId = userId;
			mConnect.battleId = battleId;
			mConnect.playerName = playerName;
			mConnect.isSpectator = isSpectator;
			mPortIndex = 0;
			Open();
		}

		private void Open()
		{
			string host = Config.Inst.COMBAT_SERVER_HOST;
			int port = Config.Inst.COMBAT_SERVER_PORTS[mPortIndex];
			IPAddress ip;
			string hostIP = IPAddress.TryParse(host, out ip) ? host : Dns.GetHostAddresses(host)[0].ToString();
			log.Info("Connecting to the combat server ", host, ":", port);
			lock (mBuffer)
			{
				mBuffer.SetLength(0);
			}
			mDescReceived = false;
			ConnectionAsync connection = new ConnectionAsync();
			connection.Connected += OnConnected;
			connection.ConnectFailed += OnConnectFailed;
			connection.Disconnected += OnLinkDropped;
			connection.DataReceived += OnData;
			mConnection = connection;
			connection.Connect(host, hostIP, port, CONNECT_TIMEOUT_MILLIS);
		}

		private void OnConnected(IConnection connection)
		{
			mReconnecting = false;
			Command command = new Command();
			command.connect = mConnect;
			SendCommand(command);
		}

		private void OnConnectFailed(IConnection connection)
		{
			if (mDisposed)
			{
				return;
			}
			if (++mPortIndex < Config.Inst.COMBAT_SERVER_PORTS.Length)
			{
				Open();
				return;
			}
			log.Warn("No combat server port answered");
			Close();
		}

		private void OnLinkDropped(IConnection connection)
		{
			if (mDisposed)
			{
				return;
			}
			if (!mEnded)
			{
				log.Warn("Combat link dropped, connecting again");
				mReconnecting = true;
				mPortIndex = 0;
				Open();
				return;
			}
			Close();
		}

		private void OnData(IConnection connection, MemoryStream data)
		{
			byte[] bytes = data.ToArray();
			lock (mBuffer)
			{
				ActionFraming.Append(mBuffer, bytes, 0, bytes.Length);
				byte[] body;
				while ((body = ActionFraming.TakeFrame(mBuffer)) != null)
				{
					if (!mDescReceived)
					{
						mDescReceived = true;
						BattleDesc = ProtoBufferUtils.Decode<BattleDesc>(mModel, body);
						if (OnBattleDesc != null)
						{
							OnBattleDesc(BattleDesc);
						}
						continue;
					}
					BattleState state = ProtoBufferUtils.Decode<BattleState>(mModel, body);
					// The battle's last state carries its log.
					mEnded |= state.battleLogSpecified;
					lock (mStates)
					{
						mStates.Enqueue(state);
					}
				}
			}
		}

		public void SendCommand(Command command)
		{
			byte[] frame = ActionFraming.Frame(ProtoBufferUtils.Encode(mModel, command));
			mConnection.Send(frame, 0, frame.Length);
		}

		public bool IsReconnecting()
		{
			return mReconnecting;
		}

		/// <summary>
		/// Drops the link for good, without connecting again.
		/// </summary>
		public void ForceDispose()
		{
			log.Info("ForceDispose");
			Close();
		}

		private void Close()
		{
			if (mDisposed)
			{
				return;
			}
			mDisposed = true;
			mReconnecting = false;
			mConnection.SilentDispose();
			if (OnDisconnected != null)
			{
				OnDisconnected();
			}
		}

		public int NumQueuedStates
		{
			get { lock (mStates) { return mStates.Count; } }
		}

		public BattleState NextBattleState
		{
			get { lock (mStates) { return mStates.Dequeue(); } }
		}

		public uint CalculateQueuedTime()
		{
			uint total = 0;
			lock (mStates)
			{
				foreach (BattleState state in mStates)
				{
					total += state.time;
				}
			}
			return total;
		}
	}
}
