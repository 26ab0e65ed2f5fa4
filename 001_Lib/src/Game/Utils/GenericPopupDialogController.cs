using Lib.Core.Process;
using Lib.Engine.Entity.UI.UIManagement;
using Lib.Engine.GameData;
using UnityEngine;

namespace Game.Utils
{
	/// <summary>
	/// The generic popup dialog: a title, a body and its buttons, each a child object named by the
	/// button's id with its label (a UILabel) showing the button's text. A click on a button tells
	/// the popup's callback with that button's object and closes the popup.
	/// </summary>
	public class GenericPopupDialogController : DialogController
	{
		public enum ButtonType
		{
			GenBlue,
			Red,
			Gold,
		}

		/// <summary>
		/// One button: its look, the id reported when clicked, its label text, the data store path
		/// its label reads, and whether the back key presses it.
		/// </summary>
		public class ButtonSetup
		{
			public ButtonType buttonType;
			public string id;
			public string label;
			public string contextpath;
			public bool isBackButtonDefault;
		}

		private Call<GameObject> mOnClick;

		public string Title { get; private set; }
		public string Body { get; private set; }

		/// <summary>
		/// The one "OK" button of a popup that only tells something.
		/// </summary>
		public static ButtonSetup[] OkButtonSetup(ButtonType type)
		{
			return new ButtonSetup[] { new ButtonSetup { buttonType = type, id = "OK", label = "[/s.ok]" } };
		}

		/// <summary>
		/// Sets up the popup; the texts go through the data store's Process.
		/// </summary>
		public void Init(string title, string body, ButtonSetup[] buttons, Call<GameObject> onClick)
		{
			Title = Context.Root.Process(title);
			Body = Context.Root.Process(body);
			mOnClick = onClick;
			foreach (ButtonSetup b in buttons)
			{
				GameObject button = new GameObject(b.id);
				button.transform.SetParent(transform);
				button.AddComponent<UILabel>().text = Context.Root.Process(b.label ?? string.Empty);
			}
		}

		public void OnButtonClick(string id)
		{
			for (int i = 0; i < transform.childCount; i++)
			{
				GameObject button = transform.GetChild(i).gameObject;
				if (button.name == id)
				{
					if (mOnClick != null)
					{
						mOnClick.Process(button);
					}
					Close();
					return;
				}
			}
		}
	}
}
