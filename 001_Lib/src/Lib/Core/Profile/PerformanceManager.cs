/*
 * Makes performance samples and keeps every one in a single list, in the order made; a child
 * sample names its parent but sits beside it in that list.
 */
using System.Collections.Generic;
using Lib.Core.Utils;

namespace Lib.Core.Profile
{
	/// <summary>
	/// Makes and keeps the run's performance samples.
	/// </summary>
	public class PerformanceManager : Singleton<PerformanceManager>
	{
		private readonly List<PerformanceSample> mSamples = new List<PerformanceSample>();

		/// <summary>
		/// The live list itself, so samples made later show up in it.
		/// </summary>
		public IList<PerformanceSample> Samples
		{
			get { return mSamples; }
		}

		public PerformanceSample CreatePerformanceSample(string name)
		{
			return CreatePerformanceSample(name, null);
		}

		public PerformanceSample CreatePerformanceSample(string name, PerformanceSample parent)
		{
			PerformanceSample sample = new PerformanceSample(name, parent);
			mSamples.Add(sample);
			return sample;
		}
	}
}
