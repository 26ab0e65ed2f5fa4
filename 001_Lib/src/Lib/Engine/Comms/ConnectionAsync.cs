/*
 * Connect builds a Connector whose completion lands in OnConnectorFinished. Of Connect and that
 * callback, whichever comes second under mConnectLock disposes the Connector. On success the
 * socket's stream is opened through OpenStream, a background thread starts reading, and Connected
 * is raised. Writes from callers and from repeating-send timers share mSendLock. Close runs its
 * cleanup once, guarded by mDisposed. The reader calls Dispose when the stream ends or throws,
 * unless a close already happened.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lib.Core.Comms;
using Lib.Core.Logging;

namespace Lib.Engine.Comms
{
	/// <summary>
	/// A TCP link to one server port: connects through a Connector with a timeout, then reads on a
	/// thread of its own and hands each read to DataReceived as it came. Events are raised on the
	/// socket's threads. SilentDispose closes without raising Disconnected.
	/// </summary>
	public class ConnectionAsync : IConnection
	{
		private static Logger log = Log.GetLoggerForClass(typeof(ConnectionAsync));

		public event ConnectionEventHandler Connected;
		public event ConnectionEventHandler ConnectFailed;
		public event ConnectionEventHandler Disconnected;
		public event Action<Exception> Errored;
		public event ConnectionDataEventHandler DataReceived;
		public event ConnectionEventHandler DataSent;

		private Socket mSocket;
		private Stream mStream;
		private Connector mConnector;
		private readonly Stopwatch mConnectWatch = new Stopwatch();
		private readonly object mSendLock = new object();
		private readonly object mConnectLock = new object();
		private bool mConnectBegun;
		private bool mConnectFinished;
		private readonly List<RepeatingSendHandle> mRepeating = new List<RepeatingSendHandle>();
		/// <summary>
		/// Volatile because the reader thread and the timer threads check it while another thread
		/// may be closing the link.
		/// </summary>
		private volatile bool mDisposed;
		private bool mTimedOut;

		public bool IsConnected
		{
			// mStream is set only after the connect and OpenStream both succeed, and it is checked
			// before mSocket is used.
			get { return !mDisposed && mStream != null && mSocket.Connected; }
		}

		public bool HasTimedOut
		{
			get { return mTimedOut; }
		}

		public void Connect(string hostName, string hostIP, int port, int connectTimeoutMillis)
		{
			mSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			mConnectWatch.Start();
			mConnector = new Connector(mSocket, new IPEndPoint(IPAddress.Parse(hostIP), port), connectTimeoutMillis,
				delegate(Connector c) { OnConnectorFinished(hostName, connectTimeoutMillis); });
			// A connect that ends at once reports inside Begin; the Connector is disposed only
			// once Begin has returned.
			lock (mConnectLock)
			{
				mConnector.Begin();
				mConnectBegun = true;
				if (mConnectFinished)
				{
					mConnector.Dispose();
				}
			}
		}

		/// <summary>
		/// Wraps the connected socket's stream; the encrypted connection puts TLS around it here.
		/// </summary>
		protected virtual Stream OpenStream(NetworkStream stream, string hostName)
		{
			return stream;
		}

		private void OnConnectorFinished(string hostName, int connectTimeoutMillis)
		{
			lock (mConnectLock)
			{
				mConnectFinished = true;
				if (mConnectBegun)
				{
					mConnector.Dispose();
				}
			}
			// A link closed while still connecting stops here, once the Connector is let go, and
			// raises no event.
			if (mDisposed)
			{
				return;
			}
			if (!mSocket.Connected)
			{
				// The Connector reports a refused connect and a timeout alike; only the elapsed
				// time tells them apart.
				mTimedOut = connectTimeoutMillis > 0 && mConnectWatch.ElapsedMilliseconds >= connectTimeoutMillis;
				log.Info("Connect failed. Timed out: ", mTimedOut);
				mSocket.Close();
				Raise(ConnectFailed);
				return;
			}
			try
			{
				// The NetworkStream owns the socket, so disposing the stream also closes it; if
				// OpenStream throws, Errored is raised before ConnectFailed.
				mStream = OpenStream(new NetworkStream(mSocket, true), hostName);
			}
			catch (Exception e)
			{
				log.Error("Could not open the stream to ", hostName, ": ", e.Message);
				mSocket.Close();
				RaiseError(e);
				Raise(ConnectFailed);
				return;
			}
			// The reader starts before Connected is raised, so DataReceived may run before the
			// Connected handlers do.
			Thread reader = new Thread(ReadLoop);
			reader.IsBackground = true;
			reader.Start();
			Raise(Connected);
		}

		private void ReadLoop()
		{
			byte[] buffer = new byte[8192];
			try
			{
				int read;
				while ((read = mStream.Read(buffer, 0, buffer.Length)) > 0)
				{
					// The read buffer is reused by the next Read, so each handler gets its own
					// copy of the bytes.
					byte[] data = new byte[read];
					Buffer.BlockCopy(buffer, 0, data, 0, read);
					ConnectionDataEventHandler handler = DataReceived;
					if (handler != null && !mDisposed)
					{
						handler(this, new MemoryStream(data));
					}
				}
			}
			catch (Exception e)
			{
				if (!mDisposed)
				{
					log.Warn("Read failed: ", e.Message);
					RaiseError(e);
				}
			}
			// A Read of 0 means the peer closed the link; this path then raises Disconnected,
			// unless a close already ran.
			if (!mDisposed)
			{
				Dispose();
			}
		}

		public int Send(byte[] buffer, int start, int count)
		{
			try
			{
				lock (mSendLock)
				{
					// The lock keeps one sender's bytes from interleaving with a timer's repeat on
					// the same stream.
					mStream.Write(buffer, start, count);
					mStream.Flush();
				}
			}
			catch (Exception e)
			{
				log.Warn("Send failed: ", e.Message);
				RaiseError(e);
				return 0;
			}
			Raise(DataSent);
			return count;
		}

		public RepeatingSendHandle SendRepeating(byte[] data, float interval)
		{
			RepeatingSendHandle handle = new RepeatingSendHandle(delegate
				{
					// The timer keeps firing after a disconnect until it is cleared; this check
					// skips the send meanwhile.
					if (IsConnected)
					{
						Send(data, 0, data.Length);
					}
				}, interval);
			lock (mRepeating)
			{
				mRepeating.Add(handle);
			}
			return handle;
		}

		public void ClearRepeating(RepeatingSendHandle handle)
		{
			handle.Stop();
			lock (mRepeating)
			{
				mRepeating.Remove(handle);
			}
		}

		public void ClearAllRepeating()
		{
			lock (mRepeating)
			{
				foreach (RepeatingSendHandle handle in mRepeating)
				{
					handle.Stop();
				}
				mRepeating.Clear();
			}
		}

		public void SilentDispose()
		{
			Close();
		}

		/// <summary>
		/// Closes the link and raises Disconnected, once.
		/// </summary>
		public void Dispose()
		{
			if (Close())
			{
				Raise(Disconnected);
			}
		}

		private bool Close()
		{
			if (mDisposed)
			{
				return false;
			}
			// Set before the stream is closed, so the reader's exception from that close is not
			// reported and its own Dispose call returns early.
			mDisposed = true;
			ClearAllRepeating();
			if (mStream != null)
			{
				mStream.Dispose();
			}
			if (mSocket != null)
			{
				mSocket.Close();
			}
			return true;
		}

		private void Raise(ConnectionEventHandler handler)
		{
			if (handler != null)
			{
				handler(this);
			}
		}

		private void RaiseError(Exception e)
		{
			// Copied to a local so that a handler removed on another thread between the check and
			// the call cannot leave a null delegate to invoke.
			Action<Exception> handler = Errored;
			if (handler != null)
			{
				handler(e);
			}
		}
	}
}
