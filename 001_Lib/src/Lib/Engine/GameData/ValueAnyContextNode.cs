using System.Globalization;

namespace Lib.Engine.GameData
{
	/// <summary>
	/// A value under a key; the bindables bound to it are updated when it changes.
	/// </summary>
	public class ValueAnyContextNode : BoundContextNode
	{
		private object mValue;

		public ValueAnyContextNode(string key, object value) : base(key)
		{
			mValue = value;
		}

		public override object Value
		{
			get { return mValue; }
			set
			{
				mValue = value;
				UpdateBinds();
			}
		}

		public override bool TryGetValue(string key, out float value)
		{
			return TryGetFloat(mValue, out value);
		}

		public override bool TryGetValue(string key, out int value)
		{
			return TryGetInt(mValue, out value);
		}

		public override bool TryGetValue(string key, out string value)
		{
			return TryGetString(mValue, out value);
		}

		/// <summary>
		/// Floats and ints read as floats, and so do strings that parse as one.
		/// </summary>
		public static bool TryGetFloat(object stored, out float value)
		{
			value = 0;
			if (stored is float) { value = (float)stored; return true; }
			if (stored is int) { value = (int)stored; return true; }
			string str = stored as string;
			return str != null && float.TryParse(str, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		}

		public static bool TryGetInt(object stored, out int value)
		{
			value = 0;
			if (stored is int) { value = (int)stored; return true; }
			string str = stored as string;
			return str != null && int.TryParse(str, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
		}

		public static bool TryGetString(object stored, out string value)
		{
			value = stored == null ? string.Empty : System.Convert.ToString(stored, CultureInfo.InvariantCulture);
			return stored != null;
		}
	}
}
