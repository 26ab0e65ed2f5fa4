namespace Lib.Engine.GameData
{
	/// <summary>
	/// Registers the game's named expressions with ExpressionManager at start. The first commit
	/// names none (nothing looks one up), so none are registered.
	/// </summary>
	public static class ExpressionRegistration
	{
		public static void RegisterExpressions()
		{
		}
	}
}
