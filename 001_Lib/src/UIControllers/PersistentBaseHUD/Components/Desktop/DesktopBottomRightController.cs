using UnityEngine;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.GameData;
using Lib.Engine.Components;
using Lib.Engine.Components.GUI;
using Lib.Engine.Audio;
using Game;
using Game.Entity;
using Game.Controllers;
using Game.Controllers.Base;
using Game.Utils;
using Game.UIControllers;
using Game.UIControllers.Common.MultiStateButton;
using Game.UIControllers.PersistentBaseHUD.Components;

namespace UIControllers.PersistentBaseHUD.Components.Desktop
{
	/// <summary>
	/// Handles the controls and UI for the buttons for travelling between bookmarks, bases, planets and sectors.
	/// </summary>
	public class DesktopBottomRightController : BaseHUDComponent 
	{
		/// <summary>
		/// The reference to the base button.
		/// </summary>
		[SerializeField]
		private MultiStateButton BaseButton;

		/// <summary>
		/// The reference to the planet button.
		/// </summary>
		[SerializeField]
		private MultiStateButton PlanetButton;

		/// <summary>
		/// The reference to the sector button.
		/// </summary>
		[SerializeField]
		private MultiStateButton SectorButton;
		
		/// <summary>
		/// The tooltip label.
		/// </summary>
		[SerializeField]
		private TypeWriterTextComponent mTooltipLabel;

		/// <summary>
		/// Flag for whether the home planet has protection or not.
		/// </summary>
		private bool mHasProtection;

		/// <summary>
		/// The reference to the player info controller.
		/// </summary>
		private BasePlayerInfoController mPlayerInfoController;

		/// <summary>
		/// Store for the current view type.
		/// </summary>
		private RootView.ViewType mCurrentViewType = RootView.ViewType.Base;

		/// <summary>
		/// The bookmarks text.
		/// </summary>
		private string mBookmarksText = string.Empty;
		
		/// <summary>
		/// The locate bridge text.
		/// </summary>
		private string mLocateBridgeText = string.Empty;

		/// <summary>
		/// The base view text.
		/// </summary>
		private string mBaseViewText = string.Empty;

		/// <summary>
		/// The locate base text.
		/// </summary>
		private string mLocateBaseText = string.Empty;

		/// <summary>
		/// The planet view text.
		/// </summary>
		private string mPlanetViewText = string.Empty;

		/// <summary>
		/// The locate planet text.
		/// </summary>
		private string mLocateHomePlanetText = string.Empty;

		/// <summary>
		/// The sector view text.
		/// </summary>
		private string mSectorViewText = string.Empty;

		/// <summary>
		/// The locate sector text.
		/// </summary>
		private string mLocateHomeSector = string.Empty;

		/// <summary>
		/// See <see cref="BaseHUDComponent.Init"/>
		/// </summary>
        public override void Init()
        {
            // Listens for new base objects because PlayerInfo may not exist yet at Init.
            RootView.Inst.BaseControl.OnNewBaseObject += this.HandleOnNewBaseObject;
            // BaseControl is used here without a null check, unlike in OnDestroy. A PlayerInfo that
            // already exists is taken up as a new one is, its protection shown at once.
            BasePlayerInfoController playerInfo = RootView.Inst.BaseControl.GetMainBaseObject("PlayerInfo") as BasePlayerInfoController;
			if (playerInfo != null)
			{
				this.HandleOnNewBaseObject(playerInfo);
			}

			mBookmarksText = Context.Root.Process("[/s.bookmarks:U]");
			mLocateBridgeText = Context.Root.Process("[/s.hud_locate_bridge:U]");
			mBaseViewText = Context.Root.Process("[/s.hud_base_view:U]");
			mLocateBaseText = Context.Root.Process("[/s.hud_locate_base:U]");
			mPlanetViewText = Context.Root.Process("[/s.hud_planet_view:U]");
			mLocateHomePlanetText = Context.Root.Process("[/s.hud_locate_planet:U]");
			mSectorViewText = Context.Root.Process("[/s.hud_sector_view:U]");
			mLocateHomeSector = Context.Root.Process("[/s.hud_home_sector:U]");

            base.Init();
        }

		/// <summary>
		/// On destroy of the controller, remove any subscriptions.
		/// </summary>
        public override void OnDestroy()
        {
			// BaseControl may be gone by teardown.
			if(RootView.Inst.BaseControl != null)
			{
            	RootView.Inst.BaseControl.OnNewBaseObject -= this.HandleOnNewBaseObject;
			}

			if (this.mPlayerInfoController != null)
			{
				this.mPlayerInfoController.OnBaseProperty -= this.OnPlayerInfoChanged;
				this.mPlayerInfoController.OnDisposing -= this.HandleOnPlayerInfoDisposing;
				this.mPlayerInfoController = null;
			}

			base.OnDestroy();
        }

		/// <summary>
		/// Handles the view switch.
		/// </summary>
		/// <param name="viewType">Type of the view.</param>
		public override void OnViewSwitch(RootView.ViewType viewType)
		{
			// Deactivate the previous view's button before storing the new view, so only one
			// button is active at a time.
			this.ToggleViewButtonState(this.mCurrentViewType, false);
			this.mCurrentViewType = viewType;
			// Combat view types fall into the default branch, which resets all three buttons to
			// their inactive look.
			this.ToggleViewButtonState(this.mCurrentViewType, true);
			
			switch (viewType)
			{
				case RootView.ViewType.Combat:
				case RootView.ViewType.BaseCombat:
				case RootView.ViewType.CombatReplay:
					NGUITools.SetActive(this.gameObject, false);
					break;
			
				case RootView.ViewType.Base:
				case RootView.ViewType.Planet:
				case RootView.ViewType.Sector:
					NGUITools.SetActive(this.gameObject, true);
					break;
			}	
		}

		/// <summary>
		/// Displays the bookmarks tooltip.
		/// </summary>
		public void OnBookmarkHover()
		{
			this.mTooltipLabel.Write(this.mBookmarksText);
		}

		/// <summary>
		/// Displays tooltip text for the base button.
		/// </summary>
		public void OnBaseHover()
		{
			// In a GameView the button locates the bridge; elsewhere it switches to base view.
			GameView gameView = RootView.Inst.CurrentView as GameView;
			if (gameView != null)
			{
				this.mTooltipLabel.Write(this.mLocateBridgeText);
			}
			else
			{
				this.mTooltipLabel.Write(this.mBaseViewText);
			}
		}

		/// <summary>
		/// Displays tooltip text for the planet button
		/// </summary>
		public void OnPlanetHover()
		{
			PlanetView planetView = RootView.Inst.CurrentView as PlanetView;
			// On the home planet the button scrolls to the base; on any other planet, or outside
			// planet view, it opens the planet view.
			if (planetView != null &&
				planetView.MapId == RootView.Inst.HomePlanet)
			{
				this.mTooltipLabel.Write(this.mLocateBaseText);
			}
			else
			{
				this.mTooltipLabel.Write(this.mPlanetViewText);
			}
		}

		/// <summary>
		/// Displays tooltip text for the sector button
		/// </summary>
		public void OnSectorHover()
		{
			SectorView sectorView = RootView.Inst.CurrentView as SectorView;
			if (sectorView != null)
			{
				// On the home sector the button locates the home planet; in another sector it goes
				// to the home sector.
				if (sectorView.MapId == RootView.Inst.HomeSector)
				{
					this.mTooltipLabel.Write(this.mLocateHomePlanetText);
				}
				else
				{
					this.mTooltipLabel.Write(this.mLocateHomeSector);
				}
			}
			else
			{
				this.mTooltipLabel.Write(this.mSectorViewText);
			}
		}

		/// <summary>
		/// Hides any tooltips.
		/// </summary>
		public void OnHoverOut()
		{
			this.mTooltipLabel.Write(string.Empty);
		}

		/// <summary>
		/// Called when the bookmark button pressed.
		/// </summary>
		public void OnBookmarkButtonPress()
		{
			this.OnHoverOut();
            RootView.Inst.SpawnBookmarksDialog();
		}

		/// <summary>
		/// Called on a button press of the base button.
		/// </summary>
		public virtual void OnBaseButtonPress()
		{
			this.OnHoverOut();

			GameView gameView = RootView.Inst.CurrentView as GameView;
			if (gameView != null)
			{
				gameView.ScrollToOutpost();
			}
			else
			{
				Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibuttonnavigatebase"));
				RootView.Inst.RequestBaseView();
			}
		}
        
		/// <summary>
		/// Called on a button click of the planet button.
		/// </summary>
		public void OnPlanetButtonPress()
		{
			this.OnHoverOut();

			// Navigation is blocked while any base module is being moved, so the move is not
			// abandoned midway.
			if (RootView.Inst.CurrentViewType == RootView.ViewType.Base &&
				RootView.Inst.CurrentView as BaseView != null)
			{
				BaseView mainBase = RootView.Inst.CurrentView as BaseView;
				int count = mainBase.Modules.Count;
				for (int index = 0; index < count; ++index)
				{
					if (mainBase.Modules[index].IsMoving)
					{
						return;
					}
				}
			}

			PlanetView planetView = RootView.Inst.CurrentView as PlanetView;
			if (planetView != null)
			{
				if (planetView.MapId == RootView.Inst.HomePlanet)
				{
					planetView.ScrollToBase();
				}
				else
				{
					Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibuttonnavigateplanet"));
					RootView.Inst.RequestMetaView(RootView.Inst.HomePlanet);
				}
			}
			else if (RootView.Inst.HomePlanet > 0)
			{
				Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibuttonnavigateplanet"));
				RootView.Inst.RequestMetaView(RootView.Inst.HomePlanet);
			}
		}

		/// <summary>
		/// Called on a button press of the sector button
		/// </summary>
		public void OnSectorButtonPress()
		{
			this.OnHoverOut();

			if (RootView.Inst.CurrentViewType == RootView.ViewType.Base &&
				RootView.Inst.CurrentView as BaseView != null)
			{
				BaseView mainBase = RootView.Inst.CurrentView as BaseView;
				int count = mainBase.Modules.Count;
				for (int index = 0; index < count; ++index)
				{
					if (mainBase.Modules[index].IsMoving)
					{
						return;
					}
				}
			}

			SectorView sectorView = RootView.Inst.CurrentView as SectorView;
			if (sectorView != null)
			{
				// Look for the home planet
				if (sectorView.MapId == RootView.Inst.HomeSector)
				{
					sectorView.ScrollToHomePlanet();
				}
				else
				{
					Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibuttonnavigatesector"));
					RootView.Inst.RequestMetaView(RootView.Inst.HomeSector);
				}
			}
			else if (RootView.Inst.HomeSector > 0)
			{
				// Outside Base and Planet views with a home sector, the press does nothing.
				if (RootView.Inst.CurrentView as BaseView != null)
				{
					Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibuttonnavigatesector"));
					RootView.Inst.RequestMetaView(RootView.Inst.HomeSector);
				}
				else if (RootView.Inst.CurrentView as PlanetView != null)
				{
					Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibuttonnavigatesector"));
					int currentMapId = (RootView.Inst.CurrentView as PlanetView).MapId;
					// From a planet the sector view opens on the sector holding that planet, with
					// the current planet id passed as the last argument.
					RootView.Inst.RequestMetaView(MetaUtils.GetSectorMap(currentMapId), null, null, Vector2.zero, currentMapId);
				}
			}
		}

		/// <summary>
		/// Handles the player info events [protection]
		/// </summary>
		/// <param name="name">The name of the event.</param>
		/// <param name="value">The value of the event.</param>
		private void OnPlayerInfoChanged(string name, object value)
		{
			if (name == "protection")
			{
				// The value is cast to int, so a protection value of any other boxed type throws.
				this.UpdatePlayerProtection((int)value);
			}
		}

		/// <summary>
		/// Handles the on new base object event.
		/// </summary>
		/// <param name="obj">The object controller which was added.</param>
		private void HandleOnNewBaseObject(BaseObjectController obj)
		{
			// Skip if we already have the player info controller
			if (this.mPlayerInfoController != null)
			{
				return;
			}

			// Process new Player Info Controller
			if (obj as BasePlayerInfoController != null)
			{
				this.mPlayerInfoController = obj as BasePlayerInfoController;
				this.mPlayerInfoController.OnBaseProperty += this.OnPlayerInfoChanged;
				this.mPlayerInfoController.OnDisposing += this.HandleOnPlayerInfoDisposing;

				int protection;
				// Reads the existing value so the base button reflects protection at once instead
				// of waiting for an event.
				if (this.mPlayerInfoController.CurrentContext.Exists("protection") != null && 
					this.mPlayerInfoController.CurrentContext.TryGetValue("protection", out protection))
				{
					this.UpdatePlayerProtection(protection);
				}
			}
		}

		/// <summary>
		/// Handles the player info controllers disposing event.
		/// </summary>
		/// <param name="obj">The controller which is disposing.</param>
		private void HandleOnPlayerInfoDisposing(ObjectController obj)
		{
			// Unsubscribes and clears the field so HandleOnNewBaseObject can pick up a
			// replacement.
			this.mPlayerInfoController.OnBaseProperty -= this.OnPlayerInfoChanged;
			this.mPlayerInfoController.OnDisposing -= this.HandleOnPlayerInfoDisposing;
			this.mPlayerInfoController = null;
		}

		/// <summary>
		/// Updates the player protection
		/// </summary>
		/// <param name="protectionValue">The player protection value.</param>
		private void UpdatePlayerProtection(int protectionValue)
		{
			// Any positive value counts as protected, such as 3 giving true and 0 or -1 giving
			// false.
			if (protectionValue > 0)
			{
				this.mHasProtection = true;
			}
			else
			{
				this.mHasProtection = false;
			}

			bool isCurrentBaseView = (this.mCurrentViewType == RootView.ViewType.Base);

			if (this.mHasProtection)
			{
				// The state name combines protection with whether base view is current, such as
				// protected and in base view giving "protected-active".
				this.BaseButton.CurrentState = isCurrentBaseView ? "protected-active" : "protected-normal";
			}
			else
			{
				this.BaseButton.CurrentState = isCurrentBaseView ? "active" : "normal";
			}
		}

		/// <summary>
		/// Toggles the view button state.
		/// </summary>
		/// <param name="type">The type of view.</param>
		/// <param name="isActive">Specifies whether the button should be active or not.</param>
		private void ToggleViewButtonState(RootView.ViewType type, bool isActive)
		{
			switch (type)
			{
			case RootView.ViewType.Base:
				// Protection picks the "protected-" variants so toggling the view keeps the
				// protection look.
				if (this.mHasProtection)
				{
					this.BaseButton.CurrentState = isActive ? "protected-active" : "protected-normal";
				}
				else
				{
					this.BaseButton.CurrentState = isActive ? "active" : "normal";
				}
				
				break;
			
			case RootView.ViewType.Planet:
				this.PlanetButton.CurrentState = isActive ? "active" : "normal";
				break;
			
			case RootView.ViewType.Sector:
				this.SectorButton.CurrentState = isActive ? "active" : "normal";
				break;
			
			default:
				// Any non-map view shows all three buttons inactive.
				this.BaseButton.CurrentState = this.mHasProtection ? "protected-normal" : "normal";
				this.PlanetButton.CurrentState = "normal";
				this.SectorButton.CurrentState = "normal";
				break;
			}
		}
	}
}
