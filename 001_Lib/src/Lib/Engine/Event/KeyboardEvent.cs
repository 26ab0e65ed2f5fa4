namespace Lib.Engine.Event
{
	/// <summary>
	/// A key press or release handed to an IKeyboardEvent.
	/// </summary>
	public class KeyboardEvent
	{
	}
}
