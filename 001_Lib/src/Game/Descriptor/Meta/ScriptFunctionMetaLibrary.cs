namespace Game.Descriptor.Meta
{
	/// <summary>
	/// The script functions for the sector (meta) views, registered with ScriptManager. The first commit defines
	/// none that its code calls, so it offers none yet.
	/// </summary>
	public class ScriptFunctionMetaLibrary
	{
	}
}
