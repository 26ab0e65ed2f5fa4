/*
 * Binds a UIInput to a context: SourceText is the bind string, and each context update writes the
 * processed text into the input's value. SetText replaces the source and forces a full rebind, so
 * the new text is processed and shown.
 */
namespace Lib.Engine.Components
{
	using UnityEngine;
	using Lib.Core.Utils;
	using Lib.Engine.GameData;

	/// <summary>
	/// Doesnt use ContextRangeComponent due to special cases with hints and data entry
	/// </summary>
	[AddComponentMenu("Context/Context Input Component")]
	[RequireComponent(typeof(UIInput))]
	public class ContextUIInputComponent : ContextBindComponent
	{
		private UIInput mInput;

		[SerializeField]
		private string SourceText = string.Empty;

		public void SetText(string value)
		{
			SourceText = value;
			this.ForceFullRebind();
		}

		public string GetText()
		{
			return SourceText;
		}

		public override string GetBindString()
		{
			return SourceText;
		}

		protected override void UpdateValue(Lib.Engine.GameData.Context context)
		{
			// The UIInput is looked up on the first update and cached.
			if (mInput == null)
			{
				mInput = GetComponent<UIInput>();
			}
			var txt = context.Process(SourceText);
			mInput.value = txt;
		}
	}

}
