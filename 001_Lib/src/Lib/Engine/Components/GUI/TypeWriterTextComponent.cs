using UnityEngine;

namespace Lib.Engine.Components.GUI
{
	/// <summary>
	/// Types a text into the label on its object, a few characters each frame.
	/// </summary>
	[RequireComponent(typeof(UILabel))]
	public class TypeWriterTextComponent : MonoBehaviour
	{
		[SerializeField]
		private float CharactersPerSecond = 60f;

		private string mText = string.Empty;
		private float mTyped;

		private UILabel Label { get { return GetComponent<UILabel>(); } }

		/// <summary>
		/// Starts typing the text from the beginning; an empty text clears the label.
		/// </summary>
		public void Write(string text)
		{
			mText = text ?? string.Empty;
			mTyped = 0f;
			Label.text = string.Empty;
		}

		private void Update()
		{
			if (Label.text.Length < mText.Length)
			{
				mTyped += Time.deltaTime * CharactersPerSecond;
				Label.text = mText.Substring(0, Mathf.Min(mText.Length, (int)mTyped));
			}
		}
	}
}
