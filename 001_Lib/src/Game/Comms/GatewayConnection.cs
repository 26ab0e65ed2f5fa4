/*
 * Keeps the gateway link: it builds outgoing Actions and frames them, and it buffers incoming
 * bytes under mThreadLock as they arrive on the socket thread. Update then takes whole frames on
 * the caller's thread and routes each Action by handler and action id. Authentication state and
 * the server time offset come from these Actions. The port index and port success are static and
 * are exposed through the PortIndex and CurrentPortSuccessful overrides, so a new instance starts
 * from the port that last worked.
 */
using System;
using System.IO;
using com.belvora.net.proto;
using Lib.Core.Logging;
using Lib.Core.Utils;
using Lib.Engine.Comms;
using Action = com.belvora.net.proto.Action;

namespace Game.Comms
{
	/// <summary>
	/// The TLS link to the gateway. Every message is an Action (handler, action id, payload,
	/// timestamp) serialized with CalvoLio and framed by ActionFraming. Bytes are buffered as they
	/// arrive on the socket's thread; Update hands the whole Actions to their events on the caller's
	/// thread: pongs, the authentication response, error responses, and all others to OnActionEvent.
	/// The port that worked and the node id of a redirect outlive the connection, so they are
	/// static.
	/// </summary>
	public class GatewayConnection : GameConnection
	{
		private static Logger log = Log.GetLoggerForClass(typeof(GatewayConnection));

		/// <summary>
		/// Static, so the node id set by SetGatewayNodeId is shared by every instance until
		/// ClearGatewayNodeId.
		/// </summary>
		private static string sGatewayNodeId;
		private static int sPortIndex;
		private static bool sCurrentPortSuccessful;

		private readonly CalvoLio mProtoBufModel = new CalvoLio();
		private bool mIsAuthenticated;
		/// <summary>
		/// Server minus local time in milliseconds, overwritten by each received Action that has a
		/// timestamp.
		/// </summary>
		private long mTimeOffsetMilli;

		public event Action<AuthenticationResponse> OnAuthenticated;
		public event Action<Action> OnActionEvent;
		public event Action<ErrorCodes, string> OnErrorResponse;

		public GatewayConnection()
		{
			// Both are set here, before any connect, so the base class opens an encrypted link and
			// OnDataReceived has a buffer to append to.
			mIsEncrypted = true;
			mBuffer = new MemoryStream();
		}

		#region Properties

		protected override string ConnectionType
		{
			get { return "[Gateway]"; }
		}

		protected override int PortIndex
		{
			get { return sPortIndex; }
			set { sPortIndex = value; }
		}

		public override bool CurrentPortSuccessful
		{
			get { return sCurrentPortSuccessful; }
			set { sCurrentPortSuccessful = value; }
		}

		public CalvoLio ProtoBufModel
		{
			get { return mProtoBufModel; }
		}

		public bool IsAuthenticated
		{
			// The flag alone is not enough, because it can still be true after the link has
			// dropped.
			get { return IsConnected && mIsAuthenticated; }
		}

		/// <summary>
		/// Server time minus local time, from the timestamp of the latest Action received.
		/// </summary>
		public long TimeOffsetMilli
		{
			get { return mTimeOffsetMilli; }
		}

		public long TimeOffsetSeconds
		{
			// Integer division truncates toward zero: an offset of -1500 ms gives -1 s.
			get { return mTimeOffsetMilli / 1000L; }
		}

		public static void SetCurrentPortSuccess(bool success)
		{
			sCurrentPortSuccessful = success;
		}

		public static void SetGatewayNodeId(string nodeId)
		{
			sGatewayNodeId = nodeId;
		}

		public static string GetGatewayNodeId()
		{
			return sGatewayNodeId;
		}

		public static void ClearGatewayNodeId()
		{
			sGatewayNodeId = null;
		}

		#endregion
		#region Sending

		public void Authenticate(SocialNetwork platform, SocialNetwork socialNetwork, string authType, string authData, string clientIP)
		{
			UserInfo info = new UserInfo();
			info.authPlatform = platform;
			info.socialNetwork = socialNetwork;
			info.authType = authType;
			info.authData = authData;
			info.clientIp = clientIP;
			info.clientVersion = Singleton<Config>.Inst.CLIENT_VERSION;
			info.clientBuildVersion = Config.BUILD_MARK;
			// The flag is cleared before sending, so IsAuthenticated stays false until
			// HandleAction reads the server's response.
			mIsAuthenticated = false;
			SendMessageWithPayload(ActionHandler.GATEWAY, (int)Actions.AUTHENTICATE, info);
		}

		public void SendMessage(ActionHandler handler, int actionId)
		{
			Send(MakeAction(handler, actionId, null));
		}

		public void SendMessageWithPayload(ActionHandler handler, int actionId, object payload)
		{
			Send(MakeAction(handler, actionId, payload));
		}

		public RepeatingSendHandle SendMessageRepeating(float interval, ActionHandler handler, int actionId)
		{
			return SendRepeating(interval, MakeAction(handler, actionId, null));
		}

		public RepeatingSendHandle SendMessageWithPayloadRepeating(float interval, ActionHandler handler, int actionId, object payload)
		{
			return SendRepeating(interval, MakeAction(handler, actionId, payload));
		}

		public void ClearRepeatingMessage(RepeatingSendHandle handle)
		{
			if (mConnection != null)
			{
				mConnection.ClearRepeating(handle);
			}
		}

		public void ClearAllRepeatingMessages()
		{
			if (mConnection != null)
			{
				mConnection.ClearAllRepeating();
			}
		}

		protected override void PingServerInternal()
		{
			GPGatewayPing ping = new GPGatewayPing();
			ping.time = NowMilli();
			SendMessageWithPayload(ActionHandler.GP_GATEWAY, (int)GPActions.PING, ping);
		}

		private Action MakeAction(ActionHandler handler, int actionId, object payload)
		{
			Action action = new Action();
			action.handler = handler;
			action.actionId = actionId;
			// With a null payload the Action has no payload set, and Decode on the receiving side
			// reads the missing payload as an empty message.
			if (payload != null)
			{
				action.payload = ProtoBufferUtils.Encode(mProtoBufModel, payload);
			}
			action.timestamp = (ulong)NowMilli();
			return action;
		}

		private void Send(Action action)
		{
			// The connection is read into a local once, so the null check and the Send act on the
			// same object.
			IConnection connection = mConnection;
			if (connection == null || !connection.IsConnected)
			{
				log.Warn(ConnectionType, " Not connected. Dropped action ", action.handler, ":", action.actionId);
				return;
			}
			byte[] frame = ActionFraming.Frame(ProtoBufferUtils.Encode(mProtoBufModel, action));
			connection.Send(frame, 0, frame.Length);
		}

		private RepeatingSendHandle SendRepeating(float interval, Action action)
		{
			IConnection connection = mConnection;
			if (connection == null || !connection.IsConnected)
			{
				// No repeating send is set up while disconnected, and the caller gets the Empty
				// handle.
				return RepeatingSendHandle.Empty;
			}
			byte[] frame = ActionFraming.Frame(ProtoBufferUtils.Encode(mProtoBufModel, action));
			// The frame is encoded once and resent unchanged, so every repeat carries the
			// timestamp from when it was built.
			return connection.SendRepeating(frame, interval);
		}

		#endregion
		#region Receiving

		public override int GetNumBufferedMessages()
		{
			lock (mThreadLock)
			{
				// This counts only complete frames; a partial trailing frame is not counted.
				return mBuffer == null ? 0 : ActionFraming.CountFrames(mBuffer);
			}
		}

		protected override void OnDataReceived(IConnection sender, MemoryStream data)
		{
			base.OnDataReceived(sender, data);
			byte[] bytes = data.ToArray();
			lock (mThreadLock)
			{
				if (mBuffer != null)
				{
					// Bytes that arrive after mBuffer is gone are dropped.
					ActionFraming.Append(mBuffer, bytes, 0, bytes.Length);
				}
			}
		}

		/// <summary>
		/// Runs the ping timers, then hands on every whole Action received since the last call.
		/// </summary>
		public override void Update()
		{
			if (IsDisposed)
			{
				return;
			}
			base.Update();
			// IsDisposed is rechecked on each pass, because a handler run by HandleAction may
			// dispose the connection.
			while (!IsDisposed)
			{
				byte[] body;
				// The lock is held only while a frame is taken, so handlers run unlocked and the
				// socket thread can keep appending.
				lock (mThreadLock)
				{
					body = mBuffer == null ? null : ActionFraming.TakeFrame(mBuffer);
				}
				if (body == null)
				{
					return;
				}
				HandleAction(ProtoBufferUtils.Decode<Action>(mProtoBufModel, body));
			}
		}

		private void HandleAction(Action action)
		{
			if (action.timestampSpecified)
			{
				// For example, a server timestamp of 10,000 with local time 9,400 gives an offset
				// of +600.
				mTimeOffsetMilli = (long)action.timestamp - NowMilli();
			}

			// Authentication, pong and error Actions are consumed here; only Actions that match
			// none of them reach OnActionEvent.
			if (action.handler == ActionHandler.GATEWAY && action.actionId == (int)Actions.AUTHENTICATE)
			{
				AuthenticationResponse response = ProtoBufferUtils.Decode<AuthenticationResponse>(mProtoBufModel, action.payload);
				mIsAuthenticated = response.authenticated;
				log.Info(ConnectionType, " Authenticated: ", response.authenticated, " PlayerId: ", response.playerid, " IsNew: ", response.isNew);
				if (OnAuthenticated != null)
				{
					OnAuthenticated(response);
				}
			}
			else if (action.handler == ActionHandler.GP_GATEWAY && action.actionId == (int)GPActions.PING_RESPONSE)
			{
				HandlePong();
			}
			else if (action.handler == ActionHandler.GP_GATEWAY && action.actionId == (int)GPActions.errorRes)
			{
				ErrorResponse error = ProtoBufferUtils.Decode<ErrorResponse>(mProtoBufModel, action.payload);
				log.Warn(ConnectionType, " Error response: ", error.errorCode, " ", error.errorMessage);
				if (OnErrorResponse != null)
				{
					OnErrorResponse(error.errorCode, error.errorMessage);
				}
			}
			else if (OnActionEvent != null)
			{
				OnActionEvent(action);
			}
		}

		#endregion
		#region Failures

		protected override void HandleRunningOutOfPorts()
		{
			Game.Inst.OnCommsDisconnection("GatewayConnection: Ran out of ports", "dc");
		}

		protected override void HandleConnectionFailed()
		{
			Game.Inst.OnCommsDisconnection("GatewayConnection: Connection failed", "dc");
		}

		protected override void OnDisconnect(IConnection sender)
		{
			base.OnDisconnect(sender);
			// A drop clears authentication, so a reconnect must authenticate again before
			// IsAuthenticated is true.
			mIsAuthenticated = false;
			// Drops the caller started itself are not reported to the game as a comms failure.
			if (!UserTriggeredDisconnect)
			{
				Game.Inst.OnCommsDisconnection("GatewayConnection: Disconnected", "dc");
			}
		}

		#endregion

		private static long NowMilli()
		{
			// Unix milliseconds in UTC, the same scale as the Action timestamps used for the
			// offset.
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
