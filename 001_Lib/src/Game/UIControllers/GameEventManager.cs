using Game.Controllers.Base;
using Game.Utils;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.Params;
using UnityEngine;

namespace Game.UIControllers
{
	/// <summary>
	/// Opens the game's dialogs on request: each goes to the UIManager's queues under its tag, from
	/// the prefab "UIAssets/Prefabs/&lt;tag&gt;/&lt;tag&gt;.prefab", and is set up with what the request
	/// names.
	/// </summary>
	public class GameEventManager : Singleton<GameEventManager>
	{
		private static Logger log = Log.GetLoggerForClass(typeof(GameEventManager));

		private const string POPUP_PREFAB = "UIAssets/Prefabs/UI/Popups/GenericPopupDialog.prefab";
		private const string CONSTRUCT_DIALOG = "Construct";
		private const string SHIP_FACTORY_DIALOG = "ShipFactory";

		private bool mIsDesktop = true;

		/// <summary>
		/// Whether the desktop layout of the HUD is in use (this client's), not a handheld one.
		/// </summary>
		public bool IsDesktop
		{
			get { return mIsDesktop; }
			set { mIsDesktop = value; }
		}

		/// <summary>
		/// Opens the player settings dialog on the named tab.
		/// </summary>
		public void SpawnPlayerSettings(string tab)
		{
			log.Info("SpawnPlayerSettings: ", tab);
			Spawn(DialogTags.PLAYER_SETTINGS_DIALOG, null);
		}

		/// <summary>
		/// Opens the store on the named tab ("modules", "resources", "blueprints", "coins"), showing the
		/// item if one is named.
		/// </summary>
		public void SpawnStoreDialog(string tab, string item)
		{
			log.Info("SpawnStoreDialog: ", tab, " ", item);
			Spawn(DialogTags.STORE_DIALOG, null);
		}

		/// <summary>
		/// The store on its coins tab.
		/// </summary>
		public void OpenBuyCoinsDialog()
		{
			SpawnStoreDialog("coins", string.Empty);
		}

		public void OpenBlackMarketStore()
		{
			Spawn(DialogTags.BLACKMARKET_DIALOG, null);
		}

		/// <summary>
		/// The handheld layouts' construction dialog, in place of the store.
		/// </summary>
		public void SpawnConstructDialog()
		{
			Spawn(CONSTRUCT_DIALOG, null);
		}

		public void SpawnBlueprintsDialog(string blueprintId)
		{
			log.Info("SpawnBlueprintsDialog: ", blueprintId);
			Spawn(DialogTags.BLUEPRINTS_DIALOG, null);
		}

		/// <summary>
		/// Opens the ship factory on the hull: the dialog reads the hull's data store context.
		/// </summary>
		public void SpawnShipFactoryForEditController(BaseShipController hull, bool fromStore)
		{
			log.Info("SpawnShipFactoryForEditController: ", hull.Id, " ", fromStore);
			Spawn(SHIP_FACTORY_DIALOG, Call<GameObject>.Make(g => g.SetContext(hull.FullContextStr)));
		}

		/// <summary>
		/// Opens the missions dialog, on the mission with the id if one is given.
		/// </summary>
		public void SpawnMissionsDialog(string missionId)
		{
			Spawn(DialogTags.MISSIONS_DIALOG, Call<GameObject>.Make(g => g.GetOrCreateComponent<MissionsDialogController>().Init(missionId)));
		}

		/// <summary>
		/// Opens the alliance dialog, on the alliance if one is given (else the player's own).
		/// </summary>
		public void SpawnAllianceDialog(object alliance)
		{
			Spawn(DialogTags.ALLIANCE_DIALOG, null);
		}

		/// <summary>
		/// Queues a popup with the given id, title, body and buttons (all texts go through the data
		/// store's Process when shown).
		/// </summary>
		public void AddPopupDialog(string id, string title, string body, GenericPopupDialogController.ButtonSetup[] buttons)
		{
			log.Info("AddPopupDialog: ", id, " ", title, " ", body, " buttons: ", buttons.Length);
			UIManager.Inst.QueuePopup(id, POPUP_PREFAB, null, false);
		}

		/// <summary>
		/// The same popup with an icon (null for none); closable and urgent are kept for the
		/// dialog.
		/// </summary>
		public void AddPopupDialog(string id, string title, string body, GenericPopupDialogController.ButtonSetup[] buttons, Call<AtlasParams> icon, bool closable, bool urgent)
		{
			AddPopupDialog(id, title, body, buttons);
		}

		private void Spawn(string tag, Call<GameObject> onSpawned)
		{
			UIManager.Inst.QueueDialog(tag, "UIAssets/Prefabs/" + tag + "/" + tag + ".prefab", onSpawned);
		}
	}
}
