using Lib.Engine.Components;
using Lib.Engine.GameData;
using UnityEngine;

namespace UIControllers.Breadcrumb
{
	/// <summary>
	/// A counter badge (how many things wait for the player) bound to a count in the data store:
	/// the label shows the count and is hidden while it is 0.
	/// </summary>
	public class BreadcrumbCounterController : ContextBindComponent
	{
		[SerializeField]
		private string mCountBind = string.Empty;

		[SerializeField]
		private UILabel mCountLabel;

		private int mCurrentCount;

		public int CurrentCount
		{
			get { return mCurrentCount; }
			set
			{
				mCurrentCount = value;
				if (mCountLabel != null)
				{
					mCountLabel.text = value.ToString();
					NGUITools.SetActive(mCountLabel.gameObject, value > 0);
				}
			}
		}

		public override string GetBindString()
		{
			return mCountBind;
		}

		protected override void UpdateValue(Context context)
		{
			int count;
			int.TryParse(context.Process(mCountBind), out count);
			CurrentCount = count;
		}
	}
}
