/*
 * Serializable data for one input help category: labels, a disable flag and its lines.
 */
namespace Game.UIControllers.PlayerSettingsDialog.Components.Settings.Subsettings.InputHelpLineControllers {
    [System.Serializable]
    public struct InputCategoryData {
        public string DebugName;
        public bool Disabled;
        public string CategoryName;
        public InputLineData[] Lines;
    }
}
