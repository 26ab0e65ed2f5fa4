using System;
using System.Collections.Generic;
using System.Text;
using Game.Entity;
using Game.UIControllers.ChatDialog.Data;
using Lib.Core.Logging;
using Lib.Engine.Entity.UI.UIManagement;
using UnityEngine;

namespace Game.UIControllers.ChatDialog.Components
{
    /// <summary>
    /// The chat dialog, on the HUDChat layer from the HUD's making on. It takes the chat lines that
    /// RootView hands on (the hydra chat task's lines without the task): "join,&lt;channel&gt;",
    /// "leave,&lt;channel&gt;" and "msg,&lt;channel&gt;,&lt;header and body&gt;" (as ChatMessageInfo
    /// parses it). It keeps a tab per kind of channel (planet, sector, group, alliance), each on the
    /// channel it joined, and shows the active tab's messages as rows (its children, oldest first,
    /// stacked downwards; the oldest are hidden once the characters shown would pass the panel's
    /// vertex budget). A message with the id of one shown is its translation or original: the row
    /// holds both, showing the translation where the player translates the original's language.
    /// It also holds the colours of each kind of message, the ignored players and the link markup.
    /// </summary>
    public class ChatUIController : DialogController
    {
        private static Logger log = Log.GetLoggerForClass(typeof(ChatUIController));

        public const string DIALOG_TAG = "Chat";
        public const string PREFAB = "UIAssets/Prefabs/ChatDialog/ChatDialog.prefab";
        private const int HUD_CHAT_LAYER = 80;

        private const string JOIN = "join";
        private const string LEAVE = "leave";
        private const string MESSAGE = "msg";

        /// <summary>
        /// NGUI draws each character as a quad of four vertices.
        /// </summary>
        private const int VERTS_PER_CHARACTER = 4;

        [SerializeField]
        private bool IgnoreIcon = true;
        [SerializeField]
        private int MaxVerts = 65000;
        [SerializeField]
        private UIScrollView ScrollView = null;

        [SerializeField]
        private GameObject RowPrefab = null;
        [SerializeField]
        private int MaxMessages = 50;
        [SerializeField]
        private int MaxCharacters = 256;
        [SerializeField]
        private float AlertFadeTime = 0.5f;
        [SerializeField]
        private ChatChannelType StartTab = ChatChannelType.Planet;
        [SerializeField]
        private UISprite PlanetTabAlert = null;
        [SerializeField]
        private UISprite SectorTabAlert = null;
        [SerializeField]
        private UISprite GroupTabAlert = null;
        [SerializeField]
        private UISprite AllianceTabAlert = null;

        [SerializeField]
        private Color ChatColour = Color.white;
        [SerializeField]
        private Color PrivateColour = new Color(1f, 0.5f, 1f);
        [SerializeField]
        private Color AnnouncementColour = new Color(1f, 0.8f, 0f);
        [SerializeField]
        private Color SystemInfoColour = new Color(0.6f, 0.8f, 1f);
        [SerializeField]
        private Color SystemErrorColour = new Color(1f, 0.3f, 0.3f);
        [SerializeField]
        private Color PlayerNameColour = new Color(0.5f, 0.8f, 1f);
        [SerializeField]
        private Color HyperlinkColour = new Color(0f, 1f, 1f);

        private readonly HashSet<string> mIgnoredPlayers = new HashSet<string>();
        private readonly Dictionary<ChatChannelType, ChatTab> mTabs = new Dictionary<ChatChannelType, ChatTab>();
        private ChatTab mActiveTab;

        /// <summary>
        /// Opens the chat in the HUDChat layer, unless it is open.
        /// </summary>
        public static void Open()
        {
            if (UIManager.Inst.FindOpenDialog(DIALOG_TAG) == null)
            {
                UIManager.Inst.QueueDialog(DIALOG_TAG, PREFAB, null, HUD_CHAT_LAYER, 0);
            }
        }

        /// <summary>
        /// The tabs are made here, once the prefab's fields are set, and the chat lines heard.
        /// </summary>
        private void Start()
        {
            mTabs[ChatChannelType.Planet] = new ChatTab(this, ChatChannelType.Planet, PlanetTabAlert, AlertFadeTime, MaxMessages);
            mTabs[ChatChannelType.Sector] = new ChatTab(this, ChatChannelType.Sector, SectorTabAlert, AlertFadeTime, MaxMessages);
            mTabs[ChatChannelType.Group] = new ChatTab(this, ChatChannelType.Group, GroupTabAlert, AlertFadeTime, MaxMessages);
            mTabs[ChatChannelType.Alliance] = new ChatTab(this, ChatChannelType.Alliance, AllianceTabAlert, AlertFadeTime, MaxMessages);
            OnTabClicked(StartTab);
            RootView.Inst.OnChatMessage += OnChatMessage;
        }

        protected override void OnDestroy()
        {
            RootView.Inst.OnChatMessage -= OnChatMessage;
            base.OnDestroy();
        }

        public ChatTab ActiveTab { get { return mActiveTab; } }

        public ChatTab GetTab(ChatChannelType channel)
        {
            ChatTab tab;
            return mTabs.TryGetValue(channel, out tab) ? tab : null;
        }

        /// <summary>
        /// A tab's button: its tab becomes the active one and its messages are shown.
        /// </summary>
        public void OnTabClicked(ChatChannelType channel)
        {
            if (mActiveTab != null)
            {
                mActiveTab.OnDeactivate();
            }
            mActiveTab = mTabs[channel];
            mActiveTab.OnActivate();
            foreach (ChatRowController row in Rows())
            {
                row.transform.SetParent(null);
                Destroy(row.gameObject);
            }
            foreach (ChatMessageInfo msg in mActiveTab.Messages)
            {
                ShowMessage(msg);
            }
        }

        private void OnChatMessage(string line)
        {
            string[] parts = line.Split(',', 3);
            ChatChannelInfo channel = new ChatChannelInfo(parts.Length > 1 ? parts[1] : string.Empty);
            ChatTab tab = channel.IsValid ? GetTab(channel.Channel) : null;
            if (tab == null)
            {
                log.Warn("Chat line of no known channel dropped: ", line);
                return;
            }
            switch (parts[0])
            {
                case JOIN:
                    tab.OnJoinChannel(channel);
                    if (tab == mActiveTab)
                    {
                        OnTabClicked(tab.Channel);
                    }
                    break;
                case LEAVE:
                    tab.OnLeaveChannel(channel);
                    break;
                case MESSAGE:
                    OnChannelMessage(tab, channel, parts.Length > 2 ? parts[2] : string.Empty);
                    break;
                default:
                    log.Warn("Unknown chat line dropped: ", line);
                    break;
            }
        }

        /// <summary>
        /// A message of a channel the tab is on goes into its history and, on the active tab, into
        /// the rows; one whose header ChatMessageInfo refuses is dropped.
        /// </summary>
        private void OnChannelMessage(ChatTab tab, ChatChannelInfo channel, string str)
        {
            if (tab.ChannelInfo.ChId != channel.ChId)
            {
                log.Warn("Chat message of a channel not joined dropped: ", channel.ChId);
                return;
            }
            ChatMessageInfo msg;
            try
            {
                msg = new ChatMessageInfo(ChatMessageType.Chat, str, MaxCharacters);
            }
            catch (ArgumentException e)
            {
                log.Error("Chat message with a bad header dropped: ", str, " (", e.Message, ")");
                return;
            }
            if (!msg.IsValid)
            {
                log.Error("Chat message with a bad header dropped: ", str);
                return;
            }
            tab.AddMessage(msg);
            if (tab == mActiveTab)
            {
                ShowMessage(msg);
                RemoveRowsOutOfHistory();
            }
        }

        /// <summary>
        /// A new row for a new message id; for an id shown, the row's translation or original.
        /// </summary>
        private void ShowMessage(ChatMessageInfo msg)
        {
            foreach (ChatRowController shown in Rows())
            {
                if (shown.MessageInfo.MessageId == msg.MessageId)
                {
                    shown.TranslatedMessageInfo = msg;
                    bool translate = Config.Inst.ShouldTranslateLanguage(shown.OriginalMessageInfo.SourceLanguage);
                    shown.SetData(translate ? shown.TranslatedMessageInfo : shown.OriginalMessageInfo, mActiveTab.Channel);
                    return;
                }
            }
            ChatRowController row = ((GameObject)Instantiate(RowPrefab, Vector3.zero, Quaternion.identity)).GetComponent<ChatRowController>();
            AddRow(row);
            row.SetData(msg, mActiveTab.Channel);
        }

        /// <summary>
        /// The rows whose messages the tab's history no longer holds go.
        /// </summary>
        private void RemoveRowsOutOfHistory()
        {
            HashSet<string> kept = new HashSet<string>();
            foreach (ChatMessageInfo msg in mActiveTab.Messages)
            {
                kept.Add(msg.MessageId);
            }
            foreach (ChatRowController row in Rows())
            {
                if (!kept.Contains(row.MessageInfo.MessageId))
                {
                    row.transform.SetParent(null);
                    Destroy(row.gameObject);
                }
            }
            CheckMaxVertsAndUpdateRowPosition(true);
        }

        public bool IgnoreIconEnabled { get { return IgnoreIcon; } }
        public bool ScrollViewEnabled { get; set; }

        public Color ChatMessasgeColour { get { return ChatColour; } }
        public Color PrivateMessageColour { get { return PrivateColour; } }
        public Color AnnouncementMessageColour { get { return AnnouncementColour; } }

        /// <summary>
        /// The player name colour as an NGUI colour tag's hex, e.g. "80CCFF".
        /// </summary>
        public string PlayerNameColourStr { get { return ToHex(PlayerNameColour); } }

        public Color GetColorForSystemMessage(ChatMessageType type)
        {
            return type == ChatMessageType.SystemError ? SystemErrorColour : SystemInfoColour;
        }

        /// <summary>
        /// Takes a row into the dialog: under this object, last, with its ignore requests handled here.
        /// </summary>
        public void AddRow(ChatRowController row)
        {
            row.transform.SetParent(transform);
            row.Init(this, ScrollView);
            row.OnIgnoreUser += OnIgnoreUser;
        }

        public bool IsPlayerIgnored(ChatPlayerInfo player)
        {
            return player.IsValid && mIgnoredPlayers.Contains(player.Id);
        }

        private void OnIgnoreUser(ChatPlayerInfo player, bool ignore)
        {
            log.Info(ignore ? "Ignoring player: " : "Unignoring player: ", player.Id);
            if (ignore)
            {
                mIgnoredPlayers.Add(player.Id);
            }
            else
            {
                mIgnoredPlayers.Remove(player.Id);
            }

            foreach (ChatRowController row in Rows())
            {
                row.UpdateIgnoreButtonState();
            }
        }

        /// <summary>
        /// Shows a "map,x,y" location as a link: underlined, in the hyperlink colour.
        /// </summary>
        public void WrapHyperlink(string link, StringBuilder sb)
        {
            sb.Append('[').Append(ToHex(HyperlinkColour)).Append("][u]").Append(link).Append("[/u][-]");
        }

        /// <summary>
        /// Keeps the newest rows whose characters fit the vertex budget and hides the older ones;
        /// with updatePositions, stacks the shown rows downwards by their heights.
        /// </summary>
        public void CheckMaxVertsAndUpdateRowPosition(bool updatePositions)
        {
            List<ChatRowController> rows = Rows();
            int verts = 0;
            for (int i = rows.Count - 1; i >= 0; --i)
            {
                verts += rows[i].NumDisplayedCharacters * VERTS_PER_CHARACTER;
                rows[i].gameObject.SetActive(verts <= MaxVerts);
            }

            if (updatePositions)
            {
                float y = 0;
                foreach (ChatRowController row in rows)
                {
                    if (row.gameObject.activeSelf)
                    {
                        row.transform.localPosition = new Vector3(0, y, 0);
                        y -= row.Height;
                    }
                }
            }
        }

        private List<ChatRowController> Rows()
        {
            List<ChatRowController> rows = new List<ChatRowController>();
            for (int i = 0; i < transform.childCount; ++i)
            {
                ChatRowController row = transform.GetChild(i).GetComponent<ChatRowController>();
                if (row != null)
                {
                    rows.Add(row);
                }
            }
            return rows;
        }

        private static string ToHex(Color c)
        {
            return ((int)(c.r * 255)).ToString("X2") + ((int)(c.g * 255)).ToString("X2") + ((int)(c.b * 255)).ToString("X2");
        }
    }
}
