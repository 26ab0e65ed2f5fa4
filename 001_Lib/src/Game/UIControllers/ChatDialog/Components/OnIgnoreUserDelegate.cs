using Game.UIControllers.ChatDialog.Data;

namespace Game.UIControllers.ChatDialog.Components
{
    /// <summary>
    /// A row asks to ignore (true) or stop ignoring (false) the sender of its message.
    /// </summary>
    public delegate void OnIgnoreUserDelegate(ChatPlayerInfo player, bool ignore);
}
