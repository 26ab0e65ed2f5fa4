/*
 * Batches the trail segments of one atlas and blend mode in a viewport into one mesh. A trail
 * calls AllocQuad to start a segment at a point, then SetQuad with the returned index to move its
 * far end, and each Render rebuilds all held quads as four vertices and two triangles each. Once
 * 4096 quads are held, the next allocation clears the list and increments BufferSwapIndex, so
 * indices handed out earlier no longer name the same quads.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Lib.Engine.Graphics.Fx
{
	/// <summary>
	/// Batches the trail quads of one atlas in a viewport. A quad runs from the point where it was
	/// allocated to the point last set, as wide as asked, its alpha the trail's intensity; quads
	/// stay until the buffer is full, when it is emptied and BufferSwapIndex moves on (trails then
	/// allocate new quads).
	/// </summary>
	public class FxTrailAtlasInstance : GfxInstanceBase
	{
		public const int MaxQuads = 4096;

		private struct Quad
		{
			public Vector3 Start;
			public Vector3 StartDir;
			public float StartWidth;
			public float StartIntensity;
			public Vector3 End;
			public Vector3 EndDir;
			public float EndWidth;
			public float EndIntensity;
			public Vector4 UVLeft;
			public Vector4 UVRight;
		}

		public readonly GfxTextureAtlas TextureAtlas;
		public int BufferSwapIndex;

		private readonly List<Quad> mQuads = new List<Quad>();

		public FxTrailAtlasInstance(GfxTextureAtlas atlas, GfxViewport vp, Gfx.AlphaBlend ab, GameObject root)
		{
			TextureAtlas = atlas;
			Primitive = new GfxPrimitive(vp.Name + " # FxTrail " + atlas.Name, true, root, GfxPrimitive.RendererType.Mesh);
			var m = new Material(Gfx.Inst.GetMaterialTemplate("MaterialTemplates/FxTrail"));
			Gfx.SetMaterialAlphaBlendMode(m, ab);
			Primitive.Material = m;
			UseColors = true;
		}

		public int QuadCount { get { return mQuads.Count; } }

		/// <summary>
		/// Both ends start at the same point, so a new quad has zero length until SetQuad moves its
		/// end; the index is valid only until the list is next cleared.
		/// </summary>
		public int AllocQuad(Vector3 pos, Vector3 dir, float width, float intensity, Vector4 uvLeft, Vector4 uvRight)
		{
			if (mQuads.Count >= MaxQuads)
			{
				mQuads.Clear();
				BufferSwapIndex++;
			}
			mQuads.Add(new Quad { Start = pos, StartDir = dir, StartWidth = width, StartIntensity = intensity, End = pos, EndDir = dir, EndWidth = width, EndIntensity = intensity, UVLeft = uvLeft, UVRight = uvRight });
			return mQuads.Count - 1;
		}

		public void SetQuad(int index, Vector3 pos, Vector3 dir, float width, float intensity)
		{
			var q = mQuads[index];
			q.End = pos;
			q.EndDir = dir;
			q.EndWidth = width;
			q.EndIntensity = intensity;
			mQuads[index] = q;
		}

		public void Render(GfxRenderAction ra, int renderOrderId)
		{
			int count = mQuads.Count;
			// ReallocateData doubles what it is given, so count*2 and count*3 make room for four
			// vertices and six indices a quad: 10 quads give 40 vertices and 60 indices.
			ReallocateData(count * 2, count * 3, 0, false);
			int nv = 0;
			int ni = 0;
			for (int i = 0; i < count; i++)
			{
				var q = mQuads[i];
				// Half the width goes on each side of the point, so the full width is kept: dir
				// (1,0,0) with width 2 puts the vertices at Start minus and plus (0,1,0).
				Vector3 sideStart = Side(q.StartDir) * (q.StartWidth * 0.5f);
				Vector3 sideEnd = Side(q.EndDir) * (q.EndWidth * 0.5f);
				mVertices[nv] = q.Start - sideStart;
				mVertices[nv + 1] = q.Start + sideStart;
				mVertices[nv + 2] = q.End - sideEnd;
				mVertices[nv + 3] = q.End + sideEnd;
				// The x of the UV vector is the V shared by both sides; y and z give the U of the
				// minus and plus sides.
				mUvs[nv] = new Vector2(q.UVLeft.y, q.UVLeft.x);
				mUvs[nv + 1] = new Vector2(q.UVLeft.z, q.UVLeft.x);
				mUvs[nv + 2] = new Vector2(q.UVRight.y, q.UVRight.x);
				mUvs[nv + 3] = new Vector2(q.UVRight.z, q.UVRight.x);
				mColors[nv] = mColors[nv + 1] = Alpha(q.StartIntensity);
				mColors[nv + 2] = mColors[nv + 3] = Alpha(q.EndIntensity);
				// Triangles (0,2,1) and (1,2,3) share the edge 1–2.
				mIndicies[ni] = nv; mIndicies[ni + 1] = nv + 2; mIndicies[ni + 2] = nv + 1;
				mIndicies[ni + 3] = nv + 1; mIndicies[ni + 4] = nv + 2; mIndicies[ni + 5] = nv + 3;
				nv += 4;
				ni += 6;
			}
			UpdateMeshData(ni, nv, null, false);
			Update(renderOrderId, ni / 3);
		}

		private static Vector3 Side(Vector3 dir)
		{
			var n = new Vector3(-dir.y, dir.x, 0f);
			// A zero or purely Z direction has no XY perpendicular, so that end collapses to a
			// point.
			return n.sqrMagnitude > 0f ? n.normalized : Vector3.zero;
		}

		private static Color32 Alpha(float intensity)
		{
			// Intensity is clamped to 0..1 before scaling, so 0.5 gives alpha 127.
			return new Color32(255, 255, 255, (byte)(Mathf.Clamp01(intensity) * 255f));
		}
	}
}
