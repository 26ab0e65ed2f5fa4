namespace Lib.Engine.Descriptor
{
	/// <summary>
	/// A loaded image, as the descriptor manager hands it out for an image URL.
	/// </summary>
	public class TextureDescr : Descr
	{
		public UnityEngine.Texture Texture;
	}
}
