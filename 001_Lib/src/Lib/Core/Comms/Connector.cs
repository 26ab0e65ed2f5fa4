/*
 * Starts an asynchronous socket connect and reports its end at most once through a callback. The
 * end is either the connect completing or an optional timeout firing. Begin marks the connector as
 * started, issues BeginConnect and starts the timer. OnConnect and OnElapsed both lead to Finish,
 * whose atomic compare-exchange lets the first arrival invoke the callback while the other does
 * nothing. The callback gets no success flag, so callers inspect Socket themselves.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Timers;

namespace Lib.Core.Comms
{
    public sealed class Connector : TaldevexObject, IDisposable
    {
        private readonly Socket mSocket;
        private readonly EndPoint mEndPoint;
        private readonly System.Timers.Timer mTimer;
        private readonly Action<Connector> mOnComplete;
        
        /// <summary>
        /// The state goes from 0 to 1 in Begin and from 1 to 2 in Finish. A Finish that runs before
        /// Begin sees 0 and does nothing.
        /// </summary>
        private static readonly int CONNECTOR_STARTED = 1;
        private static readonly int CONNECTOR_FINISHED = 2;
        private static readonly int CONNECTOR_UNINITIALIZED = 0;
        private int connectorState = CONNECTOR_UNINITIALIZED;
        
        public Connector(Socket socket,EndPoint endPoint, int timeoutMillis, Action<Connector> onComplete)
        {
            if (onComplete == null) throw new ArgumentNullException("onComplete");
            if (socket == null) throw new ArgumentNullException("socket");
            mSocket = socket;
            mEndPoint = endPoint;
            mOnComplete = onComplete;
            
            // A timeout of zero or less creates no timer, so only the connect result ends the
            // attempt. AutoReset false makes the timer fire a single time.
            if (timeoutMillis > 0)
            {
                mTimer = new System.Timers.Timer(timeoutMillis);
                mTimer.AutoReset = false;
                mTimer.Elapsed += OnElapsed;
            }
        }
        
        public Socket Socket
        {
            get { return mSocket; }
        }
        
        public void Begin()
        {
            connectorState = CONNECTOR_STARTED;
            mSocket.BeginConnect(mEndPoint, OnConnect, null);
            if (mTimer != null)
            {
                mTimer.Start();
            }
        }
        
        private void OnConnect(IAsyncResult result)
        {
            if (mTimer != null)
            {
                mTimer.Stop();
            }
            try
            {
                // Errors from EndConnect are swallowed, and success or failure is left for the
                // callback to read from the socket.
                mSocket.EndConnect(result);
            }
            catch(SocketException)
            {
                // Failed connection attempt.
            }
            catch(ObjectDisposedException)
            {
                // Socket already closed by the caller, e.g. after a timeout.
            }
            Finish();
        }
        
        private void OnElapsed(object sender, ElapsedEventArgs args)
        {
            Finish();
        }
        
        private void Finish()
        {
            // Ensure cannot be called more than once
            int state = Interlocked.CompareExchange(ref connectorState, CONNECTOR_FINISHED, CONNECTOR_STARTED);
            if (state == CONNECTOR_STARTED)
            {
                // Runs on whichever thread completed the connect or raised the timer event.
                mOnComplete(this);
            }
        }
        
        /// <summary>
        /// Only the timer is disposed here. The socket stays with the caller.
        /// </summary>
        public void Dispose()
        {
            if (mTimer != null)
            {
                mTimer.Dispose();
            }
        }
    }
}
