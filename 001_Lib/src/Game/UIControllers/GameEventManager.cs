using Game.Utils;
using Lib.Core.Logging;
using Lib.Core.Utils;

namespace Game.UIControllers
{
	/// <summary>
	/// Opens the game's dialogs on request. The dialogs themselves are not in the build yet, so a
	/// request is logged.
	/// </summary>
	public class GameEventManager : Singleton<GameEventManager>
	{
		private static Logger log = Log.GetLoggerForClass(typeof(GameEventManager));

		/// <summary>
		/// Opens the player settings dialog on the named tab.
		/// </summary>
		public void SpawnPlayerSettings(string tab)
		{
			log.Info("SpawnPlayerSettings: ", tab);
		}

		/// <summary>
		/// Queues a popup with the given id, title, body and buttons (all texts go through the data
		/// store's Process when shown).
		/// </summary>
		public void AddPopupDialog(string id, string title, string body, GenericPopupDialogController.ButtonSetup[] buttons)
		{
			log.Info("AddPopupDialog: ", id, " ", title, " ", body, " buttons: ", buttons.Length);
		}
	}
}
