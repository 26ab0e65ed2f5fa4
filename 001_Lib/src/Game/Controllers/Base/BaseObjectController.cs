using System;

namespace Game.Controllers.Base
{
	/// <summary>
	/// An object of the player's base that isn't a module (player info, missions, ships); it tells
	/// its listeners when it is disposed.
	/// </summary>
	public class BaseObjectController : ObjectController
	{
		public event Action<ObjectController> OnDisposing;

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
