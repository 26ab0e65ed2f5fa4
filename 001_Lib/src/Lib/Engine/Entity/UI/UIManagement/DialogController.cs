using UnityEngine;

namespace Lib.Engine.Entity.UI.UIManagement
{
	/// <summary>
	/// The base of the game's dialogs. Close takes the dialog down; closed or destroyed, it tells
	/// the UIManager, so that the next dialog of its queue opens.
	/// </summary>
	public class DialogController : MonoBehaviour
	{
		protected virtual void Awake()
		{
		}

		public virtual void Close()
		{
			Destroy(gameObject);
		}

		protected virtual void OnDestroy()
		{
			UIManager.Inst.OnDialogClosed(gameObject);
		}
	}
}
