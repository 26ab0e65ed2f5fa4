/*
 * Fills a settings-dialog tab with the player's profile: XP progress, planet and sector
 * leaderboard ranks, nemesis and dominated-opponent summaries, the editable player name, and an
 * achievements button shown according to a bound context value. Start subscribes to the
 * player-info controller and the bind dispatcher, sends two leaderboard requests whose callbacks
 * write the rank labels, and fills the battle results and the name. OnDestroy undoes those
 * subscriptions and cancels any request still held. A rename goes from OnNameChangedClicked
 * through a profanity check and a confirmation popup to a server call. Many handlers also reset
 * the name input through UpdatePlayerName.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Lib.Core.Logging;
using Lib.Core.Process;
using Lib.Core.Utils;
using Lib.Engine.Entity.ReportMethods;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;

using Game.Controllers.Base;
using Game.Controllers.Managers;
using Game.Entity;
using Game.Leaderboard;
using Game.UIControllers;
using Game.UIControllers.Common.MultiStateButton;
using Game.UIControllers.Common.Tab;
using Game.UIControllers.Common.ToggleButton;
using Game.UIControllers.PersistentBaseHUD;
using Game.UIControllers.PersistentBaseHUD.Components;
using UIControllers.PersistentBaseHUD.Components.Desktop;
using Game.Utils;
using Lib.Engine.Components;

namespace Game.UIControllers.PlayerSettingsDialog.Components.Profile
{
    public class PlayerProfileContent : TabContent
    {
        private static Logger log = Log.GetLoggerForClass(typeof(PlayerProfileContent));

        /// <summary>
        /// Context path that OnBindUpdate reads; a value of 1 shows the achievements button, and
        /// any other value or a missing value hides it.
        /// </summary>
        private const string ACH_ENABLED_PATH = "/instances.base.Achievements.enabled";
        /// <summary>
        /// The path wrapped in brackets is the bind string given to mBindDispatch in Start, so the
        /// dispatcher reports on that path through OnBindUpdate.
        /// </summary>
        private const string BIND_STR = "[" + ACH_ENABLED_PATH + "]";

        private const string mBattleLogContextPath = "dialog.playersettings.battleLog";

        /// <summary>
        /// Button ids for the rename popups; OnConfirmationClick and OnOKClick compare the clicked
        /// GameObject's name against these values.
        /// </summary>
        private static string ID_CHANGE = "change";
        private static string ID_FAIL = "fail";

        [SerializeField]
        private UILabel mToNextLevelLevelLabel = null;
        [SerializeField]
        private UILabel mPlanetRank = null;
        [SerializeField]
        private UIInput mNameLabel = null;
        [SerializeField]
        private UILabel mSectorRank = null;
        [SerializeField]
        private ContextPathComponent mContextPathC = null;
        [SerializeField]
        private NameChangeButton mNameChangeButton = null;

        [SerializeField]
        private UITable mCurrentProcessTable = null;
        [SerializeField]
        private GameObject mSpeedUpItemPrefab = null;

        [SerializeField]
        private TotalBattleResult mNemesis = null;
        [SerializeField]
        private TotalBattleResult mDominating = null;

        [SerializeField]
        private UIStretch mStretch = null;
        [SerializeField]
        private UIAnchor mAnchor = null;

        [SerializeField]
        private MultiStateButton mRelocateButton = null;

        [SerializeField]
        private PlayerProfilePicture mPlayerAvatar = null;

        [SerializeField]
        private UIWidget mAchievementsButton = null;
        [SerializeField]
        private ContextBindDispatchComponent mBindDispatch = null;

        private BasePlayerInfoController mPlayerInfo;
        /// <summary>
        /// Start only sends the leaderboard requests while this is false, and each leaderboard
        /// callback clears it again.
        /// </summary>
        private bool mLoadingData = false;
        /// <summary>
        /// Pending leaderboard requests; each one is nulled when its response carries a row, and
        /// OnDestroy cancels whichever is still set.
        /// </summary>
        private PlayerLeaderboardRequest mPlayerRequest;
        private PlayerLeaderboardRequest mSectorRequest;

        /// <summary>
        /// Width of the achievements button, captured once in Start so that OnBindUpdate can
        /// restore it after collapsing the widget to zero width; 0 means not captured.
        /// </summary>
        private int mInitialAchievementWidth = 0;

        // Use this for initialization
        private void Start()
        {
            // The player-info controller supplies XP, the name and the context; it may be null,
            // and each use in this class checks for that.
            this.mPlayerInfo = RootView.Inst.BaseControl.GetMainBaseObject("PlayerInfo") as BasePlayerInfoController;

            // Captures the width only when none is stored yet, so a width already collapsed to 0
            // is never recorded as the original.
            if(mAchievementsButton != null && mInitialAchievementWidth <= 0)
            {
                mInitialAchievementWidth = mAchievementsButton.width;
            }

            if(mBindDispatch != null)
            {
                // Removing the handler before adding it leaves only one subscription of
                // OnBindUpdate, even if it was attached already.
                mBindDispatch.OnBindUpdate -= OnBindUpdate;
                mBindDispatch.OnBindUpdate += OnBindUpdate;
                mBindDispatch.SetBindString(BIND_STR);
            }

            if (this.mPlayerInfo != null)
            {
                this.mPlayerInfo.OnXPtoNextLevelUpdated += this.OnXPChanged;
                this.mPlayerInfo.OnNameChanged += this.OnNameChangedReturn;
                // Pushes the current value once, so the XP label is filled without waiting for the
                // next update event.
                this.OnXPChanged(this.mPlayerInfo.XPtoNextLevel);
            }

            if (!mLoadingData)
            {
                mLoadingData = true;
                // Both ranks are blanked first, so the labels stay empty until a response with at
                // least one row arrives.
                mSectorRank.text = string.Empty;
                mPlanetRank.text = string.Empty;
                // Asks for one row for this user on the home planet, and OnInitPlanetData writes
                // the rank; the next request does the same for the home sector.
                mPlayerRequest = LeaderboardRequestManager.Inst.RequestLeaderboardByPlayer(RootView.Inst.HomePlanet, Config.Inst.USER_ID, 1, Call<LeaderboardResponse>.Make(OnInitPlanetData)); //set leaderboard 
                mSectorRequest = LeaderboardRequestManager.Inst.RequestLeaderboardByPlayer(RootView.Inst.HomeSector, Config.Inst.USER_ID, 1, Call<LeaderboardResponse>.Make(OnInitSectorData)); //set leaderboard 
            }
            TotalBattleResults();
            UpdatePlayerName();

            // add the profanity filter
            mNameLabel.onValidate -= ProfanityFilter.Inst.ValidatePlayerNameCharacter;
            // Detaching before attaching keeps a single validator on the input, and OnDestroy
            // removes it again.
            mNameLabel.onValidate += ProfanityFilter.Inst.ValidatePlayerNameCharacter;

            // enable the relocate button (we just assume it is on all the time)
            mRelocateButton.ButtonEnabled = true;
        }

        /// <summary>
        /// A value of 1 restores the captured width and activates the button; 0, any other number
        /// or an absent value sets the width to 0 and deactivates it. Example: a value of 1 with a
        /// captured width of 180 gives width 180, while a value of 2 hides the button.
        /// </summary>
        private void OnBindUpdate(Context obj)
        {
            if (mAchievementsButton == null) { return; }
            int val;
            if(!obj.TryGetValue(ACH_ENABLED_PATH, out val))
            {
                val = 0;
            }
            if(val == 1)
            {
                if (mInitialAchievementWidth > 0) { mAchievementsButton.width = mInitialAchievementWidth; }
                mAchievementsButton.gameObject.SetActive(true);
            }
            else
            {
                mAchievementsButton.width = 0;
                mAchievementsButton.gameObject.SetActive(false);
            }
        }


        /// <summary>
        /// Fills the nemesis and dominated-opponent panels. The values go into the shared
        /// dialog.playerProfile context so that the localized templates can read them through
        /// Process, and that context's data is cleared at the end. Underscores in the processed
        /// names become spaces.
        /// </summary>
        private void TotalBattleResults()
        {
            Context localContext = Context.Root.Get("dialog.playerProfile");

            // Nemesis attack
            if (mNemesis == null) { log.Error("Nemesis is null"); }
            else
            {
                String nemesis = BattleResultManager.Inst.GetNemisis();
                if (String.IsNullOrEmpty(nemesis))
                {
                    // Without a nemesis id, only the no-opponent label is shown.
                    mNemesis.mNoOpponent.text = Context.Root.Process(@"[/s.no_nemesis:U]");
                    mNemesis.HasOpponent(false);
                }
                else
                {
                    BattleResultController result = BattleResultManager.Inst
                        .GetMostRecentSummaryOfAttackByOpponentId(nemesis);
                    // The error is only logged; the opponent's name is then left empty.
                    if (result == null) { log.Error("The last nemesis battle result controller is null."); }

                    mNemesis.mOpponentId.text = nemesis;
                    localContext["nemesis"] = result != null ? result.OpponentName : string.Empty;
                    // Number of successful attacks by this opponent against the player, read by
                    // the nemesis_count template.
                    localContext["nemesisCount"] = BattleResultManager.Inst
                        .GetNumOfSucessfullAttacksByOpponentAgainstPlayer(nemesis);

                    // The processed template text has '_' turned into ' '; for example "Dark_Star"
                    // becomes "Dark Star".
                    mNemesis.mOpponentName.text = localContext.Process(@"[/s.nemesis_player]").Replace('_', ' ');
                    mNemesis.mTotalSuccessfulAttacks.text = localContext.Process(@"[/s.nemesis_count]");

                    mNemesis.HasOpponent(true);
                }
            }


            // Dominated attack
            if (mDominating == null) { log.Error("Dominating is null"); }
            else
            {
                String dominating = BattleResultManager.Inst.GetDominating();
                if (String.IsNullOrEmpty(dominating))
                {
                    mDominating.mNoOpponent.text = Context.Root.Process(@"[/s.no_domination:U]");
                    mDominating.HasOpponent(false);
                }
                else
                {
                    // Mirrors the nemesis branch with the roles swapped: it reads the player's
                    // most recent attack on this opponent and the player's success count against
                    // them.
                    BattleResultController result = BattleResultManager.Inst
                        .GetMostRecentSummaryOfAttackByPlayerAgainst(dominating);
                    if (result == null) { log.Error("The last dominated battle result controller is null."); }

                    localContext["domination"] = result != null ? result.OpponentName : string.Empty;
                    localContext["dominationCount"] = BattleResultManager.Inst
                       .GetNumOfSuccessfulAttacksByPlayerAgainst(dominating);

                    mDominating.mOpponentId.text = dominating;

                    mNemesis.mOpponentName.text = localContext.Process(@"[/s.nemesis_player]").Replace('_', ' ');
                    mNemesis.mTotalSuccessfulAttacks.text = localContext.Process(@"[/s.nemesis_count]");
                    mDominating.mOpponentName.text = localContext.Process(@"[/s.domination_player]").Replace('_', ' ');
                    mDominating.mTotalSuccessfulAttacks.text = localContext.Process(@"[/s.domination_count]");

                    mDominating.HasOpponent(true);
                }
            }

            // Removes the values written above from the shared context once the labels have been
            // set.
            Context.Root.ClearData("dialog.playerProfile");
        }

        /// <summary>
        /// Undoes what Start set up: the name validator, the player-info subscriptions, any
        /// leaderboard request not yet answered with rows, and the bind subscription.
        /// </summary>
        private void OnDestroy()
        {
            // remove the profanity filter
            mNameLabel.onValidate -= ProfanityFilter.Inst.ValidatePlayerNameCharacter;

            if (this.mPlayerInfo != null)
            {
                this.mPlayerInfo.OnXPtoNextLevelUpdated -= this.OnXPChanged;
                this.mPlayerInfo.OnNameChanged -= this.OnNameChangedReturn;
            }

            if (mPlayerRequest != null)
            {
                LeaderboardRequestManager.Inst.CancelRequest(mPlayerRequest);
                mPlayerRequest = null;
            }

            if (mSectorRequest != null)
            {
                LeaderboardRequestManager.Inst.CancelRequest(mSectorRequest);
                mSectorRequest = null;
            }

            if(mBindDispatch != null) { mBindDispatch.OnBindUpdate -= OnBindUpdate; }
        }

        #region Leaderboard

        /// <summary>
        /// Request recieved to Leaderboard server.
        /// </summary>
        public void OnInitPlanetData(LeaderboardResponse data)
        {
            // Only a PlayerLeaderboardResponse with at least one row updates the label; any other
            // response leaves it empty and keeps mPlayerRequest set for OnDestroy to cancel.
            // Example: a PlayerRank of 42 gives "#42".
            PlayerLeaderboardResponse playerResponse = data as PlayerLeaderboardResponse;
            if (playerResponse != null && playerResponse.Rows.Length > 0)
            {
                mPlanetRank.text = StringUtil.EmptyStringBuilder.Append("#").Append(playerResponse.Rows[0].PlayerRank.ToString()).ToString();
                mPlayerRequest = null;
            }
            // Cleared whatever the response contained.
            mLoadingData = false;
        }

        /// <summary>
        /// Request recieved to Leaderboard server.
        /// </summary>
        public void OnInitSectorData(LeaderboardResponse data)
        {
            // Handled like OnInitPlanetData, but for the sector rank and mSectorRequest.
            PlayerLeaderboardResponse playerResponse = data as PlayerLeaderboardResponse;
            if (playerResponse != null && playerResponse.Rows.Length > 0)
            {
                mSectorRank.text = StringUtil.EmptyStringBuilder.Append("#").Append(playerResponse.Rows[0].PlayerRank.ToString()).ToString();
                mSectorRequest = null;
            }
            mLoadingData = false;
        }


        /// <summary>
        /// Change to Leaderboard dialog
        /// </summary>
        public void OnOpenLeaderboards()
        {
            // Queues the leaderboard dialog prefab and, once its GameObject is delivered, opens
            // the Planet view; OnOpenLeaderboardsPlanet does the same.
            UIManager.Inst.QueueDialog("Leaderboard", "UIAssets/Prefabs/Leaderboard/Leaderboard.prefab", Call<GameObject>.Make((g) => g.GetComponent<LeaderboardController>().Init("Planet")), 50, 8);
            UpdatePlayerName();
        }

        /// <summary>
        /// Change to Leaderboard dialog
        /// </summary>
        public void OnOpenLeaderboardsPlanet()
        {
            UIManager.Inst.QueueDialog("Leaderboard", "UIAssets/Prefabs/Leaderboard/Leaderboard.prefab", Call<GameObject>.Make((g) => g.GetComponent<LeaderboardController>().Init("Planet")), 50, 8);
            UpdatePlayerName();
        }

        /// <summary>
        /// Change to Leaderboard dialog
        /// </summary>
        public void OnOpenLeaderboardsSector()
        {
            // Same dialog, opened on its Sector view.
            UIManager.Inst.QueueDialog("Leaderboard", "UIAssets/Prefabs/Leaderboard/Leaderboard.prefab", Call<GameObject>.Make((g) => g.GetComponent<LeaderboardController>().Init("Sector")), 50, 8);
            UpdatePlayerName();
        }
        #endregion

        #region player attributes
        
        /// <summary>
        /// The value passed in is not used; the label is rebuilt from the player-info context
        /// through the xp_of_total template.
        /// </summary>
        public void OnXPChanged(float newVal)
        {
            if (this.mPlayerInfo != null)
            {
                this.mToNextLevelLevelLabel.text = mPlayerInfo.CurrentContext.Process("[/s.xp_of_total]");
            }
        }

        /// <summary>
        /// Handler for the player-info OnNameChanged event; it passes the new name on to the
        /// name-change button.
        /// </summary>
        private void OnNameChangedReturn(string name)
        {
            mNameChangeButton.SucessfulNameChange(name);

        }

        /// <summary>
        /// Entry point of a rename. While the base is in combat only a warning is shown. Otherwise
        /// the typed name goes through the profanity check and either continues to OnChangeName or
        /// raises an error popup whose button reports to OnOKClick.
        /// </summary>
        public void OnNameChangedClicked()
        {
            if (RootView.Inst.BaseInCombat)
            {
                SpawnBaseInCombatWarning("[/s.name_change_base_attack]");
                return;
            }
            
            bool acceptable = ProfanityFilter.Inst.IsAcceptableBaseName(mNameLabel.value);
            
            if (acceptable)
            {
                this.OnChangeName();
            }
            else
            {
                // display error
                GenericPopupDialogController.ButtonSetup[] buttons = new GenericPopupDialogController.ButtonSetup[1]
                {
                    new GenericPopupDialogController.ButtonSetup ()
                    {
                        // Single red button whose id, ID_FAIL, makes OnOKClick mark the name
                        // change as failed.
                        buttonType = GenericPopupDialogController.ButtonType.Red,
                        label = "[/s.common_dialog_genbragpanel_accept_value]",
                        id = ID_FAIL,
                        contextpath = string.Empty,
                        isBackButtonDefault = true
                    }
                };

                GameEventManager.Inst.AddErrorPopupDialog("NAME_CHANGE_ERROR", "[/s.unity_generic_error]", "[/s.unity_name_change_error]", buttons, Call<GameObject>.Make(OnOKClick), true, false);
            }
        }

        /// <summary>
        /// Shared by the profanity-error popup and the combat-warning popup; both use the id
        /// "fail", so either one resets the name-change button before the input is restored to the
        /// current name.
        /// </summary>
        private void OnOKClick(GameObject g)
        {
            if (g.name == ID_FAIL)
            {
                mNameChangeButton.FailedNameChange();
            }
            UpdatePlayerName();
        }

        /// <summary>
        /// Only the ID_CHANGE button sends the typed name to the server; any other id, including
        /// "cancel", restores the input to the current name.
        /// </summary>
        private void OnConfirmationClick(GameObject g)
        {
            string name = g.name;
            if (name == ID_CHANGE) //change
            {
                // fire off the message to the server
                RootView.Inst.BaseComms.ChangePlayerName(this.mNameLabel.value);
            }
            else // Cancel 
            {
                UpdatePlayerName();
            }
        }

        /// <summary>
        /// Sets both the value and the placeholder of the name input from [name] processed in the
        /// player-info context, which discards unsaved edits. If the controller or its context is
        /// missing, it logs locally and remotely and leaves the input unchanged.
        /// </summary>
        private void UpdatePlayerName()
        {
            DebugUtils.Assert(this.mNameLabel != null, "mNameLabel is null");
            if (this.mPlayerInfo != null && this.mPlayerInfo.CurrentContext != null)
            {
                string playerName = this.mPlayerInfo.CurrentContext.Process("[name]");
                // set the player's name to that from the server
                this.mNameLabel.value = playerName;
                this.mNameLabel.defaultText = playerName;
            }
            else
            {
                log.Error("UpdatePlayerName ", mPlayerInfo == null ? "mPlayerInfo" : "mPlayerInfo.CurrentContext", " is null");
                log.Remote("Critical.Error PlayerProfileContent.UpdatePlayerName", "Null reference in UpdatePlayerName");
            }
        }

        /// <summary>
        /// Builds the rename confirmation popup and does nothing if the proposed name is unchanged.
        /// The player's context supplies isNameChangeFree (default -1) and type.nameChangeCost
        /// (default 0). A value of 0 with a positive cost gives a paid gold button, and 1 gives a
        /// free one. The new name goes into dialog.nameChange, and that data is cleared right after
        /// the popup is queued.
        /// </summary>
        private void OnChangeName()
        {
            // (a) check they actually changed their name
            if (!this.mNameChangeButton.IsProposedNameDifferent)
            {
                return;
            }

            string changeNameMessage = string.Empty;
            Context localContext = Context.Root.Get(this.mContextPathC.Path);

            // (b) is it free?
            int isNameChangeFree = localContext.GetValueOrElse("isNameChangeFree", -1);
            int cost = localContext.GetValueOrElse("type.nameChangeCost", 0);

            Context popupContext = Context.Root.Get("dialog.nameChange");
            popupContext["newName"] = this.mNameLabel.value;

            GenericPopupDialogController.ButtonSetup[] buttons = new GenericPopupDialogController.ButtonSetup[2];

            buttons[0] = new GenericPopupDialogController.ButtonSetup();
            buttons[0].buttonType = GenericPopupDialogController.ButtonType.Gold;

            if (isNameChangeFree == 0 && cost > 0)
            {
                changeNameMessage = "[/s.name_change_gold]";
                string color;
                // The cost label turns red when coins fall short. Example: 300 coins against a
                // cost of 500 gives #ff5959, and 500 or more gives white. A missing coin value
                // reads as -1, so the label is red for any positive cost.
                if (Context.Root.GetValueOrElse("/instances.base.Coins.cur", -1) < cost)
                {
                    color = "#ff5959";//red
                }
                else
                {
                    color = "#ffffff"; //white
                }
                // Scratch slots s0 and i0 carry the colour and the cost into the
                // name_change_cost_popup template.
                Context.Scratch["s0"] = color;
                Context.Scratch["i0"] = cost;
                buttons[0].label = Context.Scratch.Process("[/s.name_change_cost_popup]");
                buttons[0].id = ID_CHANGE;
                buttons[0].contextpath = string.Empty;
            }
            else if (isNameChangeFree == 1)
            {
                changeNameMessage = "[/s.name_change_free]";
                buttons[0].label = "[/s.common_free]"; //"Free";
                buttons[0].id = ID_CHANGE;
                buttons[0].contextpath = string.Empty;
            }
            
            buttons[1] = new GenericPopupDialogController.ButtonSetup();
            buttons[1].buttonType = GenericPopupDialogController.ButtonType.GenBlue;
            buttons[1].label = "[/s.contextbutton_cancel:U]"; //"Cancel";
            buttons[1].id = "cancel";
            buttons[1].contextpath = string.Empty;
            // The chosen message template is processed against the player's context, not against
            // dialog.nameChange.
            changeNameMessage = localContext.Process(changeNameMessage);


            GameEventManager.Inst.AddPopupDialog("CHANGE_NAME", "[/s.coin_store_message_name_change_title]", changeNameMessage, buttons, Call<GameObject>.Make(OnConfirmationClick), true, false, "UIAssets/Prefabs/UI/Popups/GenericPopupDialog.prefab", 40, 0);
            Context.Root.ClearData("dialog.nameChange");
        }

        /// <summary>
        /// Restores the name input before handing relocation to GameEventManager.
        /// </summary>
        public void OnRelocateClick()
        {
            UpdatePlayerName();
            GameEventManager.Inst.QueryRelocate();
        }

        #endregion

        #region Updates
        /// <summary>
        /// Command the GameEventManager to Spawn the Release Notes Dialog
        /// </summary>
        public void OnCommunityUpdatesClick()
        {
            GameEventManager.Inst.SpawnReleaseNotes("-1");
        }
        #endregion

        #region Manage Avatars
        /// <summary>
        /// reset the default avatar to the person whose avatar is being new used
        /// 
        /// Invoked from Profile Panel in the PlayerSettings Dialog
        /// </summary>
        public void OnAvatarRefreshClicked()
        {
            // Redownload the player device account images
            // only refresh once every 10 seconds
            if (Time.time - AvatarLoader.Inst.LastAvatarRefreshTime > 10.0f)
            {
                // Refreshes at most once per 10 seconds of Time.time. Example: a last refresh at
                // 5.0 and a click at 12.0 give a gap of 7, so the click is ignored; a click at
                // 15.5 gives 10.5 and proceeds. USER_ID must parse as an int, or int.Parse throws
                // before the timestamp is stored.
                log.Info("Refresh Avatar Image");

                // delete existing dl'd images
                AvatarLoader.Inst.ClearAvatarImage(int.Parse(Config.Inst.USER_ID));

                // track time of this refresh
                AvatarLoader.Inst.LastAvatarRefreshTime = Time.time;

                // download it again
                AvatarLoader.Inst.GetNativeDeviceAccountImage();

                // if we are active change them back to something else until they load back in again
                if (mPlayerAvatar != null)
                {
                    // The dialog's own avatar shows the default image and waits on the download
                    // requested above.
                    mPlayerAvatar.ResetToDefaultAvatar();
                    mPlayerAvatar.AddCallbackWithoutTriggeringDownload();
                }

                // Among the top-left HUD components, only those that are DesktopTopLeftController
                // have their avatar reset the same way; other types and null avatars are skipped.
                List<BaseHUDComponent> hudComponents = RootView.Inst.HudController.GetComponentsByAnchor(BaseHudController.AnchorPoint.TopLeft);
                for(int i = 0; i < hudComponents.Count; ++i)
                {
                    DesktopTopLeftController component = hudComponents[i] as DesktopTopLeftController;
                    if(component != null)
                    {
                        PlayerProfilePicture profilePic = (component).PlayerAvatar;

                        if(profilePic != null)
                        {
                            profilePic.ResetToDefaultAvatar();
                            profilePic.AddCallbackWithoutTriggeringDownload();
                            
                            log.Info("Reinit Top Left Hud Avatar ready for refreshed image");

                        }
                    }
                }


            }
        }
        #endregion

        /// <summary>
        /// Profile Tab Content PlayerXPBar Click Callback
        /// </summary>
        public void OnPlayerXPBarPressed()
        {
            this.UpdatePlayerName();
        }

        #region Achievements

        public void OnAchievementButtonClicked()
        {
            log.Info("OnAchievementButtonClicked");
            // The name input is reset first; the platform achievement window then opens only when
            // PlatformComms exists.
            this.UpdatePlayerName();

            if (RootView.Inst.PlatformComms != null)
            {

                RootView.Inst.PlatformComms.ShowAchievementWindow();

            }
        }
        #endregion


        /// <summary>
        /// Reverts any unsaved name edit whenever the tab is disabled or shown, before the base
        /// class runs.
        /// </summary>
        public override void OnTabContentDisabled()
        {
            UpdatePlayerName();
            base.OnTabContentDisabled();

        }

        public override void OnShow()
        {
            UpdatePlayerName();
            base.OnShow();

        }



        /// <summary>
        /// Error popup with one red button whose id "fail" equals ID_FAIL, so closing it goes
        /// through OnOKClick and marks the name change as failed.
        /// </summary>
        private void SpawnBaseInCombatWarning(string warning)
        {
            GenericPopupDialogController.ButtonSetup[] buttons = new GenericPopupDialogController.ButtonSetup[]
            {
                new GenericPopupDialogController.ButtonSetup()
                {
                    buttonType = GenericPopupDialogController.ButtonType.Red,
                    label = "[/s.common_dialog_genbragpanel_accept_value]",
                    id = "fail",
                    contextpath = string.Empty,
                    isBackButtonDefault = true
                }
            };
            GameEventManager.Inst.AddErrorPopupDialog("baseincombatfail", "[/s.unity_generic_error]", warning, buttons, Call<GameObject>.Make(OnOKClick), true, false);

        }

        private void OnFailClick(GameObject g)
        {
            UpdatePlayerName();
        }

    }
}
