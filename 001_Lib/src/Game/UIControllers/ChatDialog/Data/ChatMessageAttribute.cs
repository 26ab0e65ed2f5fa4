using System;

namespace Game.UIControllers.ChatDialog.Data
{
    /// <summary>
    /// The attributes of a chat message; the header carries them as their combined number, e.g.
    /// "3" for a private announcement.
    /// </summary>
    [Flags]
    public enum ChatMessageAttribute
    {
        None = 0,
        Private = 1,
        Announcement = 2,
    }
}
