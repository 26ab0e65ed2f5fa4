using System;

namespace Game.Controllers.Base
{
	/// <summary>
	/// The base's missions: its context holds one node per mission (MIS_..., SCRIPT_...) with its
	/// state; listeners hear when the missions change and when it is disposed.
	/// </summary>
	public class MissionsController : BaseObjectController
	{
		public event Action OnMissionsChanged;
		public event Action OnDisposed;

		/// <summary>
		/// Sets a mission's state ("active", "complete", "claim", ...) and tells the listeners.
		/// </summary>
		public void SetMissionState(string missionId, string state)
		{
			CurrentContext.Get(missionId)["state"] = state;
			if (OnMissionsChanged != null)
			{
				OnMissionsChanged();
			}
		}

		public override void Dispose()
		{
			base.Dispose();
			if (OnDisposed != null)
			{
				OnDisposed();
			}
		}
	}
}
