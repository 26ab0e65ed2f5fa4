/*
 * Opens the resources store and the buy-coins dialog from button presses, throttling the coins
 * button to one accepted press per second. It shows the coordinates and location labels only in
 * planet and sector views. Once initial base data loads, it forces its game object's context to
 * refresh.
 */
using UnityEngine;
using Lib.Core.Utils;
using Lib.Engine;
using Lib.Engine.Audio;
using Game.Entity;
using Game.Controllers;
using Game.Controllers.Base;
using Game.UIControllers;
using Game.UIControllers.PersistentBaseHUD.Components;

namespace UIControllers.PersistentBaseHUD.Components.Desktop
{
    public class DesktopTopCentreController : BaseHUDComponent
    {
        /// <summary>
        /// Negative until the coins button is first accepted; after that it holds the Time.time
        /// from which the next press counts.
        /// </summary>
        private float mBuyCoinsSpamProtectionTime = -1.0f;

		public UILabel CoordinatesLabel;
		public UILabel LocationLabel;

		protected override void OnInitialBaseDataLoaded(bool isFullState)
		{
			base.OnInitialBaseDataLoaded(isFullState);
			gameObject.ForceUpdateContext();
		}

        public void OnResourcesButtonPressed()
        {
            Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibuttonstore"));
			GameEventManager.Inst.SpawnStoreDialog("resources", string.Empty);
        }

        public void OnCoinsButtonPressed()
        {
            // Example: a press at Time.time 10.0 moves the gate to 11.0, so a press at 10.5 is
            // ignored and one at 11.0 opens the dialog again.
            if (this.mBuyCoinsSpamProtectionTime < 0 || Time.time >= this.mBuyCoinsSpamProtectionTime)
            {
                Singleton<AudioEngine>.Inst.Play(Singleton<AudioEngine>.Inst.GetSoundFromBankName("uibuttonstore"));
                this.mBuyCoinsSpamProtectionTime = Time.time + 1f;
                GameEventManager.Inst.OpenBuyCoinsDialog();
            }
        }

		/// <summary>
		/// See <see cref="BaseHUDComponent.OnViewSwitch"/>
		/// </summary>
		public override void OnViewSwitch(RootView.ViewType viewType)
		{
			base.OnViewSwitch(viewType);

			switch (viewType)
			{
			case RootView.ViewType.Planet:
			case RootView.ViewType.Sector:
				if (this.CoordinatesLabel != null)
				{
					NGUITools.SetActive(this.CoordinatesLabel.gameObject, true);
				}
				if (this.LocationLabel != null)
				{
					NGUITools.SetActive(this.LocationLabel.gameObject, true);
				}
				break;

			// Every other view type, including Base and the combat views, hides both labels. The
			// null checks let either label be left unassigned.
			default:
				if (this.CoordinatesLabel != null)
				{
					NGUITools.SetActive(this.CoordinatesLabel.gameObject, false);
				}
				if (this.LocationLabel != null)
				{
					NGUITools.SetActive(this.LocationLabel.gameObject, false);
				}
				break;
			}
		}
    }
}
