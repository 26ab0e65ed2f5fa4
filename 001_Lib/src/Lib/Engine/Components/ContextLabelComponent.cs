namespace Lib.Engine.Components
{
	using UnityEngine;
	using Lib.Engine.GameData;

	/// <summary>
	/// Shows its text, with the data store values it names, on the label of its object.
	/// </summary>
	[RequireComponent(typeof(UILabel))]
	public class ContextLabelComponent : ContextBindComponent
	{
		[SerializeField]
		private string mText = string.Empty;

		public override string GetBindString()
		{
			return mText;
		}

		protected override void UpdateValue(Context context)
		{
			GetComponent<UILabel>().text = context.Process(mText);
		}
	}
}
