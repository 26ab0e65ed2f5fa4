using System.Collections.Generic;

namespace Lib.Core.Logging
{
	/// <summary>
	/// Messages shown on screen for a while: each stays until the engine's time passes its end.
	/// </summary>
	public class DebugText
	{
		private readonly List<KeyValuePair<string, float>> mMessages = new List<KeyValuePair<string, float>>();

		public void Add(string message, float seconds)
		{
			mMessages.Add(new KeyValuePair<string, float>(message, UnityEngine.Time.time + seconds));
		}

		/// <summary>
		/// The messages still showing.
		/// </summary>
		public List<string> Messages
		{
			get
			{
				mMessages.RemoveAll(m => m.Value < UnityEngine.Time.time);
				return mMessages.ConvertAll(m => m.Key);
			}
		}
	}
}
