namespace Game.Descriptor.Combat
{
	/// <summary>
	/// The script functions for battles, registered with ScriptManager. The first commit defines
	/// none that its code calls, so it offers none yet.
	/// </summary>
	public class ScriptFunctionCombatLibrary
	{
	}
}
