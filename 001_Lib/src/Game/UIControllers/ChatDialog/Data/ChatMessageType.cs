/*
 * Names the kinds of chat-dialog messages, from player chat to system notices and macros.
 */
namespace Game.UIControllers.ChatDialog.Data
{
    public enum ChatMessageType
    {
        Chat,
        SystemInfo,
        SystemError,
        SystemPlayerLine,
        Macro,
    }
}
