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
		/// <summary>
		/// The one "OK" button of a popup that only tells something.
		/// </summary>
		public static ButtonSetup[] OkButtonSetup(ButtonType type)
		{
			return new ButtonSetup[] { new ButtonSetup { buttonType = type, id = "OK", label = "[/s.ok]" } };
		}

		public class ButtonSetup
		{
			public ButtonType buttonType;
			public string id;
			public string label;
		}
	}
}
