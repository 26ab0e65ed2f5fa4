using Lib.Core.Process;
using UnityEngine;

namespace Lib.Engine.Graphics
{
	/// <summary>
	/// Base of a batch that writes its geometry into vertex buffers and hands them to its
	/// primitive's mesh.
	/// </summary>
	public class GfxInstanceBase : Disposable
	{
		public GfxPrimitive Primitive;
		public int VertexMemoryCountAlignment = 1;
		public bool UseTangents;
		public bool UseNormals;
		public bool UseColors;

		protected Vector3[] mVertices = new Vector3[0];
		protected Vector4[] mTangents = new Vector4[0];
		protected Vector2[] mUvs = new Vector2[0];
		protected Vector3[] mNormals = new Vector3[0];
		protected Color32[] mColors = new Color32[0];
		protected int[] mIndicies = new int[0];

		protected Texture mAtlasTextureCache;
		protected Texture mAtlasAlphaTextureCache;

		public virtual bool IsActive
		{
			get { return true; }
		}

		/// <summary>
		/// Grows the buffers (never shrinks them). Callers count shared vertices and indices (two
		/// a quad in zigzag order), so the buffers get twice what is asked for, rounded up to the
		/// alignment: room for four vertices and six indices a quad.
		/// </summary>
		protected void ReallocateData(int vertexCount, int indexCount, int reserved, bool shrink)
		{
			int nv = Align(vertexCount * 2);
			int ni = Align(indexCount * 2);
			if (mVertices.Length < nv)
			{
				mVertices = new Vector3[nv];
				mTangents = new Vector4[nv];
				mUvs = new Vector2[nv];
				mNormals = new Vector3[nv];
				mColors = new Color32[nv];
			}
			if (mIndicies.Length < ni)
			{
				mIndicies = new int[ni];
			}
		}

		private int Align(int n)
		{
			int a = VertexMemoryCountAlignment > 0 ? VertexMemoryCountAlignment : 1;
			return (n + a - 1) / a * a;
		}

		/// <summary>
		/// Copies the first vertexCount vertices and indexCount indices to the mesh.
		/// </summary>
		protected void UpdateMeshData(int indexCount, int vertexCount, object reserved, bool keep)
		{
			var mesh = Primitive.Mesh;
			mesh.vertices = Copy(mVertices, vertexCount);
			mesh.uv = Copy(mUvs, vertexCount);
			mesh.tangents = UseTangents ? Copy(mTangents, vertexCount) : new Vector4[0];
			mesh.normals = UseNormals ? Copy(mNormals, vertexCount) : new Vector3[0];
			mesh.colors32 = UseColors ? Copy(mColors, vertexCount) : new Color32[0];
			mesh.triangles = Copy(mIndicies, indexCount);
		}

		private static T[] Copy<T>(T[] src, int count)
		{
			var dst = new T[count];
			System.Array.Copy(src, dst, count);
			return dst;
		}

		/// <summary>
		/// Records where the batch draws and how many triangles it has; a batch with none is
		/// hidden.
		/// </summary>
		protected void Update(int renderOrderId, int triangleCount)
		{
			Primitive.RenderOrder = renderOrderId;
			Primitive.TriangleCount = triangleCount;
			Primitive.GameObject.SetActive(triangleCount > 0);
		}

		public override void Dispose()
		{
			if (Primitive != null)
			{
				Primitive.Dispose();
				Primitive = null;
			}
			base.Dispose();
		}
	}
}
