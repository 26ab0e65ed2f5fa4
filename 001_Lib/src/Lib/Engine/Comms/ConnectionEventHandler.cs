namespace Lib.Engine.Comms
{
	/// <summary>
	/// A connection's state change (connected, failed, disconnected, data sent), raised with the
	/// connection that it happened on.
	/// </summary>
	public delegate void ConnectionEventHandler(IConnection sender);
}
