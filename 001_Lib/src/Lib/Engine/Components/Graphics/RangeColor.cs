namespace Lib.Engine.Components.Graphics
{
	using System;
	using UnityEngine;

	/// <summary>
	/// A colour for a range of values, as ContextWidgitColorRangeComponent lists them.
	/// </summary>
	[Serializable]
	public class RangeColor : ContextRange<Color>
	{
	}

}
