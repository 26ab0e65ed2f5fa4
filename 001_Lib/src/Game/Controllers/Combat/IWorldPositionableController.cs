using Lib.Engine.GameData;

namespace Game.Controllers.Combat
{
	/// <summary>
	/// A battle object placed freely in the world (not on the grid), with its instance data.
	/// </summary>
	public interface IWorldPositionableController
	{
		string Id { get; }
		bool IsDisposed { get; }
		string FullContextStr { get; }
		Context CurrentContext { get; }
	}
}
