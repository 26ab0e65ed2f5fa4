/*
 * Wraps a mesh primitive tied to a viewport and a reference-counted texture atlas. Both
 * constructors find the viewport, take one atlas reference and build the primitive named "viewport
 * # name". Dispose gives that reference back, and Render hands its order id to Update.
 */
using UnityEngine;
using Lib.Core.Utils;
using Lib.Engine.Descriptor;

namespace Lib.Engine.Graphics {
	public class GfxMeshAtlasInstance : GfxInstanceBase {
        public GfxMeshAtlasInstance( GfxTextureAtlas textureAtlas, string ViewportStr, string name="" ) {
			mName = name;
			mViewport = Gfx.Inst.GetViewport( ViewportStr );
			mTextureAtlas = textureAtlas;
			// The atlas may be null, and then no reference is taken.
			if( mTextureAtlas != null ) {
				mTextureAtlas.AddRef();
			}
			DebugUtils.Assert( mViewport != null, "GfxMeshAtlasInstance: Unable to find viewport" );
			Primitive = new GfxPrimitive( mViewport.Name + " # " + mName, false, mViewport.RenderAction.DebuggingGameObject, GfxPrimitive.RendererType.Mesh );
		}
		
		public GfxMeshAtlasInstance( MeshDescr descr, GfxViewport vp=null, string name="" ) {
			mName = name;
			mViewport = vp;
			if( descr != null ) {
				mTextureAtlas = Gfx.Inst.GetTextureAtlas( descr.Url, descr );
				if( mTextureAtlas != null ) {
					mTextureAtlas.AddRef();
				}
				DebugUtils.Assert( mTextureAtlas != null, "GfxMeshAtlasInstance: mTextureAtlas is null" );
				// A descriptor's viewport replaces any vp passed in, and the atlas name replaces
				// the name argument.
				mViewport = Gfx.Inst.GetViewport( descr.Viewport );
				mName = mTextureAtlas.Name;
			}
			DebugUtils.Assert( mViewport != null, "GfxMeshAtlasInstance: Unable to find viewport" );
			Primitive = new GfxPrimitive( mViewport.Name + " # " + mName, false, mViewport.RenderAction.DebuggingGameObject, GfxPrimitive.RendererType.Mesh );
		}
		
		string mName;
		protected GfxTextureAtlas mTextureAtlas;
		public GfxTextureAtlas TextureAtlas { get{ return mTextureAtlas; } }
		public GfxViewport mViewport;
		
		public override void Dispose() {
			mViewport = null;
			// Nulling the field after Release means a second Dispose does not release the atlas
			// again.
			if( mTextureAtlas != null ) {
				mTextureAtlas.Release();
				mTextureAtlas = null;
			}
			base.Dispose();
		}
		public virtual void Render( GfxRenderAction ra, int renderOrderId ) {
			// The render action is not used, and only the order id reaches Update.
			Update( renderOrderId, 1 );
		}
	}
}
