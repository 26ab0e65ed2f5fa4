namespace Game.UIControllers.ChatDialog.Data
{
    /// <summary>
    /// The kind of a chat channel; None (the default) is no channel.
    /// </summary>
    public enum ChatChannelType
    {
        None,
        Private,
        Planet,
        Sector,
        Group,
        Alliance,
    }
}
