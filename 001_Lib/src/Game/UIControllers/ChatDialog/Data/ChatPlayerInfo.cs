namespace Game.UIControllers.ChatDialog.Data
{
    /// <summary>
    /// The sender of a chat message, read from the header's player field "id,tag,name": the user id,
    /// the alliance tag (empty when the player has none) and the name, which may hold commas.
    /// default(ChatPlayerInfo) is no player.
    /// </summary>
    public struct ChatPlayerInfo
    {
        private const char SEPARATOR = ',';

        private string mId;
        private string mTag;
        private string mName;

        public ChatPlayerInfo(string str)
        {
            string[] split = str.Split(SEPARATOR, 3);
            mId = split[0];
            mTag = split.Length == 3 ? split[1] : string.Empty;
            mName = split.Length == 3 ? split[2] : null;
        }

        public bool IsValid { get { return !string.IsNullOrEmpty(mId) && !string.IsNullOrEmpty(mName); } }

        public string Id { get { return mId; } }

        /// <summary>
        /// The local player is the one whose id is the signed-in user's (Config.USER_ID).
        /// </summary>
        public bool IsLocalPlayer { get { return mId != null && mId == Config.Inst.USER_ID; } }

        /// <summary>
        /// The name with the alliance tag in front, e.g. "[ABC] Nova"; just the name without a tag.
        /// </summary>
        public string FullName { get { return string.IsNullOrEmpty(mTag) ? mName : "[" + mTag + "] " + mName; } }

        public string TaglessName { get { return mName; } }
    }
}
