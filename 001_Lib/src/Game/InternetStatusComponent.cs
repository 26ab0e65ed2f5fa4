namespace Game
{
	/// <summary>
	/// The connection warning shown to the player; CombatIssue is raised while the combat server's
	/// states have stopped coming.
	/// </summary>
	public static class InternetStatusComponent
	{
		public static bool CombatIssue { get; set; }

		/// <summary>
		/// Raised while the gateway's link is connected but not stable.
		/// </summary>
		public static bool GatewayIssue { get; set; }

		/// <summary>
		/// A reload starts with no warning.
		/// </summary>
		public static void Reset()
		{
			CombatIssue = false;
			GatewayIssue = false;
		}
	}
}
