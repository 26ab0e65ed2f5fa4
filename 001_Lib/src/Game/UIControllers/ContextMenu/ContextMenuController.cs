namespace Game.UIControllers.ContextMenu
{
	/// <summary>
	/// The context menu of the maps: the object it is open on, if any.
	/// </summary>
	public class ContextMenuController
	{
		/// <summary>
		/// The kinds of button the menu shows, told to UIEventController.onContextMenuClick.
		/// </summary>
		public enum ContextButton
		{
		}

		private object mTarget;

		public object Target { get { return mTarget; } }

		public void SetContextTarget(object target)
		{
			mTarget = target;
		}

		public bool IsCurrentContextTarget(object target)
		{
			return target != null && target == mTarget;
		}
	}
}
