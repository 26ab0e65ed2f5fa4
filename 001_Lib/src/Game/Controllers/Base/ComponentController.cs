namespace Game.Controllers.Base
{
	/// <summary>
	/// A component fitted to a module of the player's base.
	/// </summary>
	public class ComponentController : ObjectController
	{
		private BaseController mController;
		private bool mIsPlacement;

		public BaseController Controller { get { return mController; } }
		public bool IsPlacement { get { return mIsPlacement; } }

		public virtual void Init(BaseController controller, string context, bool isPlacement)
		{
			mController = controller;
			mIsPlacement = isPlacement;
			SetContext(context);
		}
	}
}
