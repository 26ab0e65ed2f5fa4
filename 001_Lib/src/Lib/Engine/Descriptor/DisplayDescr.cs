using Lib.Core.Data;

namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// Base of the descriptors that describe something drawn. Descriptor files give rectangles and
	/// points as their own wrapper types (Rect, Vector2, holding the engine value in Val), nested
	/// here so that only descriptors see them.
	/// </summary>
	public class DisplayDescr : Descr
	{
		public struct Rect
		{
			public UnityEngine.Rect Val;
		}

		public struct Vector2
		{
			public UnityEngine.Vector2 Val;
		}

		/// <summary>
		/// Name under which the display is reached by a keyframer; null for none.
		/// </summary>
		public string KeyframerName;
	}
}
