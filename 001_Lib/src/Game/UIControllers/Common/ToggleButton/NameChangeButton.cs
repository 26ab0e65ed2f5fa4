using UnityEngine;

namespace Game.UIControllers.Common.ToggleButton
{
	/// <summary>
	/// The rename button beside the player's name input: the name in the input is a proposal while
	/// it differs from the input's default text (the name the server has).
	/// </summary>
	public class NameChangeButton : MonoBehaviour
	{
		[SerializeField]
		private UIInput mInput = null;

		public bool IsProposedNameDifferent
		{
			get { return mInput.value != mInput.defaultText; }
		}

		/// <summary>
		/// The server took the name: it is the player's name from now on.
		/// </summary>
		public void SucessfulNameChange(string name)
		{
			mInput.value = name;
			mInput.defaultText = name;
		}

		/// <summary>
		/// The proposal was refused: the input goes back to the player's name.
		/// </summary>
		public void FailedNameChange()
		{
			mInput.value = mInput.defaultText;
		}
	}
}
