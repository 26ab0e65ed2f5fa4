namespace Lib.Engine.GameData
{
	/// <summary>
	/// A plain string value with no binds. Binding to it hands back a BoundStringContextNode that
	/// takes its place under the key, so the unbound node stays light.
	/// </summary>
	public class ValueStringContextNode : ContextNode
	{
		private string mValue;

		public ValueStringContextNode(string key, string value) : base(key)
		{
			mValue = value;
		}

		public override object Value
		{
			get { return mValue; }
			set { mValue = value as string ?? (value == null ? null : value.ToString()); }
		}

		public override bool TryGetValue(string key, out float value)
		{
			return ValueAnyContextNode.TryGetFloat(mValue, out value);
		}

		public override bool TryGetValue(string key, out int value)
		{
			return ValueAnyContextNode.TryGetInt(mValue, out value);
		}

		public override bool TryGetValue(string key, out string value)
		{
			return ValueAnyContextNode.TryGetString(mValue, out value);
		}

		public override ContextNode Add(string key, IBindable b)
		{
			return new BoundStringContextNode(mKey, mValue).Add(key, b);
		}
	}
}
