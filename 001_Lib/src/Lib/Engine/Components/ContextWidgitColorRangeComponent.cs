/*
 * Colours a UIWidget from a context-driven colour range. DefaultColor is supplied as the default
 * range result, and each chosen colour is written to the widget.
 */
namespace Lib.Engine.Components
{
	using UnityEngine;
    using Lib.Core.Utils;
	using Lib.Engine.Components.Graphics;

	[RequireComponent(typeof(UIWidget))]
	[AddComponentMenu("Context/Context Colour From Range")]
	public class ContextWidgitColorRangeComponent : ContextRangeComponent<Color, RangeColor>
	{
		private UIWidget mWidgit;

		[SerializeField]
		private Color DefaultColor = Color.white;

		protected override void Start()
		{
			// The widget is cached before the base Start runs, so it is ready for SetRangeResult.
			mWidgit = GetComponent<UIWidget>();
			base.Start();
		}

		protected override Color GetDefaultRangeResult()
		{
			return DefaultColor;
		}

		protected override void SetRangeResult(Lib.Engine.GameData.Context context, Color value)
		{
			mWidgit.color = value;
		}
	}

}
