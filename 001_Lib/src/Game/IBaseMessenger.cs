namespace Game
{
	/// <summary>
	/// Takes each base server line, split into its comma-separated tokens.
	/// </summary>
	public interface IBaseMessenger
	{
		void DispatchBase(string[] tokens);
	}
}
