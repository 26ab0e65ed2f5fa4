using System.IO;

namespace Lib.Engine.Comms
{
	/// <summary>
	/// Bytes read from a connection, as they came off the socket: a message may arrive in parts or
	/// several at once.
	/// </summary>
	public delegate void ConnectionDataEventHandler(IConnection sender, MemoryStream data);
}
