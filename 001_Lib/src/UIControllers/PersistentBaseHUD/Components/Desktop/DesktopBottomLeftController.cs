using System;
using UnityEngine;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.GameData;
using Lib.Engine.Components;
using Lib.Engine.Components.GUI;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Controllers.Base.ModuleStates;
using Game.Entity;
using Game.UIControllers;
using Game.UIControllers.Common.MultiStateButton;
using Game.UIControllers.PersistentBaseHUD.Components;

namespace UIControllers.PersistentBaseHUD.Components.Desktop
{
	/// <summary>
	/// Handles the controls for the Store, ShipFactory, and mission buttons present in Desktop.
	/// </summary>
	public class DesktopBottomLeftController : BaseHUDComponent 
	{
		#region Members

		/// <summary>
		/// A const that represents the Voyager Corvette so we can spawn it in the ship factory if the hull we are trying to edit is
		/// not available.
		/// </summary>
		private const string M_VOYAGER_CORVETTE_TYPE = "HUL_REB_LBR_MET_02";

		/// <summary>
		/// The store button.
		/// </summary>
		[SerializeField]
		private MultiStateButton mStoreButton;

		/// <summary>
		/// The shipfactory button.
		/// </summary>
		[SerializeField]
		protected MultiStateButton mShipFactoryButton;
		
		/// <summary>
		/// The builds process button.
		/// </summary>
		[SerializeField]
		private MultiStateButton mProcessButton;

        /// <summary>
        /// The mission button.
        /// </summary>
        [SerializeField]
        private MultiStateButton mMissionsButton;

        /// <summary>
        /// The blueprint button.
        /// </summary>
        [SerializeField]
        private MultiStateButton mBlueprintButton;

		/// <summary>
		/// The tooltip label.
		/// </summary>
		[SerializeField]
		private TypeWriterTextComponent mTooltipLabel;

		/// <summary>
		/// The timer for the shortest build in the queue.
		/// </summary>
		[SerializeField]
		private ContextPathComponent mQueueTimer;

		/// <summary>
		/// The build breadcrumb controller.
		/// </summary>
		[SerializeField]
		protected UIControllers.Breadcrumb.BreadcrumbCounterController mBuildBreadcrumb;

		/// <summary>
		/// The mission breadcrumb controller.
		/// </summary>
		[SerializeField]
		protected UIControllers.Breadcrumb.BreadcrumbCounterController mMissionsBreadcrumb;

		/// <summary>
		/// The shipFactory controller.
		/// </summary>
		private ModuleController mShipFactoryController;

		/// <summary>
		/// The store text.
		/// </summary>
		private string mStoreText = string.Empty;

		/// <summary>
		/// The ship factory text.
		/// </summary>
		private string mShipFactoryText = string.Empty;

		/// <summary>
		/// The build queue text.
		/// </summary>
		private string mBuildQueueText = string.Empty;

		/// <summary>
		/// The missions text.
		/// </summary>
		private string mMissionsText = string.Empty;

        /// <summary>
        /// The blueprint text.
        /// </summary>
        private string mBlueprintText = string.Empty;

        /// <summary>
        /// Bool to check if the button is pressed
        /// </summary>
        protected bool mButtonPressed = false;

		#endregion

		#region Methods

		/// <summary>
		/// See <see cref="BaseHUDComponent.Init"/>
		/// </summary>
		public override void Init()
        {
			// Register the building events - to update the queue timer
            if (RootView.Inst.BaseControl != null)
            {
                // Handlers are subscribed only when BaseControl exists; OnDestroy checks again
                // before unsubscribing, so the pair stays balanced.
                RootView.Inst.BaseControl.OnModuleStartConstruction += this.HandleOnStartConstruction;
                RootView.Inst.BaseControl.OnModuleStopConstruction += this.HandleOnStopConstruction;
				// Connecting here sets the factory button state at once; without a factory the
				// button is left as authored until a construction event or a switch to base view.
				this.ConnectShipFactory();
            }

			// Runs even without BaseControl so the timer is hidden rather than left showing a
			// stale path.
			UpdateQueueTimer();

			// Check for breadcrumbs that have been flagged as RequiresFullRebind and force them to rebind
			this.mBuildBreadcrumb.ForceFullRebind();
			// The missions breadcrumb is optional on this prefab, unlike the build breadcrumb,
			// which is assumed to be assigned.
			if (this.mMissionsBreadcrumb != null)
			{
				this.mMissionsBreadcrumb.ForceFullRebind();
			}

			// Tooltip strings are resolved once here; a later locale change is not picked up until
			// Init runs again.
			mStoreText = Context.Root.Process("[/s.gameobjects_common_store:U]");
			mShipFactoryText = Context.Root.Process("[/s.modules_MOD_REB_FAC_01_name:U]");
			mBuildQueueText = Context.Root.Process("[/s.gameobjects_buildqueue:U]");
			mMissionsText = Context.Root.Process("[/s.gameobjects_missions:U]");
			mBlueprintText = Context.Root.Process("[/s.dialog_blueprints_visual_title_value]");

            // Base Init is called last, after subscriptions and text are ready.
            base.Init();
        }

        /// <summary>
        /// On destroy of the controller, remove any subscriptions.
        /// </summary>
        public override void OnDestroy()
        {
			// Drop the factory subscriptions first so a dispose during teardown cannot call back
			// into this component.
			this.UnregisterShipFactory();

			// RootView may already be gone during scene teardown, hence the null check before
			// reaching BaseControl.
			BaseController baseController = RootView.Inst != null ? RootView.Inst.BaseControl : null;
			if (baseController != null)
			{
				baseController.OnModuleStartConstruction -= this.HandleOnStartConstruction;
				baseController.OnModuleStopConstruction -= this.HandleOnStopConstruction;
			}

			base.OnDestroy();
        }
		
		/// <summary>
		/// Handle the ship factory being disposed event.
		/// </summary>
		private void OnShipFactoryDispose()
		{
			// Once the factory is disposed the reference is cleared, so the next base view switch
			// or end of base combat reconnects to a new one.
			this.UnregisterShipFactory();
		}

		/// <summary>
		/// Unregister from the ship factory events
		/// </summary>
		private void UnregisterShipFactory()
		{
			if (this.mShipFactoryController != null)
			{
				this.mShipFactoryController.OnContextMenuStateChange -= this.HandleShipFactoryStateChange;
				this.mShipFactoryController.OnDisposed -= this.OnShipFactoryDispose;
				// Clearing the field is what lets ConnectShipFactory run again later.
				this.mShipFactoryController = null;
			}
		}

        /// <summary>
        /// Handles the moment when new module in the build queue
        /// </summary>
        /// <param name="module">A module controller</param>
        /// <param name="state">A ProgressState state</param>
        /// <param name="queue">A name of a queue</param>
        private void HandleOnStartConstruction(ModuleController module, ProgressState state, string queue)
        {
			// Construction changes the factory's context menu state, so the button is re-evaluated
			// along with the timer.
			this.HandleShipFactoryStateChange();
            UpdateQueueTimer();
        }

        /// <summary>
        /// Handles the moment when building module was finished in the build queue
        /// </summary>
        /// <param name="module">A module controller</param>
        /// <param name="queue">A name of a queue</param>
        private void HandleOnStopConstruction(ModuleController module, string queue)
        {
			this.HandleShipFactoryStateChange();
            UpdateQueueTimer();
        }

		/// <summary>
		/// Handles when the state of the ship factory is changed.
		/// </summary>
		private void HandleShipFactoryStateChange()
		{
			if (this.mShipFactoryController == null)
			{
				// No factory means the button is dimmed and disabled rather than hidden.
				this.SetWidgetAlpha(this.mShipFactoryButton.gameObject, 0.2f);
				this.mShipFactoryButton.ButtonEnabled = false;
				return;
			}

			string currentState = this.mShipFactoryController.GetCurrentContextMenuState();
			// Only the "normal" and "normalmax" menu states allow editing; any other state, such
			// as while the factory itself is being built, disables the button.
			if (currentState == "normal" || currentState == "normalmax")
			{
				this.SetWidgetAlpha(this.mShipFactoryButton.gameObject, 1.0f);
				this.mShipFactoryButton.ButtonEnabled = true;
			}
			else
			{
				this.SetWidgetAlpha(this.mShipFactoryButton.gameObject, 0.2f);
				this.mShipFactoryButton.ButtonEnabled = false;
			}
		}

        /// <summary>
        /// Toggles state of a queue counter
        /// </summary>
        private void UpdateQueueTimer()
        {
			if (this.mQueueTimer == null)
			{
				return;
			}

            // With no base loaded there is no queue to show.
            if (Singleton<RootView>.Inst.BaseControl == null)
            {
				NGUITools.SetActive(this.mQueueTimer.gameObject, false);
                return;
            }

            string startedPath = Singleton<RootView>.Inst.BaseControl.GetShortestQueue();
			// An empty path means nothing is being built.
			if (string.IsNullOrEmpty(startedPath))
            {
				NGUITools.SetActive(this.mQueueTimer.gameObject, false);
            }
            else
            {
				NGUITools.SetActive(this.mQueueTimer.gameObject, true);
				// The timer reads the shortest queue's remaining time through this context path.
				this.mQueueTimer.Path = startedPath;
            }
        }

		/// <summary>
		/// See <see cref="BaseHUDComponent.OnViewSwitch"/>
		/// </summary>
		public override void OnViewSwitch(RootView.ViewType viewType)
		{
			// View types not listed leave the active state unchanged.
			switch (viewType)
			{
				case RootView.ViewType.Combat:
				case RootView.ViewType.BaseCombat:
				case RootView.ViewType.CombatReplay:
					NGUITools.SetActive(this.gameObject, false);
					break;
			
				case RootView.ViewType.Planet:
				case RootView.ViewType.Sector:
					NGUITools.SetActive(this.gameObject, true);
					break;

				case RootView.ViewType.Base:
					NGUITools.SetActive(this.gameObject, true);
					if (this.mShipFactoryController == null)
					{
						// Returning to base view retries the connection in case the factory was
						// disposed or did not exist at Init.
						this.ConnectShipFactory();
					}
					break;
			}	
		}

		/// <summary>
		/// See <see cref="BaseHUDComponent.OnBaseCombat"/>
		/// </summary>
		public override void OnBaseCombat(bool isBaseCombat)
		{
			if (isBaseCombat)
			{
				// Store
				this.SetWidgetAlpha(this.mStoreButton.gameObject, 0.2f);
				this.mStoreButton.ButtonEnabled = false;

				// Factory
				this.SetWidgetAlpha(this.mShipFactoryButton.gameObject, 0.2f);
				// Leaving base combat does not re-enable the factory directly; that happens
				// through ConnectShipFactory, or a state re-check if already connected.
				this.mShipFactoryButton.ButtonEnabled = false;
			}
			else
			{
				// Store
				this.SetWidgetAlpha(this.mStoreButton.gameObject, 1.0f);
				this.mStoreButton.ButtonEnabled = true;

				// Factory
				if (this.mShipFactoryController == null)
				{
					// When the controller is already connected, the button state is re-evaluated
					// from the factory's current state instead.
					this.ConnectShipFactory();
				}
				else
				{
					this.HandleShipFactoryStateChange();
				}
			}
		}

		/// <summary>
		/// Connects to the ship factory.
		/// </summary>
		private void ConnectShipFactory()
		{
			if (RootView.Inst.BaseControl != null)
			{
				// The factory is looked up by its main base object key; the cast yields null if
				// the object is not a ModuleController.
				this.mShipFactoryController = RootView.Inst.BaseControl.GetMainBaseObject("ShipFactory") as ModuleController;
				if (this.mShipFactoryController != null)
				{
					this.mShipFactoryController.OnContextMenuStateChange += this.HandleShipFactoryStateChange;
					this.mShipFactoryController.OnDisposed += this.OnShipFactoryDispose;
					// Sync the button with the factory's current state right away, since the event
					// only fires on later changes.
					this.HandleShipFactoryStateChange();
				}
			}
		}

		/// <summary>
		/// Sets the widgets alpha.
		/// </summary>
		/// <param name="obj">The widget object whose alpha properties are set.</param>
		/// <param name="value">The value to set alpha of child objects to.</param>
		private void SetWidgetAlpha(GameObject obj, float value)
		{
			// Passing true includes inactive children, so hidden widgets also get the alpha and
			// match when shown.
			UIWidget[] widgets = obj.GetComponentsInChildren<UIWidget>(true);
			for (int i = 0; i < widgets.Length; ++i)
			{
				widgets[i].alpha = value;
			}
		}

		/// <summary>
		/// Called when the store button pressed.
		/// </summary>
		public void OnStoreButtonPress()
		{
			this.mButtonPressed = true;
			// On desktop the store dialog opens on its modules tab; other layouts open the
			// construct dialog instead.
			if (GameEventManager.Inst.IsDesktop) // if on desktop layout, open the dialog
			{
				GameEventManager.Inst.SpawnStoreDialog("modules", string.Empty);
				this.OnHoverOut();
			}
			else
			{
				GameEventManager.Inst.SpawnConstructDialog();
			}
		}
		
		/// <summary>
		/// Called when the store button is hovered
		/// </summary>
		public void OnStoreButtonHover()
		{
			this.WriteText(this.mStoreText);
		}

		/// <summary>
		/// Hides any tooltips.
		/// </summary>
		public void OnHoverOut()
		{
			this.WriteText(string.Empty);
		}
		
		/// <summary>
		/// Called when ship factory was hovered
		/// </summary>
		public void OnShipFactoryButtonHover()
		{
			this.WriteText(this.mShipFactoryText);
		}
		
		/// <summary>
		/// Called when ship factory was pressed
		/// </summary>
		public void OnShipFactoryButtonPress()
		{
			this.mButtonPressed = true;
			string lastHull;
            // Reads the last hull edited in the factory; if the key is missing, lastHull stays
            // null and the default ship is used.
            RootView.Inst.BaseControl.GetMainBaseObject("ShipFactory").CurrentContext.TryGetValue("lastHullId", out lastHull);
			if (!string.IsNullOrEmpty(lastHull))
			{
				//check whether current hull is supported by client
				BaseShipController hull = RootView.Inst.BaseControl.FindObj(lastHull) as BaseShipController;
				string hullName;
				if (hull != null && hull.CurrentContext.TryGetValue("type.type", out hullName))
				{
					// The hull type's resource entry may list the platforms that support it.
					Context hullType = Context.Root.Get("objects.RES_" + hullName);
                    string openPlatform = RootView.Inst.PlatformComms.PlatformType.ToString();
					
					string hullPlatform;
					// An empty or missing platform list counts as supported everywhere.
					if (hullType.TryGetValue("platforms", out hullPlatform) && string.IsNullOrEmpty(hullPlatform) == false)
					{
						// A hull with type.cb equal to 1 opens even when the current platform is
						// not listed.
						if (hullPlatform.Contains(openPlatform) || hull.CurrentContext.GetValueOrElse("type.cb", 0) == 1)
						{
                            GameEventManager.Inst.SpawnShipFactoryForEditController(hull, false);
						}
						else
                        {
							// An unsupported hull falls back to the default ship instead of
							// opening the editor.
							this.SpawnShipFactoryWithDefaultShip();
						}
					}
					else
					{
						//no platform parameter detected, spawn as normal
						GameEventManager.Inst.SpawnShipFactoryForEditController(hull, false);
					}
				}
				else
				{
					// The last hull no longer exists or has no type, so the default ship is used.
					this.SpawnShipFactoryWithDefaultShip();
				}
			}
			else
			{
				// bring up the ship factory, with a Voyager in it ready to be built
				this.SpawnShipFactoryWithDefaultShip();
			}

			// Clear the tooltip after opening, since the button stays under the cursor while the
			// dialog covers it.
			this.OnHoverOut();
		}
		
		/// <summary>
		/// Spawning a Voyager Corvette hull in the ship factory
		/// </summary>
		private void SpawnShipFactoryWithDefaultShip()
		{
			// find a Voyager Corvette, spawn in the ship factory
			BaseShipController[] hulls = RootView.Inst.BaseControl.FindAllObjectsOf<BaseShipController>();
			for (int index = 0; index < hulls.Length; ++index)
			{
				BaseShipController hull = hulls[index];
				// Skips hulls already marked available and edit-hull instances, so only a template
				// hull is opened.
				if (hull.IsAvailableShip == false && (hull is EditHullController) == false)
				{
					string name;
					if(hull.CurrentContext.TryGetValue("type.type", out name))
					{
						int max;
						// A max of 0 means this hull type cannot be built.
						if(hull.CurrentContext.TryGetValue("type.max", out max) && max != 0)
						{
							if (name == M_VOYAGER_CORVETTE_TYPE)
							{
								GameEventManager.Inst.SpawnShipFactoryForEditController(hull, false);
								// Only the first matching template is opened; if none matches,
								// nothing opens.
								break;
							}
						}
					}
				}
			}
		}

        /// <summary>
        /// Called when the queue button pressed.
        /// </summary>
        public void OnQueueButtonPress()
        {
			// The queue button opens the player settings dialog.
			GameEventManager.Inst.SpawnPlayerSettings(string.Empty);
            this.OnHoverOut();
        }

        /// <summary>
        /// Called when the queue button is hovered
        /// </summary>
        public void OnQueueButtonHover()
        {
			this.WriteText(this.mBuildQueueText);
        }
		
        /// <summary>
        /// Called when the missions button pressed.
        /// </summary>
        public void OnMissionButtonPress()
        {
			GameEventManager.Inst.SpawnMissionsDialog(string.Empty);
            this.OnHoverOut();
        }
		
        /// <summary>
        /// Called when the missions button is hovered
        /// </summary>
        public void OnMissionButtonHover()
        {
			this.WriteText(this.mMissionsText);
        }
		
        /// <summary>
        /// Called when the blueprints button is hovered
        /// </summary>
        public void OnBlueprintButtonHover()
        {
			this.WriteText(this.mBlueprintText);
        }

        /// <summary>
        /// Writes the text to the tooltip label.
        /// </summary>
        /// <param name="label">The text to write.</param>
		public void WriteText(string label)
        {
			this.mTooltipLabel.Write(label);
        }

		/// <summary>
		/// Handles the on blueprints button press event
		/// </summary>
		public void OnBlueprintsButtonPress()
		{
			// On desktop blueprints open as a store tab; other layouts use a separate blueprints
			// dialog.
			this.mButtonPressed = true;
			if (GameEventManager.Inst.IsDesktop) // if on desktop layout, open the dialog
			{
				GameEventManager.Inst.SpawnStoreDialog("blueprints", string.Empty);
				this.OnHoverOut();
			}
			else
			{
				GameEventManager.Inst.SpawnBlueprintsDialog(string.Empty);
			}
		}

		#endregion
	}
}
