/*
 * Holds the string tags that identify each dialog, so every caller refers to a dialog through one
 * shared constant instead of repeating the literal.
 */
namespace Game.UIControllers {
    public static class DialogTags {
        public const string PLAYER_SETTINGS_DIALOG = "PlayerSettings";
        public const string BOOKMARKS_DIALOG = "Bookmarks";
        public const string RELOCATION_MAIN_DIALOG = "Relocation";
        public const string RELOCATION_FRIEND_SELECTOR = "RelocationFriends";
        public const string RELOCATION_BLOCKER = "RelocationBlocker";
        public const string RELOCATION_VID = "RelocationVid";
        public const string RELOCATION_SUCCESS = "RelocationSuccess";
        public const string FLEET_IN_COMBAT = "FleetInCombat";
        public const string ALLIANCE_DIALOG = "Alliance";
        public const string LEADERBOARD_DIALOG = "Leaderboard";
        public const string STORE_DIALOG = "Store";
        public const string WHATS_NEW_DIALOG = "WhatsNew";
        public const string MISSIONS_DIALOG = "Missions";
        /// <summary>
        /// Unlike most tags here, this value is an abbreviation, not the constant's name; anything
        /// matching tags by value must use this exact string.
        /// </summary>
        public const string FIRST_WEEK_RETENTION = "FWRet";
        public const string BLUEPRINTS_DIALOG = "Blueprints";
        public const string SHIP_PACK_POPUP = "ShipPackPopup";
        public const string BLACKMARKET_DIALOG = "BlackMarket";
    }
}
