namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// Marks a display that the in-game descriptor editor can list.
	/// </summary>
	public interface IUEditRegisterable
	{
	}
}
