using UnityEngine;

namespace Game.UIControllers.Common.MultiStateButton
{
	/// <summary>
	/// A button with named looks ("normal", "active", "selected", ...) that can be turned off.
	/// </summary>
	public class MultiStateButton : MonoBehaviour
	{
		private string mCurrentState = "normal";
		private bool mButtonEnabled = true;
		private bool mSelected;

		public string CurrentState
		{
			get { return mCurrentState; }
			set { mCurrentState = value; }
		}

		public void SetState(string state)
		{
			CurrentState = state;
		}

		public bool ButtonEnabled
		{
			get { return mButtonEnabled; }
			set { mButtonEnabled = value; }
		}

		/// <summary>
		/// Puts the text on the button's labels.
		/// </summary>
		public void SetText(string text)
		{
			foreach (UILabel label in GetComponentsInChildren<UILabel>())
			{
				label.text = text;
			}
		}

		public bool Selected
		{
			get { return mSelected; }
			set { mSelected = value; }
		}
	}
}
