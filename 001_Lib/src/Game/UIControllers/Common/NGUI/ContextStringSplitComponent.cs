using UnityEngine;

namespace Game.UIControllers.Common.NGUI
{
	/// <summary>
	/// Shows a text split at '|' over its labels, a part a label (the last takes the rest).
	/// </summary>
	public class ContextStringSplitComponent : MonoBehaviour
	{
		[SerializeField]
		private UILabel[] mLabels = new UILabel[0];

		public void SetText(string text)
		{
			string[] parts = text.Split(new[] { '|' }, Mathf.Max(1, mLabels.Length));
			for (int i = 0; i < mLabels.Length; i++)
			{
				mLabels[i].text = i < parts.Length ? parts[i] : string.Empty;
			}
		}
	}
}
