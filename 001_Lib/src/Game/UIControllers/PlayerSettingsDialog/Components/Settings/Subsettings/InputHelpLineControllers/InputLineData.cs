namespace Game.UIControllers.PlayerSettingsDialog.Components.Settings.Subsettings.InputHelpLineControllers {
    /// <summary>
    /// One line of the input help of a category; nothing in the build reads its fields yet.
    /// </summary>
    [System.Serializable]
    public struct InputLineData {
    }
}
