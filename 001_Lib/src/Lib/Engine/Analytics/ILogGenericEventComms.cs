namespace Lib.Engine.Analytics
{
	/// <summary>
	/// A link that can carry generic analytics events (a tag and a JSON blob) to the server.
	/// </summary>
	public interface ILogGenericEventComms
	{
		bool CanLogGenericEvent { get; }

		void LogGenericEvent(string tag, string jsonBlob);
	}
}
