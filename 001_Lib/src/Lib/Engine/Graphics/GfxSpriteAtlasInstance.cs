namespace Lib.Engine.Graphics
{
	/// <summary>
	/// A display's hold on the atlas it draws from, in a viewport; it keeps one reference on the
	/// atlas until disposed.
	/// </summary>
	public class GfxSpriteAtlasInstance
	{
		public readonly GfxTextureAtlas TextureAtlas;
		public readonly string Viewport;

		public GfxSpriteAtlasInstance(GfxTextureAtlas atlas, string viewport)
		{
			TextureAtlas = atlas;
			Viewport = viewport;
			if (TextureAtlas != null)
			{
				TextureAtlas.AddRef();
			}
		}

		public void Dispose()
		{
			if (TextureAtlas != null)
			{
				TextureAtlas.Release();
			}
		}
	}
}
