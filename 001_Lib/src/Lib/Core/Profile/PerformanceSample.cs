using System.Diagnostics;

namespace Lib.Core.Profile
{
	/// <summary>
	/// A named stretch of work timed between Start and Stop, added up over the run, under the
	/// sample it is part of.
	/// </summary>
	public class PerformanceSample
	{
		private readonly Stopwatch mWatch = new Stopwatch();

		public PerformanceSample(string name, PerformanceSample parent)
		{
			Name = name;
			Parent = parent;
		}

		public string Name { get; private set; }
		public PerformanceSample Parent { get; private set; }
		public int Count { get; private set; }

		public double TotalMilliseconds
		{
			get { return mWatch.Elapsed.TotalMilliseconds; }
		}

		public void Start()
		{
			mWatch.Start();
		}

		public void Stop()
		{
			if (mWatch.IsRunning)
			{
				mWatch.Stop();
				Count++;
			}
		}
	}
}
