/*
 * Checks Connector, which connects a socket to an endpoint within a timeout and reports completion
 * through a callback. The helper counts the reports, then keeps the connector alive until the
 * timeout has passed, so that a report arriving late would also be counted.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Lib.Core.Comms;
using Xunit;

public class LibConnectorTests
{
	static int Connect(IPEndPoint endPoint, int timeoutMillis, out Socket socket)
	{
		int reports = 0;
		ManualResetEventSlim done = new ManualResetEventSlim();
		socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		// The count is incremented with Interlocked because the callback may run on a thread other
		// than the test's. The connector is disposed only after the extra wait.
		using (Connector connector = new Connector(socket, endPoint, timeoutMillis, c => { Interlocked.Increment(ref reports); done.Set(); }))
		{
			connector.Begin();
			Assert.True(done.Wait(5000));
			// Past the timeout: a late timer must not report a second time.
			Thread.Sleep(timeoutMillis + 200);
		}
		return reports;
	}

	[Fact]
	public void ConnectorConnectsToAListeningSocket()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		try
		{
			Socket socket;
			int reports = Connect((IPEndPoint)listener.LocalEndpoint, 100, out socket);

			Assert.Equal(1, reports);
			Assert.True(socket.Connected);
			socket.Close();
		}
		finally
		{
			listener.Stop();
		}
	}

	[Fact]
	public void ConnectorReportsARefusedConnectionOnce()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		IPEndPoint closed = (IPEndPoint)listener.LocalEndpoint;
		// Stopping the listener leaves a loopback port with nothing accepting on it, so the
		// connect there is refused.
		listener.Stop();

		Socket socket;
		int reports = Connect(closed, 100, out socket);

		Assert.Equal(1, reports);
		Assert.False(socket.Connected);
		socket.Close();
	}

	[Fact]
	public void ConnectorNeedsACompletionCallback()
	{
		Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

		ArgumentNullException e = Assert.Throws<ArgumentNullException>(() => new Connector(socket, new IPEndPoint(IPAddress.Loopback, 1), 100, null));

		// The parameter name is checked as well, so the test ties the error to the callback
		// argument itself.
		Assert.Equal("onComplete", e.ParamName);
		socket.Close();
	}
}
