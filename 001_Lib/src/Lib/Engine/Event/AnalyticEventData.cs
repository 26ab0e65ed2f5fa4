namespace Lib.Engine.Event
{
	/// <summary>
	/// One named value of an analytics event.
	/// </summary>
	public class AnalyticEventData
	{
		public readonly string Key;
		public readonly object Value;

		public AnalyticEventData(string key, object value)
		{
			Key = key;
			Value = value;
		}
	}
}
