using System;
using Game.Controllers;
using Lib.Engine.GameData;

namespace Game.Entity
{
	/// <summary>
	/// An entity shown for an object controller: it knows the controller and the data store path
	/// of the object's instance data, and tells who listens when it is disposed.
	/// </summary>
	public class ControlledEntity : Lib.Engine.Entity.Entity
	{
		public event Action<ControlledEntity> OnDisposing;

		private ObjectController mController;

		public ObjectController Controller { get { return mController; } }
		public string ContextStr { get; set; }

		public Context CurrentContext
		{
			get { return ContextStr == null ? null : Context.Root.Get(ContextStr); }
		}

		public virtual void InitController(ObjectController controller)
		{
			mController = controller;
		}

		public override void Dispose()
		{
			if (OnDisposing != null)
			{
				OnDisposing(this);
			}
			base.Dispose();
		}
	}
}
