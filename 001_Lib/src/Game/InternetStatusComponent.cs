namespace Game
{
	/// <summary>
	/// The connection warning shown to the player; CombatIssue is raised while the combat server's
	/// states have stopped coming.
	/// </summary>
	public static class InternetStatusComponent
	{
		public static bool CombatIssue { get; set; }
	}
}
