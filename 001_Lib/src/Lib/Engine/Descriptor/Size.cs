/*
 * Serialize reads or writes Width and then Height through the serializer, so data must keep that
 * order.
 */
using Lib.Core.Data;

namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// A size in whole pixels.
	/// </summary>
	public struct Size
	{
		public int Width;
		public int Height;

		public Size(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public void Serialize(ISerializer serializer)
		{
			Width = serializer.SerializeInt(Width);
			Height = serializer.SerializeInt(Height);
		}
	}
}
