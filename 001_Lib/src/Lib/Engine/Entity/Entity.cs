using Lib.Core.Process;

namespace Lib.Engine.Entity
{
	/// <summary>
	/// Base of the game's entities (objects placed in the world), made by EntityManager from the
	/// class name in their params.
	/// </summary>
	public class Entity : Disposable
	{
	}
}
