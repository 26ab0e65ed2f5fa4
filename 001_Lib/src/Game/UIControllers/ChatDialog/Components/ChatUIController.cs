using System.Collections.Generic;
using System.Text;
using Game.UIControllers.ChatDialog.Data;
using Lib.Core.Logging;
using UnityEngine;

namespace Game.UIControllers.ChatDialog.Components
{
    /// <summary>
    /// The chat dialog's controller, as far as its rows and tabs use it: the colours of each kind of
    /// message, the list of ignored players, the hyperlink markup, and the layout of its rows (its
    /// children, oldest first, stacked downwards; the oldest are hidden once the characters shown
    /// would pass the panel's vertex budget).
    /// </summary>
    public class ChatUIController : MonoBehaviour
    {
        private static Logger log = Log.GetLoggerForClass(typeof(ChatUIController));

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
