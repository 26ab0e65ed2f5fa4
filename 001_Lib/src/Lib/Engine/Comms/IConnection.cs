/*
 * Abstracts a network connection. Callers connect with host name, IP, port and timeout, then send
 * bytes once or on an interval, and learn of connects, failures, disconnects, errors and received
 * data through events.
 */
using System;
namespace Lib.Engine.Comms {
    public interface IConnection {
        event ConnectionEventHandler Connected;
        event ConnectionEventHandler ConnectFailed;
        event ConnectionEventHandler Disconnected;
        event Action<Exception> Errored;

        event ConnectionDataEventHandler DataReceived;
        event ConnectionEventHandler DataSent;

        bool IsConnected { get; }
        bool HasTimedOut { get; }

        void Connect(string hostName, string hostIP, int port, int connectTimeoutMillis);
        void SilentDispose();
        void Dispose();
        void ClearAllRepeating();
        void ClearRepeating(RepeatingSendHandle handle);

        int Send(byte[] buffer, int start, int count);
        /// <summary>
        /// The returned handle is what ClearRepeating takes to stop this one repeat, while
        /// ClearAllRepeating stops them all.
        /// </summary>
        RepeatingSendHandle SendRepeating(byte[] data, float interval);
    }
}
