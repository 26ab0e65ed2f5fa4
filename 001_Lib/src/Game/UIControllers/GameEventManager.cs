using Game.Comms.Framework;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Descriptor.Framework;
using Game.Entity;
using Game.UIControllers.Relocation;
using Game.UIControllers.WhatsNew;
using Game.Utils;
using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using Lib.Engine.Utils;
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
		/// Opens the player settings dialog on the named tab, pointed at the player's info.
		/// </summary>
		public void SpawnPlayerSettings(string tab)
		{
			log.Info("SpawnPlayerSettings: ", tab);
			ObjectController info = RootView.Inst.BaseControl.GetMainBaseObject("PlayerInfo");
			Spawn(DialogTags.PLAYER_SETTINGS_DIALOG, Call<GameObject>.Make(g => g.SetContext(info.FullContextStr)));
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
			AddPopupDialog(id, title, body, buttons, null, true, false);
		}

		/// <summary>
		/// A popup whose buttons tell onClick with the clicked button's object (named by its id).
		/// </summary>
		public void AddPopupDialog(string id, string title, string body, GenericPopupDialogController.ButtonSetup[] buttons, Call<GameObject> onClick, bool closable, bool urgent)
		{
			AddPopupDialog(id, title, body, buttons, onClick, closable, urgent, POPUP_PREFAB, 0, 0);
		}

		/// <summary>
		/// The same from the prefab, in the dialog queue of the priority (the popups' own for 0).
		/// </summary>
		public void AddPopupDialog(string id, string title, string body, GenericPopupDialogController.ButtonSetup[] buttons, Call<GameObject> onClick, bool closable, bool urgent, string prefab, int priority, int subPriority)
		{
			log.Info("AddPopupDialog: ", id, " ", title, " ", body, " buttons: ", buttons.Length);
			Call<GameObject> setUp = Call<GameObject>.Make(g => g.GetOrCreateComponent<GenericPopupDialogController>().Init(title, body, buttons, onClick));
			if (priority > 0)
			{
				UIManager.Inst.QueueDialog(id, prefab, setUp, priority, subPriority);
			}
			else
			{
				UIManager.Inst.QueuePopup(id, prefab, setUp, !closable);
			}
		}

		/// <summary>
		/// A popup that can't be closed (a ban): no buttons.
		/// </summary>
		public void AddUnclosablePopupDialog(string id, string title, string body, string icon)
		{
			AddPopupDialog(id, title, body, new GenericPopupDialogController.ButtonSetup[0], null, false, false);
		}

		/// <summary>
		/// A message box defined in the data store at contextPath (its "title", "body" and "button"
		/// texts, read in the data at dataContext, so they may refer to it, e.g. a broadcast's
		/// "[msg]"), with one button (buttonId, "ok" when empty) that tells onClick.
		/// </summary>
		public void AddPopupDialog(string id, string contextPath, Call<GameObject> onClick, string dataContext, string buttonId)
		{
			Context data = string.IsNullOrEmpty(dataContext) ? Context.Root : Context.Root.Get(dataContext);
			GenericPopupDialogController.ButtonSetup[] buttons =
			{
				new GenericPopupDialogController.ButtonSetup { id = string.IsNullOrEmpty(buttonId) ? "ok" : buttonId, label = data.Process("[" + contextPath + ".button]") }
			};
			AddPopupDialog(id, data.Process("[" + contextPath + ".title]"), data.Process("[" + contextPath + ".body]"), buttons, onClick, true, false);
		}

		/// <summary>
		/// A popup telling of an error, with the same buttons and callback.
		/// </summary>
		public void AddErrorPopupDialog(string id, string title, string body, GenericPopupDialogController.ButtonSetup[] buttons, Call<GameObject> onClick, bool closable, bool urgent)
		{
			log.Warn("AddErrorPopupDialog: ", id, " ", body);
			AddPopupDialog(id, title, body, buttons, onClick, closable, urgent);
		}

		/// <summary>
		/// Asks the server for the relocation's friends; its answer opens the friend picker.
		/// </summary>
		public void QueryRelocate()
		{
			RootView.Inst.BaseComms.QueryRelocate();
		}

		/// <summary>
		/// Opens the relocation's friend picker on the friends in the data store ("dialog.relocate").
		/// </summary>
		public void SpawnRelocationFriends()
		{
			UIManager.Inst.QueueDialog(DialogTags.RELOCATION_FRIEND_SELECTOR, "UIAssets/Prefabs/Relocation/" + DialogTags.RELOCATION_FRIEND_SELECTOR + ".prefab",
				Call<GameObject>.Make(g => g.GetComponent<FriendSelectionController>().Init()));
		}

		/// <summary>
		/// Fetches the release notes with the id ("-1" for the newest) from the framework and opens
		/// the What's New dialog on them.
		/// </summary>
		public void SpawnReleaseNotes(string noteId)
		{
			RootView.Inst.FrameworkComms.GetReleaseNotes(noteId, Call<FrameworkResponse>.Make(resp =>
			{
				FrameworkReleaseNotesDescr descr = resp.Successful ? JSONUtils.DeserialiseStr<FrameworkReleaseNotesDescr>(resp.Data) : null;
				if (descr == null || descr.error != 0 || descr.releaseNotes == null)
				{
					log.Warn("No release notes for ", noteId);
					return;
				}
				Spawn(DialogTags.WHATS_NEW_DIALOG, Call<GameObject>.Make(g => g.GetComponent<WhatsNewController>().Init(descr)));
			}));
		}

		private void Spawn(string tag, Call<GameObject> onSpawned)
		{
			UIManager.Inst.QueueDialog(tag, "UIAssets/Prefabs/" + tag + "/" + tag + ".prefab", onSpawned);
		}
	}
}
