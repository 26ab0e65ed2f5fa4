namespace Game.Script
{
	/// <summary>
	/// The script functions for every view (registered as global), registered with ScriptManager. The first commit defines
	/// none that its code calls, so it offers none yet.
	/// </summary>
	public class ScriptFunctionCommonLibrary
	{
	}
}
