using Game.Controllers.Meta;
using Lib.Core.Utils;

namespace Game.Entity.Meta
{
	/// <summary>
	/// An object of a sector or planet map. Selecting it makes it the context menu's target;
	/// following it keeps the map's camera on it.
	/// </summary>
	public class MetaObject : ControlledEntity
	{
		public MetaObjectController GetMetaObjectController { get { return Controller as MetaObjectController; } }

		public bool IsSelected { get; private set; }

		public override void Init()
		{
			if (GetMetaObjectController != null)
			{
				Pos = GetMetaObjectController.Pos;
			}
		}

		public void Select()
		{
			IsSelected = true;
			Singleton<RootView>.Inst.ContextMenu.SetContextTarget(GetMetaObjectController);
		}

		public void Deselect()
		{
			IsSelected = false;
			Singleton<RootView>.Inst.ContextMenu.SetContextTarget(null);
		}

		/// <summary>
		/// Selects the object unless it is already selected.
		/// </summary>
		public void MetaObjectSelect()
		{
			if (!IsSelected)
			{
				Select();
			}
		}

		public void FollowObject()
		{
			MetaView view = Singleton<RootView>.Inst.CurrentView as MetaView;
			if (view != null)
			{
				view.ScrollToMetaObject(this, 0f);
			}
		}
	}
}
