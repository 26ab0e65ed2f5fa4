/*
 * Owns one GatewayConnection and exposes it as typed game events and send calls. The gateway's
 * connect, authenticate, ping and error callbacks are re-raised or logged here. Action events from
 * the GP_SERVER handler are decoded from protobuf according to their action id and raised as base,
 * sector, broadcast, hydra or framework events. Most send methods first check that the gateway is
 * both connected and authenticated. If that check fails, they report a comms disconnection to
 * Game.Inst and send nothing. Update must be called regularly so the gateway can run its own
 * timers.
 */
using System;
using com.belvora.net.proto;
using Game.Comms;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Analytics;
using Lib.Engine.Comms;
using Action = com.belvora.net.proto.Action;
using ActionHandler = com.belvora.net.proto.ActionHandler;

namespace Game.Comms
{
	public class GameServiceProvider : Disposable, ILogGenericEventComms
	{
		#region Logging

		private static Logger log = Log.GetLoggerForClass(typeof(GameServiceProvider));

		#endregion
		#region Member Variables

		/// <summary>
		/// Created in the constructor and set to null by Dispose. Members that guard against null
		/// treat a disposed provider as disconnected.
		/// </summary>
		private GatewayConnection mGateway;

		/// <summary>
		/// Set only when an authentication response reports success; otherwise it keeps its
		/// previous value.
		/// </summary>
		private string mUserId;
		public string UserId
		{
			get { return mUserId; }
		}
		#endregion
		#region Events

		public delegate void OnConnectionChangedDelegate(bool isConnected);
		public event OnConnectionChangedDelegate OnConnectionChanged;

		public delegate void OnPingResponseDelegate();
		public event OnPingResponseDelegate OnPingResponse;

		public delegate void OnAuthenticatedDelegate(AuthenticationResponse response);
		public event OnAuthenticatedDelegate OnAuthenticated;

		public event System.Action OnEnableGenericEventLog;

		#region Gateway Events
		public delegate void OnFrameworkMessageDelegate(string correlationId, bool successful, string data);
		public event OnFrameworkMessageDelegate OnFrameworkMessage;

		public delegate void OnBaseMessageDelegate(string msg);
		public event OnBaseMessageDelegate OnBaseMessage;

		public delegate void OnMetaMessageDelegate(string msg, int mapId);
		public event OnMetaMessageDelegate OnMetaMessage;

		public event Action<string> OnHydraMessage;
		public event Action<string> OnBroadcastMessage;
		#endregion

		#region Delegates

		public bool IsConnected
		{
			get { return mGateway != null && mGateway.IsConnected; }
		}

		public bool IsAuthenticated
		{
			get { return mGateway != null && mGateway.IsAuthenticated; }
		}

		/// <summary>
		/// Uses the same rule as CanSend, so generic events are accepted only after authentication.
		/// </summary>
		public bool CanLogGenericEvent // ILogGenericEventComms
		{
			get { return IsConnected && IsAuthenticated; }
		}

		#endregion
		#endregion
		#region Public Properties

		public bool GatewayConnectionStable
		{
			// In addition to being connected, this requires the gateway's NetworkStable flag,
			// which reflects recent traffic instead of socket state.
			get { return mGateway != null && mGateway.IsConnected && mGateway.NetworkStable; }
		}

		public bool UserTriggeredDisconnect
		{
			get
			{
				return mGateway != null && mGateway.UserTriggeredDisconnect;
			}
			set
			{
				log.Info("UserTriggeredDisconnect:",value);
				// The value is logged even when there is no gateway; in that case it is dropped
				// and the getter returns false.
				if (mGateway != null)
				{
					mGateway.UserTriggeredDisconnect = value;
				}
			}
		}

		public long TimeOffsetMilli
		{
			get
			{
				// Returns 0 when there is no gateway, so callers that adjust times by this offset
				// use local time unchanged.
				if (mGateway != null)
				{
					return mGateway.TimeOffsetMilli;
				}
				else
				{
					return 0L;
				}
			}
		}

		public long TimeOffsetSeconds
		{
			get
			{
				if (mGateway != null)
				{
					return mGateway.TimeOffsetSeconds;
				}
				else
				{
					return 0L;
				}
			}
		}

		#endregion
		#region Initialization

		public GameServiceProvider()
		{
			// The gateway and all five subscriptions are set up here, so events can arrive as soon
			// as Connect is called.
			mGateway = new GatewayConnection();
			mGateway.OnConnected += OnConnectedEvent;
			mGateway.OnAuthenticated += OnAuthenticatedEvent;
			mGateway.OnPingResponse += OnPingResponseEvent;
			mGateway.OnActionEvent += OnActionEvent;
			mGateway.OnErrorResponse += OnGatewayError;
		}
		#endregion
		#region Destruction
		public override void Dispose()
		{
			if (mGateway != null)
			{
				mGateway.OnConnected -= OnConnectedEvent;
				mGateway.OnAuthenticated -= OnAuthenticatedEvent;
				mGateway.OnPingResponse -= OnPingResponseEvent;
				mGateway.OnActionEvent -= OnActionEvent;
				mGateway.OnErrorResponse -= OnGatewayError;
				// Handlers are removed before the gateway is disposed, so anything the gateway
				// raises while disposing does not reach this provider.
				mGateway.Dispose();
			}
			mGateway = null;
			base.Dispose();
		}

		#endregion
		#region Sending Messages
		#region Helpers
		/// <summary>
		/// A silent version of CanSendOrDie: it reports nothing when the check fails.
		/// </summary>
		private bool CanSend
		{
			get
			{
				return IsConnected && IsAuthenticated;
			}
		}

		/// <summary>
		/// The connection check runs before the authentication check, so a dropped socket is
		/// reported as "Not Connected" even if authentication had also lapsed.
		/// </summary>
		private bool CanSendOrDie()
		{
			if (!IsConnected)
			{
				log.Info("Not Connected");
				Game.Inst.OnCommsDisconnection("GameServiceProvider: Not Connected", "dc");
				return false;
			}
			if (!IsAuthenticated)
			{
				log.Info("Not Authenticated");
				Game.Inst.OnCommsDisconnection("GameServiceProvider: Not Authenticated", "dc");
				return false;
			}
			return true;
		}
		#endregion
		public void Connect(string hostname, string ip, int[] ports)
		{
			// The ip comes before the hostname here, which is the reverse of this method's own
			// parameter order.
			mGateway.ConnectToServer(ip, hostname, ports);
		}

		public void Authenticate(SocialNetwork platform, SocialNetwork socialNetwork, String authType, String authData, String clientIP)
		{
			log.Info("Sending authentication action");
			mGateway.Authenticate(platform, socialNetwork, authType, authData, clientIP);
		}

		public void ClearAllRepeatingMessages()
		{
			if (mGateway == null)
			{
				return;
			}
			mGateway.ClearAllRepeatingMessages();
		}

		public void ClearRepeatingMessage(RepeatingSendHandle handle)
		{
			if (mGateway == null)
			{
				return;
			}
			mGateway.ClearRepeatingMessage(handle);
		}

		public void SendDisconnectToGateway()
		{
			// This uses the silent check, so trying to disconnect when not ready does not itself
			// report a disconnection.
			if (!CanSend) return;

			// This is the only send on the GP_GATEWAY handler; it sends no payload.
			mGateway.SendMessage(ActionHandler.GP_GATEWAY, (int)GPActions.DISCONNECT);
		}

		public void SendBaseMessage(String str)
		{
			if (!CanSendOrDie()) return;

			GPBaseMessage message = new GPBaseMessage();
			message.msg = str;

			mGateway.SendMessageWithPayload(ActionHandler.GP_SERVER, (int)GPActions.BASE_MESSAGE, message);
		}

		public RepeatingSendHandle SendBaseMessageRepeating(String str, float interval)
		{
			// When not ready, returns RepeatingSendHandle.Empty in place of a live handle.
			if (!CanSendOrDie()) return  RepeatingSendHandle.Empty;

			GPBaseMessage message = new GPBaseMessage();
			message.msg = str;

			return mGateway.SendMessageWithPayloadRepeating(interval, ActionHandler.GP_SERVER, (int)GPActions.BASE_MESSAGE, message);
		}

		public void SendSectorMessage(int mapId, String str)
		{
			if (!CanSendOrDie()) return;

			GPSectorMessage message = new GPSectorMessage();
			message.mapId = mapId;
			message.msg = str;

			mGateway.SendMessageWithPayload(ActionHandler.GP_SERVER, (int)GPActions.SECTOR_MESSAGE, message);
		}

		public void SendHydraMessage(string taskType, String str)
		{
			if (!CanSendOrDie()) return;

			GPHydraMessage message = new GPHydraMessage();
			message.msg = str;
			message.taskType = taskType;

			mGateway.SendMessageWithPayload(ActionHandler.GP_SERVER, (int)GPActions.HYDRA_MESSAGE, message);
		}

		public void SendFrameworkMessage(string correlationId, string endPoint, string[] paramData, string data)
		{
			if (!CanSendOrDie()) return;

			GPFrameworkApiMessage message = new GPFrameworkApiMessage();
			message.correlationId = correlationId;
			message.endpointId = endPoint;
			// The params list is cleared and then filled from paramData in order; a null paramData
			// sends no params.
			message.@params.Clear();
			if (paramData != null)
			{
				foreach (string p in paramData)
				{
					message.@params.Add(p);
				}
			}
			// data is set only when it is not null, so a null argument leaves the message's
			// default value.
			if (data != null)
			{
				message.data = data;
			}

			mGateway.SendMessageWithPayload(ActionHandler.GP_SERVER, (int)GPActions.FRAMEWORK_MESSAGE, message);
		}

		public RepeatingSendHandle SendFrameworkMessageRepeating(float interval, string endPoint)
		{
			if (!CanSendOrDie()) return  RepeatingSendHandle.Empty;

			GPFrameworkApiMessage message = new GPFrameworkApiMessage();
			// Repeating framework calls use the fixed correlation id "-1" with no params or data.
			message.correlationId = "-1";
			message.endpointId = endPoint;
			message.@params.Clear();

			return mGateway.SendMessageWithPayloadRepeating(interval, ActionHandler.GP_SERVER, (int)GPActions.FRAMEWORK_MESSAGE, message);
		}

		public bool SendPing()
		{
			if (CanSendOrDie())
			{
				mGateway.PingServer(GameConnection.PingType.KEEPALIVE);
				return true;
			}

			return false;
		}

		public RepeatingSendHandle SendPingRepeating(float interval)
		{
			// This checks only the connection, not authentication, so keep-alive pings can repeat
			// before login. It also reports nothing when disconnected.
			if (IsConnected)
			{
				return mGateway.SendMessageRepeating(interval, ActionHandler.GP_SERVER, (int)GPActions.PING);
			}
			else
			{
				return RepeatingSendHandle.Empty;
			}
		}

		public void LogGenericEvent(string tag, string jsonBlob)
		{
			if (!CanSendOrDie()) return;

			GPLogGenericEventMessage msg = new GPLogGenericEventMessage();
			msg.tag = tag;
			msg.data = jsonBlob;
			mGateway.SendMessageWithPayload(ActionHandler.GP_SERVER, (int)GPActions.LOG_GENERIC_EVENT, msg);
		}
		#endregion
		#region Receiving Messages / Events
		public void Update()
		{
			mGateway.Update();
		}

		#region Connection Events
		private void OnConnectedEvent()
		{
			log.Info("OnConnectedEvent");
			if (OnConnectionChanged != null)
			{
				OnConnectionChanged(true);
			}
		}

		private void OnPingResponseEvent()
		{
			if (OnPingResponse != null)
			{
				OnPingResponse();
			}
		}

		private void OnAuthenticatedEvent(AuthenticationResponse response)
		{
			// OnAuthenticated is raised for every response, but the user id is stored and
			// generic-event logging is enabled only on success.
			if (response.authenticated)
			{
				mUserId = response.playerid;
			}

			if (OnAuthenticated != null)
			{
				OnAuthenticated(response);
			}

			if (response.authenticated && OnEnableGenericEventLog != null)
			{
				OnEnableGenericEventLog();
			}
		}

		private void OnGatewayError(ErrorCodes error, String message)
		{
			// The enum name of the error code is logged remotely. Only GAME_NOT_CONNECTED gets an
			// extra local error; AUTHORIZATION_REQUIRED needs no further action here.
			log.Remote("CRITICAL.GameServicesProvider.onGatewayError", "Error code: ", (Enum.GetName(typeof(ErrorCodes), error)), ", Message: ", message);

			switch (error)
			{
				case ErrorCodes.AUTHORIZATION_REQUIRED:
					break;
				case ErrorCodes.GAME_NOT_CONNECTED:
					log.Error("Not connected to a map");
					break;
			}
		}

		#endregion
		#region Responses from Game Server

		private void OnActionEvent(com.belvora.net.proto.Action response)
		{
			// Responses that come only thru the GP_Server protocol handler, disregard all others.

			if (response.handler == ActionHandler.GP_SERVER)
			{
				// Each payload is decoded only when its event has subscribers, so an unsubscribed
				// response costs no decoding.
				GPActions actionId = (GPActions)response.actionId;
				switch (actionId)
				{
					case GPActions.BASE_RESPONSE:
						if (OnBaseMessage != null)
						{
							GPBaseResponse payload = ProtoBufferUtils.Decode<GPBaseResponse>(mGateway.ProtoBufModel, response.payload);
							OnBaseMessage(payload.msg);
						}
						break;
					case GPActions.SECTOR_RESPONSE:
						if (OnMetaMessage != null)
						{
							GPSectorMessage payload = ProtoBufferUtils.Decode<GPSectorMessage>(mGateway.ProtoBufModel, response.payload);
							OnMetaMessage(payload.msg, payload.mapId);
						}
						break;
					case GPActions.PLAYER_BROADCAST_MESSAGE:
						if (OnBroadcastMessage != null)
						{
							GPPlayerBroadcastMessage payload = ProtoBufferUtils.Decode<GPPlayerBroadcastMessage>(mGateway.ProtoBufModel, response.payload);
							// The first localisation whose lang equals Config's DEFAULT_LANGUAGE
							// wins, and the method returns at once. If there is no such entry, or
							// the list is null, the plain text field is used.
							if (payload.localisation != null)
							{
								for (int i = 0; i < payload.localisation.Count; ++i)
								{
									if (payload.localisation[i].lang == Singleton<Config>.Inst.DEFAULT_LANGUAGE)
									{
										OnBroadcastMessage(payload.localisation[i].text);
										return;
									}
								}
							}

							OnBroadcastMessage(payload.text);
						}
						break;
					case GPActions.HYDRA_RESPONSE:
						if (OnHydraMessage != null)
						{
							GPHydraResponse payload = ProtoBufferUtils.Decode<GPHydraResponse>(mGateway.ProtoBufModel, response.payload);
							OnHydraMessage(payload.msg);
						}
						break;
					case GPActions.FRAMEWORK_RESPONSE:
						if (OnFrameworkMessage != null)
						{
							GPFrameworkApiResponse payload = ProtoBufferUtils.Decode<GPFrameworkApiResponse>(mGateway.ProtoBufModel, response.payload);
							// When the optional data field was not sent, subscribers get null
							// instead of the field's default.
							OnFrameworkMessage(payload.correlationId, payload.success, payload.dataSpecified ? payload.data : null);
						}
						break;
					case GPActions.PING_RESPONSE:
						log.Info("GP_GATEWAY_PONG received");
						break;
					default:
						log.Error("Unhandled GP Action: ", actionId);
						break;
				}
			}
		}

		#endregion
		#endregion
	}
}
