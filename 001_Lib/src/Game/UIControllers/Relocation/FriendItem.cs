using UnityEngine;

namespace Game.UIControllers.Relocation
{
	/// <summary>
	/// One friend in the relocation's friend picker: a click selects it in its picker.
	/// </summary>
	public class FriendItem : MonoBehaviour
	{
		public UIDragScrollView mScroller;

		private FriendSelectionController mController;

		public string Id { get; private set; }
		public bool Selected { get; private set; }

		public void Init(FriendSelectionController controller, string id, bool selected)
		{
			mController = controller;
			Id = id;
			Selected = selected;
		}

		public void ClearState()
		{
			Selected = false;
		}

		public void OnClick()
		{
			mController.UpdateSelection(this);
			Selected = true;
		}
	}
}
