namespace Lib.Engine.Components
{
	using System.Globalization;
	using Lib.Engine.GameData;

	/// <summary>
	/// Reads a number from its bound SourceText and hands on the result of the first range that
	/// holds it, or the default result when none does or the text is not a number.
	/// </summary>
	public abstract class ContextRangeComponent<T, TRange> : ContextBindComponent where TRange : ContextRange<T>
	{
		public string SourceText = string.Empty;

		public TRange[] Ranges = new TRange[0];

		public override string GetBindString()
		{
			return SourceText;
		}

		protected abstract T GetDefaultRangeResult();

		protected abstract void SetRangeResult(Context context, T value);

		protected override void UpdateValue(Context context)
		{
			T result = GetDefaultRangeResult();
			float value;
			if (float.TryParse(context.Process(SourceText), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				foreach (TRange range in Ranges)
				{
					if (value >= range.Min && value <= range.Max)
					{
						result = range.Result;
						break;
					}
				}
			}
			SetRangeResult(context, result);
		}
	}

}
