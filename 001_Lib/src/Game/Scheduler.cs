using System.Collections.Generic;
using Lib.Core.Utils;
using UnityEngine;

namespace Game
{
	/// <summary>
	/// Runs the registered repeating processes on game time, once a frame; disposed ones are
	/// dropped.
	/// </summary>
	public class Scheduler : Singleton<Scheduler>
	{
		private readonly List<RepeatingProcess> mProcesses = new List<RepeatingProcess>();

		public void Register(RepeatingProcess process)
		{
			process.Start(Time.time);
			mProcesses.Add(process);
		}

		public void Update()
		{
			mProcesses.RemoveAll(p => p.IsDisposed);
			float now = Time.time;
			// A process registered by another's call waits for the next frame.
			RepeatingProcess[] processes = mProcesses.ToArray();
			foreach (RepeatingProcess process in processes)
			{
				process.Update(now);
			}
		}
	}
}
