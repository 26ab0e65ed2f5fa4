namespace Game.Utils
{
	/// <summary>
	/// The generic popup dialog; so far its button descriptions, which GameEventManager.AddPopupDialog
	/// takes.
	/// </summary>
	public static class GenericPopupDialogController
	{
		public enum ButtonType
		{
			GenBlue,
		}

		/// <summary>
		/// One button: its look, the id reported when clicked, and its label text.
		/// </summary>
		public class ButtonSetup
		{
			public ButtonType buttonType;
			public string id;
			public string label;
		}
	}
}
