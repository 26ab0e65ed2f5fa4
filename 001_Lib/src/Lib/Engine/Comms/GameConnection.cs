/*
 * Abstract base that connects a socket to a game server and watches it for silence.
 * ConnectToServer resolves the host name if no IP is given, then tries each port in turn. It
 * builds an encrypted or plain async connection and, once the socket connects, sends a discovery
 * ping. The subclass must call HandlePong on each pong. The first pong raises OnConnected; later
 * pongs raise OnPingResponse. Update must be called every frame: it times the gap since the first
 * unanswered send, sends an investigate ping after a while, and disposes the connection if that
 * ping also goes unanswered.
 */
using System;
using System.IO;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using UnityEngine;

namespace Lib.Engine.Comms
{
	public abstract class GameConnection : Disposable
	{
		public enum PingType
		{
			DISCOVERY,
			INVESTIGATE,
			KEEPALIVE,
		}

		/// <summary>
		/// With the timeout increase, the connect timeout grows in steps of 2000 from 5000 to at
		/// most 5000 + 12000 = 17000 ms.
		/// </summary>
		public const int SOCKET_TIMEOUT_MS = 5000;
		protected const int SOCKET_TIMEOUT_INCREASE_AMOUNT = 2000;
		protected const int MAX_TIMEOUT_VALUE = 12000;
		/// <summary>
		/// Response timeline with no reply after a send: NetworkStable becomes false after 6000 ms,
		/// an investigate ping is sent after 5000 ms, and the connection is disposed 5000 ms after
		/// that ping.
		/// </summary>
		protected const long UNSTABLE_NETWORK_TIMEOUT = 6000; //ms that you can go without any response
		protected const long RESPONSE_TIMEOUT_WARNING = 5000; //ms that you can go without any response - gateway or otherwise
		public const long PING_TIMEOUT = 5000; //ms that it takes for a ping response

		private bool mWarningMessageLogged = false;
		/// <summary>
		/// The elapsed time at which the investigate ping was sent; the ping timeout is measured
		/// from this value.
		/// </summary>
		private long mElapsedTimeWhenInvestigatePingSent = 0;
		protected bool mDiscoveryPingReceived;
		protected bool mIsEncrypted = false;
		/// <summary>
		/// True from the moment a discovery ping is sent until HandlePong sees the first reply or a
		/// new port attempt begins.
		/// </summary>
		protected bool mWaitingForInitialPing = false;
		/// <summary>
		/// Added to SOCKET_TIMEOUT_MS on every connect. It only grows, and only after a connect
		/// attempt times out.
		/// </summary>
		private int mSocketTimeoutIncrease;

		protected IConnection mConnection;
		protected string mHostIP;
		protected string mHostName;
		protected int[] mPorts;
		/// <summary>
		/// Counts port attempts since the last Connect; TryNextPort stops once this exceeds the
		/// number of ports.
		/// </summary>
		private int mNumPortsChecked = 0;

		protected object mThreadLock;

		protected MemoryStream mBuffer;

		public abstract int GetNumBufferedMessages();

		//Abstract functions for game connection types
		protected abstract void HandleRunningOutOfPorts();

		protected abstract void HandleConnectionFailed();

		protected abstract void PingServerInternal();

		#region Debugging Info

		private static Logger log = Log.GetLoggerForClass(typeof(GameConnection));

		/// <summary>
		/// Started by the first send after a reply and stopped by any received data, so it measures
		/// how long the server has been silent.
		/// </summary>
		private SimpleTimer mResponseTimer = new SimpleTimer();
		protected AveragingTimer mAveragePingTimer = new AveragingTimer();

		#endregion

		public event Action OnConnected;
		public event Action OnPingResponse;

		public GameConnection()
		{
			mThreadLock = new System.Object();
			UserTriggeredDisconnect = false;
		}

		protected virtual string ConnectionType
		{
			get { return "[NOT SET]"; }
		}

		public bool NetworkStable
		{
			get;
			set;
		}

		public bool IsConnected
		{
			get { return mConnection != null && mConnection.IsConnected; }
		}

		protected virtual int PortIndex
		{
			get;
			set;
		}

		public virtual bool CurrentPortSuccessful
		{
			get;
			set;
		}

        public bool UserTriggeredDisconnect { get; set; }

		#region Connections

		private int mAttemptingSilentReconnect = 0;
		protected int AttemptingSilentReconnect
		{
			get { return mAttemptingSilentReconnect; }
			set
			{
				log.Trace(ConnectionType, " mAttemptingSilentReconnect from ", mAttemptingSilentReconnect, " to ", value);
				mAttemptingSilentReconnect = value;
			}
		}

		#region Connecting

		protected long mSilentReconnectStartTime = 0;

		public void ConnectToServer(string ip, string hostname, int[] ports)
		{
			mHostIP = ip;
			mHostName = hostname;
			mPorts = ports;

			if (string.IsNullOrEmpty(ip))
			{
				// With no IP given, connecting resumes asynchronously in OnHostNameResolved once
				// the name lookup returns.
				Singleton<Services>.Inst.WebService.ResolveHostName(hostname, Call<string>.Make(OnHostNameResolved));
			}
			else
			{
				Connect();
			}
		}

		//Called index 0 the first time
		protected virtual void Connect()
		{
			log.Info(ConnectionType, " Connect: ", mHostIP);
			if (!CurrentPortSuccessful)
			{
				// If the last port worked, PortIndex is kept so that port is tried again first.
				PortIndex = -1; //-1 + 1 = 0
			}
			mNumPortsChecked = 0;
			TryNextPort();
		}

		#region Connect Phase 1
		private void ConnectToPort()
		{
			mWaitingForInitialPing = false;
			log.Info(ConnectionType, " PortIndex: ", PortIndex + 1, " out of ", mPorts.Length, " NumPortsChecked = ", mNumPortsChecked);
			log.Info(ConnectionType, " ConnectToPort: ", mHostIP, ":", mPorts[PortIndex]);

			// Any previous connection is torn down first, so at most one socket has these handlers
			// attached.
			DisposeConnection();

			if (mIsEncrypted)
			{
				mConnection = new ConnectionAsyncEncrypted();
			}
			else
			{
				mConnection = new ConnectionAsync();
			}
			mConnection.DataReceived += OnDataReceived;
			mConnection.DataSent += OnDataSent;
			mConnection.Connected += OnConnect;
			mConnection.ConnectFailed += OnConnectFailed;
			mConnection.Errored += OnConnectionError;
			mConnection.Disconnected += OnDisconnect;

			try
			{
				mConnection.Connect(mHostName, mHostIP, mPorts[PortIndex], SOCKET_TIMEOUT_MS + mSocketTimeoutIncrease); //Timeout on connect
			}
			catch (Exception e)
			{
				log.Error(ConnectionType, " Socket Connect Error: " + e);
				// A synchronous connect exception moves straight to the next port, in the same way
				// as an asynchronous failure.
				TryNextPort();
			}
		}

		/// <summary>
		/// Returns false when every port has been tried once. HandleRunningOutOfPorts is then
		/// called here.
		/// </summary>
		protected bool TryNextPort()
		{
			if (CurrentPortSuccessful)
			{
				// Reusing a successful port does not count against mNumPortsChecked, so that port
				// can be tried twice in one round.
				CurrentPortSuccessful = false;
				log.Info(ConnectionType, " Current port successful. Using current portIndex: ", PortIndex);
			}
			else
			{
				PortIndex++;
				// Example with 3 ports after Connect sets PortIndex to -1: the tries go to indexes
				// 0, 1 and 2 with counts 1, 2 and 3. The fourth failure wraps to index 0 with
				// count 4, which exceeds 3, so the ports are exhausted.
				PortIndex = PortIndex % mPorts.Length;
				mNumPortsChecked++;
			}
			if (mNumPortsChecked <= mPorts.Length)
			{
				ConnectToPort();
				return true;
			}
			log.Error(ConnectionType, " Ran out of ports to connect to server: ", StringUtil.IntArrayToString(mPorts));
			// When called from OnConnectFailed, a false return also leads to
			// HandleConnectionFailed, so both handlers run.
			HandleRunningOutOfPorts();
			return false;
		}
		#endregion

		#region Connect Phase 2

		private void OnHostNameResolved(string ip)
		{
			if (string.IsNullOrEmpty(ip))
			{
				log.Error(ConnectionType, " OnHostNameResolved. Failed to resolve");
				HandleConnectionFailed();
				return;
			}

			log.Info(ConnectionType, " OnHostNameResolved: ", ip);
			mHostIP = ip;

			Connect();
		}

		#endregion
		public void ForceDispose()
		{
			log.Trace(ConnectionType, " ForceDispose\n", Environment.StackTrace);
			if (mConnection != null)
			{
				mConnection.Dispose();
			}
		}

		//Use this for Time Outs, or when you get a 'hung' communication type event that you want to retry on
		protected void Reconnect()
		{
			DisposeConnection();
			TryNextPort();
		}

		protected virtual void DisposeConnection()
		{
			if (mConnection != null)
			{
				mConnection.SilentDispose();
				mConnection.DataReceived -= OnDataReceived;
				mConnection.Connected -= OnConnect;
				mConnection.ConnectFailed -= OnConnectFailed;
				mConnection.Errored -= OnConnectionError;
				mConnection.Disconnected -= OnDisconnect;
				mConnection = null;
			}
		}

		public override void Dispose()
		{
			base.Dispose();

			if (mBuffer != null)
			{
				mBuffer.Dispose();
				mBuffer = null;
			}
	
			// Subscribers are cleared before the connection is torn down, so no OnConnected or
			// OnPingResponse fires during disposal.
			OnConnected = null;
			OnPingResponse = null;

			DisposeConnection();
			// With this base DisposeConnection, mConnection is already null here, so the else
			// branch calls OnDisconnect(null).
			if (mConnection != null)
			{
				mConnection.DataReceived -= OnDataReceived;
				mConnection.Connected -= OnConnect;
				mConnection.ConnectFailed -= OnConnectFailed;
				mConnection.Errored -= OnConnectionError;
				mConnection.Dispose();
				mConnection.Disconnected -= OnDisconnect;
				mConnection = null;
			}
			else
			{
				OnDisconnect(null);
			}
		}
		#endregion
		#endregion
		#region PingPong

		public virtual void Update()
		{
			CheckResponseTimers();
		}

		protected void HandlePong()
		{
			// The first pong after a discovery ping counts as connection success: silent-reconnect
			// state is reset and OnConnected is raised in place of OnPingResponse.
			if (mWaitingForInitialPing)
			{
				mWaitingForInitialPing = false;
				mDiscoveryPingReceived = true;
				if (PortIndex > 0)
				{
					log.Info(ConnectionType, " Connected to PortIndex ", PortIndex);
				}
				log.Info(ConnectionType, " Connection Successful");
				AttemptingSilentReconnect = 0;
				mSilentReconnectStartTime = 0;
				if (OnConnected != null)
				{
					OnConnected();
				}
				else
				{
					log.Warn(ConnectionType, " No Connected callback");
				}
			}
			else
			{
				if (OnPingResponse != null)
				{
					OnPingResponse();
				}
			}

			// Stopping here pairs with the Start in PingServer, so the average covers the time
			// from send to pong for every ping type.
			mAveragePingTimer.Stop();
			log.Trace(ConnectionType, " Received Pong. Average time: ", mAveragePingTimer.GetAverage());
		}
		#endregion
		#region Current Ping Status

		private void CheckResponseTimers() //Called every frame via update. Keep this thing super quick
		{
			if (!mResponseTimer.IsRunning)
			{
				return; //No timers to manage
			}

			long elapsed = mResponseTimer.GetRunningTime();
			// While waiting for the first pong, only the discovery timeout applies; the stability
			// and investigate checks are skipped.
			if (mWaitingForInitialPing)
			{
				if (elapsed > PING_TIMEOUT)
				{
					log.Warn(ConnectionType, " Initial Ping Timed Out. Elapsed: ", elapsed);
					OnFirstPingTimedOut();
				}
				return;
			}
			

			if (elapsed > UNSTABLE_NETWORK_TIMEOUT)
			{
				NetworkStable = false;
			}

			if (!mWarningMessageLogged)
			{
				if (elapsed > RESPONSE_TIMEOUT_WARNING)
				{
					mWarningMessageLogged = true;
					log.Info(ConnectionType, " Connection Warning at elapsed: ", elapsed);
					PingServer(PingType.INVESTIGATE);
					mElapsedTimeWhenInvestigatePingSent = elapsed;
				}
			}
			else
			{
				// Example: if the investigate ping went out at 5016 ms of silence, the connection
				// is dropped once the silence passes 10016 ms.
				long pingDeathTime = mElapsedTimeWhenInvestigatePingSent + PING_TIMEOUT;
				if (elapsed > pingDeathTime)
				{
					log.Warn(ConnectionType, " Investigate Ping sent with no response. Elapsed: ", elapsed);
					OnPingTimedOut();
				}
			}
		}
		#endregion
		#region Outgoing Messages
		public void PingServer(PingType pingType)
		{
			if (pingType == PingType.DISCOVERY)
			{
				log.Info(ConnectionType, " PingServer - Initial Discovery Test");
				mWaitingForInitialPing = true;
				// A discovery ping also marks one loading-screen item as finished.
				Game.Game.Inst.LoadingScreen.ItemFinishedLoading(1f);
			}
			else if (pingType == PingType.INVESTIGATE)
			{
				log.Info(ConnectionType, " PingServer - Investigate");
			}
			else if (pingType == PingType.KEEPALIVE)
			{
				log.Info(ConnectionType, " PingServer - KeepAlive");
			}

			mAveragePingTimer.Start();

			PingServerInternal();
		}

		#endregion
		#region Response Events
		private void OnPingTimedOut()
		{
			log.Warn(ConnectionType, " Ping timed out. More than ", PING_TIMEOUT, " millis have elapsed");
			// Disposing raises no connection-lost event here; it removes subscribers and ends the
			// connection.
			Dispose(); //Game Connection will trigger the game connection event on unstable/connection failure
		}

		private void OnFirstPingTimedOut()
		{
			// Once a port has worked, a slow first pong does not cause a move to another port.
			if (CurrentPortSuccessful) return; //We have already successfully connected, so don't perform this again
			log.Warn(ConnectionType, " Initial Gateway Ping has timed out. Timeout: ", PING_TIMEOUT, " millis");
			Reconnect();
		}

		#endregion
		#region Event Delegates

		//Called after any message is sent out. Any async connections should do a receive after
		protected virtual void OnDataSent(IConnection sender)
		{
			// The timer starts only if it is not already running, so repeated sends do not reset
			// the silence measurement.
			if (!mResponseTimer.IsRunning)
			{
				mResponseTimer.Start();
			}
		}

		//Called after a message is recieved.
		protected virtual void OnDataReceived(IConnection sender, MemoryStream data)
		{
			mResponseTimer.Stop();
			NetworkStable = true;
			// Any received data clears the warning state, so a later silence can trigger a fresh
			// investigate ping.
			mWarningMessageLogged = false;
		}

		protected virtual void OnConnect(IConnection sender)
		{
			log.Info(ConnectionType, " OnConnect");
			PingServer(GameConnection.PingType.DISCOVERY);
		}

		protected virtual void OnConnectFailed(IConnection sender)
		{
			log.Info(ConnectionType, " OnConnectFailed");
			if (sender.HasTimedOut)
			{
				// Only connect attempts that time out extend the timeout; refused or failed
				// connects leave it unchanged.
				mSocketTimeoutIncrease = Mathf.Min(mSocketTimeoutIncrease + SOCKET_TIMEOUT_INCREASE_AMOUNT, MAX_TIMEOUT_VALUE);
			}
			if (!TryNextPort())
			{
				HandleConnectionFailed();
			}
		}

		protected virtual void OnConnectionError(Exception obj)
		{
			// Do nothing
		}

		protected virtual void OnDisconnect(IConnection sender)
		{
			// A disconnect is logged, locally and remotely, only when it was not triggered by the
			// user.
			if (!UserTriggeredDisconnect)
			{
				log.Info(ConnectionType, " User Disconnected. Average Ping Time: ", mAveragePingTimer.GetAverage());
				log.Remote("INFO.GameConnection.OnDisconnect", ConnectionType, " User Disconnected");
			}
		}
		#endregion
	}
}
