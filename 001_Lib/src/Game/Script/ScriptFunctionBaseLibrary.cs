namespace Game.Script
{
	/// <summary>
	/// The script functions for the player's base, registered with ScriptManager. The first commit defines
	/// none that its code calls, so it offers none yet.
	/// </summary>
	public class ScriptFunctionBaseLibrary
	{
	}
}
