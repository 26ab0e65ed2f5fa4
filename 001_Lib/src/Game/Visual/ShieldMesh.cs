using Lib.Core.Process;
using Lib.Engine.Graphics;
using UnityEngine;

namespace Game.Visual
{
	/// <summary>
	/// The base's shield dome, shown in a viewport; in battle it takes the texture that the
	/// shield camera renders each frame.
	/// </summary>
	public class ShieldMesh : Disposable
	{
		public enum ShieldType
		{
			Building,
			Ship,
		}

		private GameObject mRoot;
		private GfxViewport mViewport;

		public RenderTexture DynamicTexture { get; private set; }
		public GameObject Root { get { return mRoot; } }

		public static ShieldMesh Create(GlobalParams.ShieldsParams shieldParams, GfxViewport viewport)
		{
			ShieldMesh mesh = new ShieldMesh();
			mesh.mRoot = new GameObject(shieldParams != null && shieldParams.Mesh != null ? shieldParams.Mesh : "ShieldMesh");
			mesh.mViewport = viewport;
			if (viewport != null)
			{
				viewport.AddUnityMesh(mesh.mRoot, true);
			}
			return mesh;
		}

		public void SetDynamicTexture(RenderTexture texture)
		{
			DynamicTexture = texture;
		}

		public override void Dispose()
		{
			if (mViewport != null)
			{
				mViewport.RemoveUnityMesh(mRoot, true);
			}
			SafeDisposeGameObject(ref mRoot);
			base.Dispose();
		}
	}
}
