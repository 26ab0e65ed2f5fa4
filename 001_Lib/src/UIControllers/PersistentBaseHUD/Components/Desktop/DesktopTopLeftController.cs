/*
 * Runs the desktop HUD's top-left panel. Its button handlers open the buy-coins dialog, player
 * settings, the leaderboard and the black market store. It hides itself during combat views and
 * shows itself in base, planet and sector views. Coin presses are throttled so that a dialog opens
 * at most once per second.
 */
using Game.Controllers;
using Game.Entity;
using Game.UIControllers;
using Game.UIControllers.PersistentBaseHUD.Components;
using Lib.Core;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Audio;
using Lib.Engine.Components;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.Graphics;

using UnityEngine;

namespace UIControllers.PersistentBaseHUD.Components.Desktop
{
    public class DesktopTopLeftController : BaseHUDComponent
    {
        [SerializeField]
        private PlayerProfilePicture Avatar;

        public PlayerProfilePicture PlayerAvatar
        {
            get
            {
                return Avatar;
            }
        }

        /// <summary>
        /// A value of -1 means the coin button has not been pressed yet; otherwise it holds the
        /// Time.time before which further presses are ignored.
        /// </summary>
        private float mBuyCoinsSpamProtectionTime = -1;

        protected override void OnInitialBaseDataLoaded(bool isFullState)
        {
            base.OnInitialBaseDataLoaded(isFullState);
            // Forces this object's context to refresh once the initial base data has arrived, so
            // that bound child widgets show the loaded values.
            this.gameObject.ForceUpdateContext();
        }

        private static Lib.Core.Process.Delegate<GameObject> ads;
        public void OnCoinButtonPress()
        {
            // Clicking the gold button too fast causes our game to lag, possibly double events
            // This protects against that.
            if (mBuyCoinsSpamProtectionTime < 0 || Time.time >= mBuyCoinsSpamProtectionTime)
            {
                // For example, a press at Time.time 10.2 sets this to 11.2, and any press before
                // 11.2 does nothing.
                mBuyCoinsSpamProtectionTime = Time.time + 1.0f;

                GameEventManager.Inst.OpenBuyCoinsDialog();
            }
        }

        public void OnPlayerAvatarPress()
        {
            GameEventManager.Inst.SpawnPlayerSettings(string.Empty);
        }

        public void OnMedalsPress()
        {
            AudioEngine.Inst.Play(AudioEngine.Inst.GetSoundFromBankName("uibuttonleaderboard"));
            // Queues the leaderboard prefab under the name "Leaderboard"; the callback receives
            // the spawned GameObject and initialises its LeaderboardController with "Planet".
            UIManager.Inst.QueueDialog(
                "Leaderboard",
                "UIAssets/Prefabs/Leaderboard/Leaderboard.prefab",
                Call<GameObject>.Make(g => g.GetComponent<LeaderboardController>().Init("Planet")));
        }

        public void OnBloodAmberPress()
        {
            GameEventManager.Inst.OpenBlackMarketStore();
        }

        public override void OnViewSwitch(RootView.ViewType viewType)
        {
            // View types not listed here leave the panel's active state as it was.
            switch (viewType)
            {
                case RootView.ViewType.Combat:
                case RootView.ViewType.BaseCombat:
                case RootView.ViewType.CombatReplay:
                    {
                        NGUITools.SetActive(this.gameObject, false);
                    }
                    break;
                case RootView.ViewType.Base:
                case RootView.ViewType.Planet:
                case RootView.ViewType.Sector:
                    {
                        NGUITools.SetActive(this.gameObject, true);
                    }
                    break;
            }
        }
    }
}
