namespace Game
{
	/// <summary>
	/// A base module's controller; IsPlacement marks one being placed and not yet built.
	/// </summary>
	public interface IModuleController
	{
		bool IsPlacement { get; }
	}
}
