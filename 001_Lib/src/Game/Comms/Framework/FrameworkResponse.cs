namespace Game.Comms.Framework
{
	/// <summary>
	/// The framework's answer to one call: whether it succeeded, and its data (null when the
	/// answer carried none).
	/// </summary>
	public class FrameworkResponse
	{
		public bool Successful { get; set; }
		public string Data { get; set; }
	}
}
