// Stands in for UnityEngine.PlayerPrefs: saved settings, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps settings in a locked in-memory dictionary that is lost when the process ends, unlike
	/// Unity, which persists them on the device.
	/// </summary>
	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, object> sValues = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			lock (sValues) { return sValues.ContainsKey(key); }
		}

		public static void DeleteKey(string key)
		{
			lock (sValues) { sValues.Remove(key); }
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			lock (sValues) { return sValues.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		}

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			lock (sValues) { return sValues.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		}

		public static void SetInt(string key, int value)
		{
			lock (sValues) { sValues[key] = value; }
		}

		public static void SetString(string key, string value)
		{
			lock (sValues) { sValues[key] = value; }
		}

		/// <summary>Nothing to write: the values live for the run.</summary>
		public static void Save()
		{
		}
	}
}
