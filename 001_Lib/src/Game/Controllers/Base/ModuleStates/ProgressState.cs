namespace Game.Controllers.Base.ModuleStates
{
	/// <summary>
	/// The state of a module while something is built in it; the base tells its listeners of it
	/// when a construction starts.
	/// </summary>
	public class ProgressState
	{
	}
}
