using System.Collections.Generic;

namespace Lib.Engine.Utils
{
	/// <summary>
	/// Reading values out of MiniJSON's objects (whole numbers come as long, others as double).
	/// </summary>
	public static class JSONUtils
	{
		/// <summary>
		/// The JSON text read into a new T (its public fields by name).
		/// </summary>
		public static T DeserialiseStr<T>(string json)
		{
			return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
		}

		/// <summary>
		/// The value under key as an int: a number (a fraction cut to its whole part) or a string
		/// holding a whole number; defaultValue when the key is absent, null or anything else.
		/// </summary>
		public static int GetValueAsInt(Dictionary<string, object> json, string key, int defaultValue)
		{
			object value;
			if (!json.TryGetValue(key, out value) || value == null)
			{
				return defaultValue;
			}
			if (value is long)
			{
				return (int)(long)value;
			}
			if (value is double)
			{
				return (int)(double)value;
			}
			int result;
			return int.TryParse(value as string, out result) ? result : defaultValue;
		}
	}
}
