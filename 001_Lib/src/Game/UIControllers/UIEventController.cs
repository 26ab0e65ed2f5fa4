/*
 * Static delegate fields act as a global event hub for context-menu button clicks and notification
 * clearing.
 */
using UnityEngine;
using Game.Controllers;
using Game.UIControllers.ContextMenu;

namespace Game.UIControllers
{
    public static class UIEventController
    {
        public delegate void OnContextMenuClick (ObjectController controller, ContextMenuController.ContextButton type);
        public delegate void OnClearNotifications ();

        /// <summary>
        /// Starting with an empty delegate lets callers invoke this with no subscribers without a
        /// null check.
        /// </summary>
        public static OnContextMenuClick onContextMenuClick = delegate {
        };

        public static OnClearNotifications onClearNotifications = delegate {
        };
    }
}
