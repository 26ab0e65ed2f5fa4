namespace Lib.Engine.Script
{
	/// <summary>
	/// A component told, when its object is queued to be disposed later, to let go at once.
	/// </summary>
	public interface IReceivesDelayedDisposeEnqueue
	{
		void OnDelayedDisposeEnqueue();
	}
}
