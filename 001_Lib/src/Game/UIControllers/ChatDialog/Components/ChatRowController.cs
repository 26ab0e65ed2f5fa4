/*
 * Drives one row of a scrolling chat list. SetData takes a ChatMessageInfo and a channel and picks
 * one of three layouts: player chat or macro, a system line with ignore buttons, or a plain system
 * message. It fills the labels and colours from the owning ChatUIController, then measures the row
 * and tells the controller when its height changes. Init must run first, because it caches the
 * transform and controller that the later calls rely on. Clicks go through OnRowClicked, which
 * either follows a map-coordinate hyperlink in the body or swaps between the original and
 * translated copies of the message that the row holds.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Game.Entity;
using Game.UIControllers.ChatDialog.Data;
using Game.Utils;
using Lib.Core;
using Lib.Core.Logging;
using Lib.Core.Utils;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.UIControllers.ChatDialog.Components
{
    
    public sealed class ChatRowController : MonoBehaviour
    {
        #region Properties
        private static Logger log = Log.GetLoggerForClass(typeof(ChatRowController));

        /// <summary>
        /// Finds a map hyperlink written as three comma-separated numbers: a map id of at least
        /// three digits, then two coordinates of one to three digits each. For "1234,5,67" the
        /// groups are 1234, 5 and 67, so a successful match has four groups, counting the whole
        /// match.
        /// </summary>
        private static readonly Regex LOCATION_HYPERLINK_EXP = new Regex(@"(\d{3,})\,(\d{1,3})\,(\d{1,3})", RegexOptions.Singleline);
        /// <summary>
        /// Last accepted hyperlink match in the body. It is null when the body has none or the map
        /// id was rejected, and HasClickedOnHyperlink treats null as no link.
        /// </summary>
        private Match mHyperlinkMatch = null;

        [SerializeField]
        private UIWidget OwnerWidgit = null;
        [SerializeField]
        private TweenAlpha AlphaTween = null;

        [SerializeField]
        private UISprite RoomIcon = null;

        [SerializeField]
        private UIDragScrollView DragScrollView = null;

        [SerializeField]
        private UIWidget IgnoreButton = null;

        [SerializeField]
        private UIWidget UnignoreButton = null;

        [SerializeField]
        private UIWidget IgnoreButtonBoarder = null;

        [SerializeField]
        private UILabel NameLabel = null;
        [SerializeField]
        private UILabel BodyLabel = null;
        [SerializeField]
        private Collider BodyCollider = null;
        [SerializeField]
        private UILabel SysMessageLabel = null;
        [SerializeField]
        private UILabel SysMsgWithButton = null;

        /// <summary>
        /// Sprite names for the room icon, chosen by channel. Init turns empty values into null,
        /// and a channel without a name hides the icon.
        /// </summary>
        [SerializeField]
        private string SectorSpriteName = string.Empty;
        [SerializeField]
        private string PlanetSpriteName = string.Empty;
        [SerializeField]
        private string GroupSpriteName = string.Empty;

        [SerializeField]
        private GameObject TranslateIcon = null;

        /// <summary>
        /// Row height in the row's local space, set by RecalculateHeight.
        /// </summary>
        private float mHeight = 0;
        private Transform mTransform;

        private ChatUIController mController;
        private ChatChannelType mChannel = ChatChannelType.None;

        private bool mTranslationInBlock = false;

        /// <summary>
        /// Message currently displayed; SetData replaces it.
        /// </summary>
        private ChatMessageInfo mMessageInfo = default(ChatMessageInfo);
        // These can be different, if a message is translated on the server it might
        // have an 'OriginalMessageInfo' that is different.  In that case, mMessageInfo will
        // represent the locally preferred translated message (if any), but all 3 sources
        // of information are kept track of.
        private ChatMessageInfo mOriginalMessageInfo = default(ChatMessageInfo);
        private ChatMessageInfo mTranslatedMessageInfo = default(ChatMessageInfo);

        public event OnIgnoreUserDelegate OnIgnoreUser;
        #endregion

        public ChatChannelType Channel { get { return mChannel; } }

        /// <summary>
        /// Marks a row that continues the previous message from the same sender. Such rows hide the
        /// ignore buttons and, when there is no name label, skip the name prefix. Set it before
        /// SetData, since the layout reads it.
        /// </summary>
        public bool ContinuationMessage { get; set; }

        /// <summary>
        /// Setting this also shows or hides the translate icon to match; ClearMessages resets it to
        /// false.
        /// </summary>
        public bool TranslationInBlock
        {
            get { return mTranslationInBlock; }
            set
            {
                mTranslationInBlock = value;
                if (TranslateIcon != null)
                {
                    TranslateIcon.SetActive(value);
                }
            }
        }

        public ChatMessageInfo MessageInfo
        {
            get { return mMessageInfo; }
        }

        public ChatMessageInfo OriginalMessageInfo
        {
            get { return mOriginalMessageInfo; }
        }

        public ChatMessageInfo TranslatedMessageInfo
        {
            get { return mTranslatedMessageInfo; }
            // Records another version of the message. The first call snapshots the shown message
            // as the original. If that original already carries a target language, it is itself a
            // translation, so the two swap: it becomes the translated copy and the new value
            // becomes the original. For example, a row showing a French translation that then
            // receives the untranslated text keeps the French as the translated copy and the plain
            // text as the original.
            set
            {
                if (string.IsNullOrEmpty(mOriginalMessageInfo.MessageId))
                {
                    mOriginalMessageInfo = MessageInfo;
                }
                
                if (!string.IsNullOrEmpty(OriginalMessageInfo.TargetLanguage)) 
                {
                    mTranslatedMessageInfo = mOriginalMessageInfo;
                    mOriginalMessageInfo = value;
                }
                else
                {
                    mTranslatedMessageInfo = value;
                }
            }
        }



        /// <summary>
        /// Resets all three message copies and the row flags so the row can be reused. The
        /// translate icon is hidden both through the TranslationInBlock setter and directly.
        /// </summary>
        public void ClearMessages()
        {
            mMessageInfo = default(ChatMessageInfo);
            mOriginalMessageInfo = mMessageInfo;
            mTranslatedMessageInfo = mMessageInfo;
            ContinuationMessage = false;
            TranslationInBlock = false;

            if (TranslateIcon != null)
            {
                TranslateIcon.SetActive(false);
            }
        }

        public float Height { get { return mHeight; } }
        public Transform CachedTransform { get { return mTransform; } }
        public UIWidget Widgit { get { return OwnerWidgit; } }
        public TweenAlpha AlphaAnimator { get { return AlphaTween; } }
        public int NumDisplayedCharacters { get; private set; }

        /// <summary>
        /// Must run before SetData: it caches the transform used for measuring and the controller
        /// used for colours, ignore state and row layout updates. Drag scrolling stays off until
        /// SetupChatMessage applies the controller's setting.
        /// </summary>
        public void Init(ChatUIController controller, UIScrollView scrollView)
        {
            mTransform = transform;
            mController = controller;

            if(DragScrollView != null)
            {
                DragScrollView.scrollView = scrollView;
                DragScrollView.enabled = false;
            }

            if(string.IsNullOrEmpty(SectorSpriteName))
            {
                SectorSpriteName = null;
            }
            if(string.IsNullOrEmpty(PlanetSpriteName))
            {
                PlanetSpriteName = null;
            }
            if(string.IsNullOrEmpty(GroupSpriteName))
            {
                GroupSpriteName = null;
            }
        }

        /// <summary>
        /// Raises OnIgnoreUser with true only when the controller allows ignoring, a listener is
        /// attached and the sender is a valid player other than the local one. Otherwise the click
        /// does nothing.
        /// </summary>
        public void OnIgnoreButtonClick()
        {
            if(mController == null || mController.IgnoreIconEnabled == false)
                return;

			if(this.OnIgnoreUser != null)
			{
                if (this.mMessageInfo.Player.IsValid)
                {
                    if(!this.mMessageInfo.Player.IsLocalPlayer)
                    {
                        this.OnIgnoreUser(this.mMessageInfo.Player, true);
                    }
                }
			}
        }
        /// <summary>
        /// Same checks as OnIgnoreButtonClick, but passes false to lift the ignore.
        /// </summary>
        public void OnUnIgnoreButtonClick()
        {
            if (mController == null || mController.IgnoreIconEnabled == false)
                return;

            if (this.OnIgnoreUser != null)
            {
                if (this.mMessageInfo.Player.IsValid)
                {
                    if (!this.mMessageInfo.Player.IsLocalPlayer)
                    {
                        this.OnIgnoreUser(this.mMessageInfo.Player, false);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the message and channel, lays out the row for its type, sets the room icon and
        /// remeasures. The body collider starts enabled only when a translated copy exists, so that
        /// a click can toggle versions; SetupChatMessage enables it again when it finds a valid
        /// hyperlink. ContinuationMessage must already be set for this message.
        /// </summary>
        public void SetData(ChatMessageInfo info, ChatChannelType channel)
        {
            BodyCollider.enabled = !string.IsNullOrEmpty(mTranslatedMessageInfo.MessageId);
            mHyperlinkMatch = null; // Clear hyper link match to ensure no errors are given if
                                    // it fails to updated after this. 

            mMessageInfo = info;
            mChannel = channel;

            // Chat and Macro get the name-and-body layout, SystemPlayerLine gets a system line
            // with ignore buttons, and any other type is a plain system message.
            switch (mMessageInfo.MessageType)
            {
                case ChatMessageType.Chat:
                case ChatMessageType.Macro:
                {
                    SetupChatMessage(channel);
                    break;
                }
                case ChatMessageType.SystemPlayerLine:
                {
                    SetupPlayerLineSystemMessage();
                    break;
                }
                default:
                {
                    SetupSystemMessage();
                    break;
                }
            }

            if (RoomIcon != null)
            {
                string spriteToUse = null;

                // Only the Planet, Sector and Group channels have an icon; other channels leave
                // spriteToUse null, which hides it.
                switch (channel)
                {
                case ChatChannelType.Planet:
                    spriteToUse = PlanetSpriteName;
                    break;
                case ChatChannelType.Sector:
                    spriteToUse = SectorSpriteName;
                    break;
                case ChatChannelType.Group:
                    spriteToUse = GroupSpriteName;
                    break;
                }
                if (!string.IsNullOrEmpty(spriteToUse) )
                {
                    RoomIcon.spriteName = spriteToUse;
                    RoomIcon.enabled = true; // show it
                }
                else
                {
                    RoomIcon.enabled = false; // hide it
                }
            }


            RecalculateHeight();
        }

        /// <summary>
        /// Measures the row as the vertical extent, in the row's local space, of the widgets the
        /// current layout shows. minY and maxY start at 0, so the row origin is always inside the
        /// range: corners from y = -40 to 10 give 50, while corners from 5 to 20 give 20. A change
        /// in height asks the controller to reposition rows, so Init must have supplied the
        /// controller.
        /// </summary>
        private void RecalculateHeight()
        {
            float oldHeight = this.Height;

            float minY = 0, maxY = 0;
            var toLocal = mTransform.worldToLocalMatrix;

            Action<UIWidget> updateMinMaxWithWidget = (UIWidget w) =>
            {
                if (w != null)
                {
                    var corners = w.worldCorners;
                    for (int i = 0; i < 4; ++i)
                    {
                        var localPos = toLocal.MultiplyPoint3x4(corners[i]);
                        minY = Mathf.Min(localPos.y, minY);
                        maxY = Mathf.Max(localPos.y, maxY);
                    }
                }
            };

            // The room icon is measured whenever it is assigned, whether or not SetData enabled
            // it.
            updateMinMaxWithWidget(this.RoomIcon);

            if (this.mMessageInfo.MessageType == ChatMessageType.Chat
                || this.mMessageInfo.MessageType == ChatMessageType.Macro)
            {
                updateMinMaxWithWidget(this.BodyLabel);
                // The ignore border adds height only when the buttons can appear: the sender is
                // not local and the controller has ignoring enabled.
                if (this.mMessageInfo.Player.IsLocalPlayer == false &&
                     mController != null &&
                     mController.IgnoreIconEnabled)
                {
                    updateMinMaxWithWidget(this.IgnoreButtonBoarder);
                }
            }
            else if (this.mMessageInfo.MessageType == ChatMessageType.SystemPlayerLine)
            {
                updateMinMaxWithWidget(this.SysMsgWithButton);
                if (this.mMessageInfo.Player.IsLocalPlayer == false &&
                    mController != null &&
                    mController.IgnoreIconEnabled)
                {
                    updateMinMaxWithWidget(this.IgnoreButtonBoarder);
                }
            }
            else
            {
                updateMinMaxWithWidget(this.SysMessageLabel);
            }

            mHeight = (maxY - minY);

            if (oldHeight != mHeight)
            {
                mController.CheckMaxVertsAndUpdateRowPosition(true);
            }
        }

        /// <summary>
        /// Hides the ignore, unignore and border widgets, skipping any that are not assigned.
        /// </summary>
        private void HideIgnoreButtons()
        {
            if (this.IgnoreButton != null)
            {
                IgnoreButton.gameObject.SetActive(false);
            }

            if (this.IgnoreButtonBoarder != null)
            {
                IgnoreButtonBoarder.gameObject.SetActive(false);
            }

            if (this.UnignoreButton != null)
            {
                this.UnignoreButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Shows one of the ignore and unignore buttons, chosen by whether the controller reports
        /// the sender as ignored, plus the border. Local players and continuation rows get no
        /// buttons. Message types other than Chat, Macro and SystemPlayerLine are left unchanged
        /// here, because their setup hides the buttons itself.
        /// </summary>
        public void UpdateIgnoreButtonState()
        {
            if (this.mController == null || this.mController.IgnoreIconEnabled == false)
            {
                HideIgnoreButtons();
                return;
            }

            if(this.mMessageInfo.MessageType == ChatMessageType.Chat
                || this.mMessageInfo.MessageType == ChatMessageType.Macro
                || this.mMessageInfo.MessageType == ChatMessageType.SystemPlayerLine)
            {
                if (this.mMessageInfo.Player.IsLocalPlayer || this.ContinuationMessage)
                {
                    HideIgnoreButtons();
                }
                else
                {
                    bool isPlayerIgnored = mController.IsPlayerIgnored(this.mMessageInfo.Player);

                    if(this.IgnoreButton != null)
                    {
                        this.IgnoreButton.gameObject.SetActive(!isPlayerIgnored);
                    }

                    if (this.IgnoreButtonBoarder != null)
                    {
                        this.IgnoreButtonBoarder.gameObject.SetActive(true);
                    }

                    if(this.UnignoreButton != null)
                    {
                        this.UnignoreButton.gameObject.SetActive(isPlayerIgnored);
                    }
                }
            }
        }

        

        /// <summary>
        /// Shows the body in SysMsgWithButton with the controller's system colour and lets
        /// UpdateIgnoreButtonState decide the buttons. The name and chat body labels are hidden.
        /// </summary>
        private void SetupPlayerLineSystemMessage()
        {
          
            if (NameLabel != null)
            {
                NameLabel.enabled = false;
            }
            BodyLabel.enabled = false;
            SysMessageLabel.enabled = false;
            
            UpdateIgnoreButtonState();

            SysMsgWithButton.enabled = true;
            SysMsgWithButton.text = mMessageInfo.Body;
            SysMsgWithButton.color = mController.GetColorForSystemMessage(mMessageInfo.MessageType);
            NumDisplayedCharacters = mMessageInfo.Body.Length;
        }

        /// <summary>
        /// Plain system layout: only SysMessageLabel is shown, coloured by message type, and the
        /// ignore buttons are always hidden.
        /// </summary>
        private void SetupSystemMessage()
        {
            if (NameLabel != null)
            {
                NameLabel.enabled = false;
            }
            BodyLabel.enabled = false;
            SysMsgWithButton.enabled = false;
            HideIgnoreButtons();
            
            SysMessageLabel.enabled = true;
            SysMessageLabel.text = mMessageInfo.Body;
            SysMessageLabel.color = mController.GetColorForSystemMessage(mMessageInfo.MessageType);
            NumDisplayedCharacters = mMessageInfo.Body.Length;
        }
        
        /// <summary>
        /// Builds the chat layout. The sender name comes from TaglessName in Alliance channels and
        /// FullName elsewhere, and is sanitised for display. With a NameLabel, the name goes there.
        /// Without one, it is prefixed to the body in the controller's name colour on its own line,
        /// unless the message is an announcement or a continuation. An Alliance announcement that
        /// is not a continuation is instead prefixed with the processed message-of-the-day text.
        /// </summary>
        private void SetupChatMessage(ChatChannelType channel)
        {
            SysMessageLabel.enabled = false;
            SysMsgWithButton.enabled = false;

            if (NameLabel != null)
            {
                NameLabel.enabled = true;
            }

            BodyLabel.enabled = true;

            // Announcements, local messages and continuations never show ignore buttons.
            if (this.mMessageInfo.Player.IsLocalPlayer || this.mMessageInfo.Announcement || this.ContinuationMessage)
            {
                HideIgnoreButtons();
            }
            else
            {
                UpdateIgnoreButtonState();
            }

            int numChars = 0;

            string body = mMessageInfo.Body;

            if (NameLabel != null)
            {
                string mPlayerName = string.Empty;
                // Announcements show an empty name, which adds nothing to the count.
                if (!mMessageInfo.Announcement)
                {
                    mPlayerName = StringUtil.SanitiseUserStringForDisplay((channel == ChatChannelType.Alliance) ? mMessageInfo.Player.TaglessName : mMessageInfo.Player.FullName);
                }
                NameLabel.text = mPlayerName;
                numChars += mPlayerName.Length;
            }
            else if(!mMessageInfo.Announcement && !ContinuationMessage)
            {
                var p = StringUtil.SanitiseUserStringForDisplay((channel == ChatChannelType.Alliance) ? mMessageInfo.Player.TaglessName : mMessageInfo.Player.FullName);
                // The result is "[colour]name[-]", then a newline, then the body; this markup is
                // counted in NumDisplayedCharacters below.
                body = StringUtil.EmptyStringBuilder.Append('[').Append(this.mController.PlayerNameColourStr).Append("]").Append(p).Append("[-]").Append('\n').Append(body).ToString();
            }
            else if (channel == ChatChannelType.Alliance && !ContinuationMessage)
            {
                body = StringUtil.EmptyStringBuilder.Append(Context.Root.Process("[/s.chat_alliance_message_of_the_day]")).Append(body).ToString();
            }
        

            // For example, a five-character name in NameLabel and a twelve-character body give 17.
            numChars += body.Length;

            // The hyperlink is used only when the match succeeds and its map id both parses and is
            // a valid meta map id. Otherwise the body is shown as it is and mHyperlinkMatch is
            // cleared.
            this.mHyperlinkMatch = LOCATION_HYPERLINK_EXP.Match(body);
            int mapID;
            if (this.mHyperlinkMatch == null || this.mHyperlinkMatch.Success == false ||
                this.mHyperlinkMatch.Groups.Count != 4 ||
                 int.TryParse(mHyperlinkMatch.Groups[1].Value, out mapID) == false ||
                 RootView.Inst.IsValidMetaMapId(mapID) == false)
            {
                mHyperlinkMatch = null;
                BodyLabel.text = body;
            }
            else
            {
                BodyCollider.enabled = true;
                // Only the first match is wrapped; the text on either side of it is copied
                // unchanged.
                string bodyStart = body.Substring(0, mHyperlinkMatch.Index);
                string bodyEnd = body.Substring(mHyperlinkMatch.Index + mHyperlinkMatch.Length);
                StringBuilder bodyMessage = StringUtil.EmptyStringBuilder.Append(bodyStart);
                this.mController.WrapHyperlink(mHyperlinkMatch.Value, bodyMessage);
                bodyMessage.Append(bodyEnd);
                BodyLabel.text = bodyMessage.ToString();
            }

            // Announcements take their own colour. Private and public messages use their own
            // colours, scaled by 0.8 in every channel, alpha included, when the message has a
            // target language, so translated text is dimmer.
            if (this.mMessageInfo.Announcement)
            {
                BodyLabel.color = mController.AnnouncementMessageColour;
            }
            else if (this.mMessageInfo.Private)
            {
                if (string.IsNullOrEmpty(this.mMessageInfo.TargetLanguage))
                {
                    BodyLabel.color = mController.PrivateMessageColour;
                }
                else
                {
                    BodyLabel.color = mController.PrivateMessageColour * 0.8f;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.mMessageInfo.TargetLanguage))
                {
                    BodyLabel.color = mController.ChatMessasgeColour;
                }
                else
                {
                    BodyLabel.color = mController.ChatMessasgeColour * 0.8f;
                }
            }

            //we need to call this after messageInfo has been filled out so ContinuationMessage has the right value.
            ScrollViewEnabled(mController.ScrollViewEnabled);

            NumDisplayedCharacters = numChars;

        }

        /// <summary>
        /// Turns drag scrolling on this row on or off; it does nothing without a DragScrollView.
        /// </summary>
        public void ScrollViewEnabled(bool enabled)
        {
            if (DragScrollView != null)
            {
                DragScrollView.enabled = enabled;
            }
        }


        /// <summary>
        /// A click on the hyperlink text navigates; any other click on the row toggles between the
        /// original and translated text.
        /// </summary>
        public void OnRowClicked()
        {
            log.Info("OnRowClicked");
            if (HasClickedOnHyperlink())
            {
                GoToHyperlink();
            }
            else
            {
                ToggleTranslationAndOriginal();
            }
        }

        public void OnTranslateIconClicked()
        {
            log.Info("OnTranslateIconClicked");
            GameEventManager.Inst.SpawnPlayerSettings("settings");
        }

        /// <summary>
        /// Acts only once both versions exist. If the shown message has no target language it is
        /// the original, so the translated copy is shown, and the other way round. SetData then
        /// re-runs the whole layout.
        /// </summary>
        private void ToggleTranslationAndOriginal()
        {
            log.Trace("ToggleTranslationAndOriginal");
            if (!string.IsNullOrEmpty(mOriginalMessageInfo.MessageId) && 
                !string.IsNullOrEmpty(mTranslatedMessageInfo.MessageId))
            {
                SetData(string.IsNullOrEmpty(mMessageInfo.TargetLanguage) ? mTranslatedMessageInfo : mOriginalMessageInfo, mChannel);
            }
        }

        /// <summary>
        /// Reads the map id and coordinates from the stored match and checks the id again; a
        /// rejected id opens a popup instead of navigating. It relies on mHyperlinkMatch being
        /// non-null, which OnRowClicked ensures through HasClickedOnHyperlink.
        /// </summary>
        private void GoToHyperlink()
        {
            log.Info("Attempting to navigate to hyperlink: ", this.mHyperlinkMatch.Value);
            int mapID = int.Parse(this.mHyperlinkMatch.Groups[1].Value);
            int xCoord = int.Parse(this.mHyperlinkMatch.Groups[2].Value);
            int yCoord = int.Parse(this.mHyperlinkMatch.Groups[3].Value);
            if (RootView.Inst.IsValidMetaMapId(mapID))
            {

                RootView.Inst.NavigateToMetaViewCoords(mapID, new Vector2(xCoord, yCoord));
            }
            else
            {
                GenericPopupDialogController.ButtonSetup[] lButtons =
                    {   
                        new GenericPopupDialogController.ButtonSetup() { buttonType = GenericPopupDialogController.ButtonType.GenBlue, id = "ok", label = "[/s.ok:U]"} 
                    };
                
                GameEventManager.Inst.AddPopupDialog("INVALID_SECTOR",
                    "[/s.dialog_mr_title]",
                    "[/s.chat_hyperlink_not_in_sector]",
                    lButtons);
            }
        }

        #region Deprecated from anination side hyperlink rollovers being removed
        public void OnHyperlinkClick()
        {
            log.Remote("Error.ChatRowController.OnHyperlinkClick", "Depreciated function. Please set prefab to call OnRowClicked instead");
            OnRowClicked();
        }

        /// <summary>
        /// Checks that the stored match is usable, then matches again against the label's processed
        /// text, because character indices must refer to what is drawn. The hit index must fall in
        /// [start, end): for a match at index 10 of length 9, characters 10 to 18 count. A failed
        /// match has index 0 and an empty value, so the range is empty and the result is false.
        /// </summary>
        public bool HasClickedOnHyperlink()
        {
            if (mHyperlinkMatch == null || 
                mHyperlinkMatch.Success == false ||
                mHyperlinkMatch.Groups == null ||
                mHyperlinkMatch.Groups.Count != 4)
            {
                return false;
            }

            // Get the match again as this may have been RTL converted.
            var m = LOCATION_HYPERLINK_EXP.Match(BodyLabel.processedText);
            if (m != null)
            {
                int startIndex = m.Index;
                int endIndex = startIndex + m.Value.Length;
                // Mouse position in world space from the UI camera, used to find the character
                // under the pointer.
                Vector3 mouseRayPos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
                var index = BodyLabel.GetCharacterIndex(mouseRayPos);
                if (index >= startIndex && index < endIndex)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }

}
