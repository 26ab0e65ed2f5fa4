namespace Lib.Engine.GameData
{
	/// <summary>
	/// Sets up the game's input bindings at start. The first commit binds nothing through it, so
	/// there is nothing to set up.
	/// </summary>
	public static class GameInputMap
	{
		public static void Init()
		{
		}
	}
}
