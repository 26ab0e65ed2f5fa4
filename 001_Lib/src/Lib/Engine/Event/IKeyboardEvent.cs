namespace Lib.Engine.Event
{
	/// <summary>
	/// An input receiver that also takes key presses.
	/// </summary>
	public interface IKeyboardEvent : IEvent
	{
		bool OnKeyDown(KeyboardEvent k);
		bool OnKeyUp(KeyboardEvent k);
	}
}
