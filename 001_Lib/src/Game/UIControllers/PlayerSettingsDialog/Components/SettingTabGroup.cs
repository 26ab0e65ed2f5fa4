/*
 * Shows one of four tab GameObjects at a time and opens Profile on Start. OnTabClicked maps a Tabs
 * value to its GameObject, and activateTab hides the previously shown tab before showing the new
 * one and remembering it in mActiveTab. Values without a case change nothing.
 */
using UnityEngine;

namespace Game.UIControllers.PlayerSettingsDialog.Components
{
    public class SettingTabGroup : MonoBehaviour
    {
        public enum Tabs
        {
            None = 0,

            Profile,
            Feed,
            Missions,
            Settings,

            _LastDoNotUse
        }

        public GameObject mProfile;
        public GameObject mFeed;
        public GameObject mMissions;
        public GameObject mSettings;

        private GameObject mActiveTab;
        private Tabs mActiveTabType;

        // Use this for initialization
        private void Start()
        {
            // Profile is the first tab shown.
            OnTabClicked(Tabs.Profile);
        }

        public void OnTabClicked(Tabs tab)
        {
            if (tab == this.mActiveTabType)
            {
                return;
            }

            switch (tab)
            {
                case Tabs.Feed:
                    this.activateTab(this.mFeed);
                    break;

                case Tabs.Missions:
                    this.activateTab(this.mMissions);
                    break;

                case Tabs.Profile:
                    this.activateTab(this.mProfile);
                    break;

                case Tabs.Settings:
                    this.activateTab(this.mSettings);
                    break;

                // None and _LastDoNotUse land here, and nothing changes.
                default:
                    break;
            }
        }

        /// <summary>
        /// A null tab returns early and keeps the current tab visible; otherwise the previous tab
        /// is deactivated before the new one is activated and stored.
        /// </summary>
        private void activateTab(GameObject tab)
        {
            if (tab == null)
            {
                return;
            }

            if (this.mActiveTab != null)
            {
                NGUITools.SetActive(this.mActiveTab, false);
            }

            NGUITools.SetActive(tab, true);
            this.mActiveTab = tab;
        }
    }
}
