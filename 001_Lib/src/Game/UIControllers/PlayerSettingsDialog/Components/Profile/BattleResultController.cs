namespace Game.UIControllers.PlayerSettingsDialog.Components.Profile
{
	/// <summary>
	/// The summary of one battle of the player's: the opponent's id and name.
	/// </summary>
	public class BattleResultController
	{
		public string OpponentId { get; private set; }
		public string OpponentName { get; private set; }

		public BattleResultController(string opponentId, string opponentName)
		{
			OpponentId = opponentId;
			OpponentName = opponentName;
		}
	}
}
